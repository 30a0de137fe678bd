// A plain stand-in for the Unity engine: only the members this project calls.
namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public float sqrMagnitude => x * x + y * y + z * z;
    public float magnitude => MathF.Sqrt(sqrMagnitude);
    public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public static class Time
{
    /// <summary>
    /// Stays fixed unless code assigns it, unlike Unity, where time is read-only and advances each
    /// frame; the tests move it by hand.
    /// </summary>
    public static float time;
}

public class Object
{
    private float destroyAt = float.MaxValue;

    public static implicit operator bool(Object o) => o != null && Time.time < o.destroyAt;

    /// <summary>
    /// With no delay the object tests false at once, since Time.time &lt; Time.time fails, while
    /// Unity defers destruction until after the current Update loop.
    /// </summary>
    public static void Destroy(Object obj, float t = 0) => obj.destroyAt = Math.Min(obj.destroyAt, Time.time + t);
}

public class GameObject : Object
{
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    public string tag;
    public Transform transform = new();

    public GameObject() => all.Add(this);

    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

    /// <summary>
    /// Returns the most recently created live match and accepts any tag, where Unity throws for a
    /// tag that is not defined.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => all.FindLast(o => o && o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class Transform
{
    public Vector3 position;
}

public class MonoBehaviour : Component
{
}

public class Animator
{
}

public class Collider : Component
{
}

public enum RigidbodyConstraints
{
    None,
    FreezeAll
}

public enum ForceMode
{
    VelocityChange
}

public class Rigidbody : Component
{
    public RigidbodyConstraints constraints;
    public Vector3 velocity;

    public void AddForce(Vector3 force, ForceMode mode) => velocity += force;

    /// <summary>
    /// Ignores radius, upwards and mass and has no distance falloff: power goes straight into
    /// velocity along the unit direction from the blast to the body, while Unity weakens the push
    /// with distance and applies it as a force by default.
    /// </summary>
    public void AddExplosionForce(float power, Vector3 position, float radius, float upwards) =>
        velocity += (transform.position - position).normalized * power;
}

public static class Physics
{
    public static Vector3 gravity = new Vector3(0, -9.81f, 0);

    /// <summary>
    /// Checks only each collider's object position against the radius, where Unity tests the
    /// collider's shape.
    /// </summary>
    public static Collider[] OverlapSphere(Vector3 center, float radius) => GameObject.all
        .SelectMany(o => o.components.OfType<Collider>())
        .Where(c => c.gameObject && (c.transform.position - center).magnitude <= radius).ToArray();
}

public class Collision
{
    public ContactPoint[] contacts;
}

public struct ContactPoint
{
    public Vector3 point;
}
