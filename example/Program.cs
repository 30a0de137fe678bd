/*
 * Builds one shot and runs it from the command line. Fire makes a Player-tagged weapon holding the
 * target and then a bullet, and calls the bullet's Start at once. Crate adds a frozen body. Main
 * fires, places a crate one unit above the target and hands the bullet a collision it builds
 * itself.
 */
using UnityEngine;

public static class Program
{
    public static BulletProjectile Fire(Vector3 target)
    {
        // Each call adds another Player-tagged object, and the stub's FindGameObjectWithTag
        // returns the newest live one.
        new GameObject { tag = "Player" }.AddComponent<Helicopter_Weapon_Script>().CrossHairTargetPos = target;
        GameObject bullet = new GameObject();
        bullet.AddComponent<Rigidbody>();
        BulletProjectile projectile = bullet.AddComponent<BulletProjectile>();
        projectile.Start();
        return projectile;
    }

    public static Rigidbody Crate(Vector3 position)
    {
        GameObject crate = new GameObject();
        crate.transform.position = position;
        crate.AddComponent<Collider>();
        Rigidbody body = crate.AddComponent<Rigidbody>();
        body.constraints = RigidbodyConstraints.FreezeAll;
        return body;
    }

    public static void Main(string[] args)
    {
        // Needs at least three numeric arguments, read as x, y, z; fewer throw on indexing, and
        // text that is not a number throws in float.Parse.
        float[] a = Array.ConvertAll(args, float.Parse);
        Vector3 target = new Vector3(a[0], a[1], a[2]);
        BulletProjectile bullet = Fire(target);
        Console.WriteLine("launch velocity " + bullet.GetComponent<Rigidbody>().velocity);
        Rigidbody crate = Crate(target + new Vector3(0, 1, 0));
        bullet.OnCollisionEnter(new Collision { contacts = new[] { new ContactPoint { point = target } } });
        Console.WriteLine($"bullet alive: {(bool)bullet.gameObject}; crate {crate.constraints}, velocity {crate.velocity}");
    }
}
