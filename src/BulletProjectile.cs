using System;
using UnityEngine;

[Serializable]
public class BulletProjectile : MonoBehaviour
{
    /// <summary>
    /// Flight time in seconds used to solve the launch velocity; 0.4 by default, cut to 0.2 in
    /// Start for close targets.
    /// </summary>
    private float TimeToTarget;
    private Vector3 targetPos;
    private Animator animator;
    
    public BulletProjectile()
    {
        TimeToTarget = 0.4f;
    }
    
    public virtual void Start()
    {
        Helicopter_Weapon_Script helicopter_Weapon_Script = GameObject.FindGameObjectWithTag("Player").GetComponent("Helicopter_Weapon_Script") as Helicopter_Weapon_Script;
        targetPos = helicopter_Weapon_Script.CrossHairTargetPos;
        Vector3 distpos = targetPos - transform.position;
        // Comparing squared distance against 300 squared avoids a square root; a target 200 units
        // away (40000 < 90000) gets the 0.2 s flight.
        if (distpos.sqrMagnitude < 300 * 300)
            TimeToTarget = 0.2f;
        
        Vector3 ballisticVel = calculateBestThrowSpeed(transform.position, targetPos, TimeToTarget);
        
        // VelocityChange applies the vector as a direct change in velocity, ignoring mass, so the
        // body starts on the solved arc.
        GetComponent<Rigidbody>().AddForce(ballisticVel, ForceMode.VelocityChange);
    }
    
    /// <summary>
    /// Solves constant-gravity motion for a fixed flight time: horizontal speed is distance over
    /// time, and vertical speed adds back the gravity drop. Example: level target, 0.2 s, g 9.81
    /// gives v0y = 0.5 * 9.81 * 0.2 = 0.981.
    /// </summary>
    public virtual Vector3 calculateBestThrowSpeed(Vector3 origin, Vector3 target, float timeToTarget)
    {
        Vector3 toTarget = target - origin;
        Vector3 toTargetXZ = toTarget;
        toTargetXZ.y = 0;
        
        float y = toTarget.y;
        float xz = toTargetXZ.magnitude;
        
        float t = timeToTarget;
        float v0y = y / t + 0.5f * Physics.gravity.magnitude * t;
        float v0xz = xz / t;
        
        Vector3 result = toTargetXZ.normalized;
        result *= v0xz;
        result.y = v0y;
        
        return result;
    }
    
    public virtual void OnCollisionEnter(Collision collision)
    {
        ContactPoint[] contacts = collision.contacts;
        
        int i = 0;
        // Only the first contact is handled; an empty contacts array gives length 0, so nothing
        // happens.
        int length = Math.Min(contacts.Length, 1);
        while (i < length)
        {
            ContactPoint contact = contacts[i];
            Destroy(gameObject);
            Destroy(this);
            
            float radius = 10.0f;
            float power = 1000.0f;
            Vector3 explosionPos = contact.point;
            Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
            int j = 0;
            while (j < colliders.Length)
            {
                Collider hit = colliders[j];
                if (hit && hit.GetComponent<Rigidbody>())
                {
                    // Constraints are cleared first so the explosion force can move and spin the
                    // body on every axis.
                    hit.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    // The upwards modifier of 3.0 shifts the force origin, so hit bodies are
                    // thrown upward as well as outward.
                    hit.GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3.0f);
                }
                j++;
            }
            i++;
        }
    }
    
    public virtual void Update()
    {
        // Sets a 5-second lifetime for the projectile.
        Destroy(gameObject, 5);
    }
    
    public virtual void DestroyObject()
    {
        Destroy(gameObject);
        Destroy(this);
    }
    
    public virtual void Main()
    {
    }
}
