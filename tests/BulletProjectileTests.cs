/*
 * Checks launch velocity, the blast on impact and bullet lifetime, sharing the static Time.time
 * and the stub scene across tests.
 */
using UnityEngine;
using Xunit;

public class BulletProjectileTests
{
    [Theory]
    [InlineData(300, 0, 0, "(750, 1.96, 0)")]
    [InlineData(0, 10, 100, "(0, 50.98, 500)")]
    public void LaunchFliesTheArcForTheDistance(float x, float y, float z, string velocity)
    {
        // Compares text from the stub's 0.## format, so velocities must match to two decimals.
        Assert.Equal(velocity, Program.Fire(new Vector3(x, y, z)).GetComponent<Rigidbody>().velocity.ToString());
    }

    [Fact]
    public void ImpactRemovesTheBulletAndPushesBodiesInTheBlast()
    {
        BulletProjectile bullet = Program.Fire(new Vector3());
        Rigidbody crate = Program.Crate(new Vector3(0, 0, 5));
        // Adds a collider with no Rigidbody inside the blast, so impact must cope with it.
        new GameObject().AddComponent<Collider>();
        // The bullet sits at the origin, so the expected (0, 0, 1000) lies along +z, the stub's
        // direction from the blast to the crate at (0, 0, 5).
        bullet.OnCollisionEnter(new Collision { contacts = new[] { new ContactPoint(), new ContactPoint() } });
        Assert.False(bullet.gameObject);
        Assert.Equal(RigidbodyConstraints.None, crate.constraints);
        Assert.Equal("(0, 0, 1000)", crate.velocity.ToString());
    }

    [Fact]
    public void BulletIsRemovedFiveSecondsAfterItsFirstUpdateOrAtOnce()
    {
        BulletProjectile bullet = Program.Fire(new Vector3());
        bullet.Update();
        Time.time += 4.9f;
        bullet.Update();
        Assert.True(bullet.gameObject);
        // No Update runs after this step, so the bullet reads false only through a destroy time
        // set earlier, between 4.9 and 5.1 seconds after the first Update.
        Time.time += 0.2f;
        Assert.False(bullet.gameObject);
        bullet = Program.Fire(new Vector3());
        bullet.DestroyObject();
        Assert.False(bullet.gameObject);
    }
}
