// Stand-in for the Unity engine: objects, components and behaviours, with only the members that
// the game's scripts, the start and the tests use. It is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }

    public static void Destroy(Object obj)
    {
        // Only a GameObject is removed, at once and with its children. Unity also destroys
        // components and waits until the end of the frame.
        if (obj is GameObject gameObject) Engine.Remove(gameObject);
    }

    /// <summary>Copies a GameObject with its components and children as "NAME(Clone)", no parent, awake at once.</summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var copy = Copy((GameObject)(Object)original, null);
        copy.name = original.name + "(Clone)";
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        Engine.Wake(copy);
        return (T)(Object)copy;
    }

    static GameObject Copy(GameObject original, Transform parent)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.SetActive(original.activeSelf);
        copy.transform.parent = parent;
        copy.transform.position = original.transform.position;
        copy.transform.rotation = original.transform.rotation;
        copy.transform.localScale = original.transform.localScale;
        foreach (var component in original.components.Skip(1))
        {
            // Each component is a shallow copy, so fields that point into the original keep
            // pointing there. Unity redirects such references to the copy's own parts.
            var clone = component.Copy();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform);
        return copy;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    internal readonly List<Component> components = new List<Component>();
    internal bool destroyed;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public Transform transform { get; }
    public GameObject gameObject => this;
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    /// <summary>
    /// Unlike Unity, activating or deactivating an object runs no Awake, OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    /// <summary>Calls the method on every behaviour of an active object, as a UI click or animation event does.</summary>
    public void SendMessage(string methodName, object value = null)
    {
        if (!Engine.SendAll(this, methodName, value == null ? new object[0] : new[] { value }))
            Console.WriteLine($"SendMessage {methodName} has no receiver!");
    }

    /// <summary>
    /// An undefined tag gives null here, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) =>
        Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public override string name { get => gameObject.name; set => gameObject.name = value; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal virtual Component Copy() => (Component)MemberwiseClone();
}

public enum Space { World, Self }

public class Transform : Component
{
    /// <summary>
    /// This is a world value that does not follow the parent, unlike Unity, where children move
    /// with their parent.
    /// </summary>
    public Vector3 position;
    public Vector3 localScale = Vector3.one;
    public Quaternion rotation = Quaternion.identity;
    Transform parentTransform;
    internal readonly List<Transform> children = new List<Transform>();

    public Transform parent
    {
        get => parentTransform;
        set
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);

    public void Rotate(Vector3 eulers, Space relativeTo) =>
        rotation = relativeTo == Space.World ? Quaternion.Euler(eulers) * rotation : rotation * Quaternion.Euler(eulers);

    public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
}

public class Behaviour : Component { }

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started;

    public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, null, routine);

    public void StartCoroutine(string methodName) =>
        Engine.StartRoutine(this, methodName, Engine.Call(this, methodName) as IEnumerator);

    public void StopCoroutine(string methodName) =>
        Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);

    public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Engine.now + time, repeat = repeatRate });

    public static void print(object message) => Console.WriteLine(message);

    internal override Component Copy()
    {
        var copy = (MonoBehaviour)base.Copy();
        copy.awoken = copy.started = false;
        return copy;
    }
}

public class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}
