/*
 * Holds only the world point that Program.Fire stores as the crosshair target.
 */
using UnityEngine;

public class Helicopter_Weapon_Script : MonoBehaviour
{
    public Vector3 CrossHairTargetPos;
}
