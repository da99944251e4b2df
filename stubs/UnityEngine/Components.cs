// Stand-in for the Unity engine: the components the game's scripts use, with no physics
// simulation, renderer or animation clips behind them. It is not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Collider : Component
{
    public bool isTrigger;

    /// <summary>How far from the object's position the collider reaches: half its largest scale part.</summary>
    internal virtual float reach => LargestScale(transform) / 2;

    internal static float LargestScale(Transform t) => Math.Max(Math.Abs(t.localScale.x), Math.Max(Math.Abs(t.localScale.y), Math.Abs(t.localScale.z)));
}

public class SphereCollider : Collider
{
    public float radius = 0.5f;

    internal override float reach => radius * LargestScale(transform);
}

public class MeshCollider : Collider
{
    public Mesh sharedMesh;
}

public class Collision
{
    internal Collision(GameObject gameObject) => this.gameObject = gameObject;

    public GameObject gameObject { get; }
}

public static class Physics
{
    /// <summary>Every collider on an active object whose position lies within radius plus its reach, in scene order.</summary>
    public static Collider[] OverlapSphere(Vector3 position, float radius) =>
        Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>())
            .Where(c => (c.transform.position - position).magnitude <= radius + c.reach).ToArray();

    /// <summary>A contact from the host: triggers when either collider is one, else a collision, sent to both.</summary>
    public static void Touch(GameObject a, GameObject b)
    {
        Collider first = a.GetComponent<Collider>(), second = b.GetComponent<Collider>();
        if (first.isTrigger || second.isTrigger)
        {
            Engine.SendAll(a, "OnTriggerEnter", new object[] { second });
            Engine.SendAll(b, "OnTriggerEnter", new object[] { first });
        }
        else
        {
            Engine.SendAll(a, "OnCollisionEnter", new object[] { new Collision(b) });
            Engine.SendAll(b, "OnCollisionEnter", new object[] { new Collision(a) });
        }
    }
}

public enum ForceMode { Force, VelocityChange }

/// <summary>No gravity and no collisions: each fixed step moves the transform by velocity x 0.02.</summary>
public class Rigidbody : Component
{
    public Vector3 velocity;
    public float mass = 1;

    public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
        velocity += mode == ForceMode.VelocityChange ? force : force * (0.02f / mass);
}

public class Renderer : Component
{
    /// <summary>A unit mesh: centred on the position, as large as the scale.</summary>
    public Bounds bounds => new Bounds(transform.position,
        new Vector3(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y), Math.Abs(transform.localScale.z)));
}

public class Mesh : Object
{
    Vector3[] points = new Vector3[0];

    public Vector3[] vertices
    {
        get => (Vector3[])points.Clone();
        set => points = (Vector3[])value.Clone();
    }

    public void RecalculateNormals() { }
}

public class MeshFilter : Component
{
    public Mesh mesh;
}

/// <summary>Holds the current state and the bool parameters; the host moves the state where a clip would end.</summary>
public class Animator : Component
{
    public string state { get; private set; }
    public Dictionary<string, bool> bools { get; } = new Dictionary<string, bool>();

    public void SetTrigger(string name) => state = name;
    public void Play(string stateName) => state = stateName;
    public void SetBool(string name, bool value) => bools[name] = value;
    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
}

public struct AnimatorStateInfo
{
    readonly string state;

    internal AnimatorStateInfo(string state) => this.state = state;

    public bool IsName(string name) => name == state;
}

public class ParticleSystem : Component
{
    bool emitting = true;

    public bool isPlaying { get; private set; }
    public EmissionModule emission => new EmissionModule(this);

    public void Play() => isPlaying = true;

    public struct EmissionModule
    {
        readonly ParticleSystem system;

        internal EmissionModule(ParticleSystem system) => this.system = system;

        public bool enabled
        {
            get => system.emitting;
            set => system.emitting = value;
        }

        public override string ToString() => "enabled " + enabled;
    }
}

public class Material : Object
{
    readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

    public void SetTexture(string name, Texture value) => textures[name] = value;
    public Texture GetTexture(string name) => textures.TryGetValue(name, out var value) ? value : null;
}

/// <summary>A blank placeholder with a name.</summary>
public class Texture : Object { }

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}

public class RangeAttribute : Attribute
{
    public RangeAttribute(float min, float max) { }
}

public class SerializeField : Attribute { }
