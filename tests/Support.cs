using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every test starts on a fresh player (the engine stand-in is one process-wide player).</summary>
public abstract class GameTest
{
    protected GameTest() { Host.Reset(); }

    /// <summary>An object in the scene, under a parent when one is given.</summary>
    protected static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        var g = new GameObject(name, components);
        if (parent != null) g.transform.parent = parent;
        return g;
    }

    /// <summary>A script on an object built as a scene holds it: fields set before Awake.</summary>
    protected static T Script<T>(string name, Action<T> setup = null, Transform parent = null) where T : Component
    {
        T script = null;
        Host.Build(() => { script = Make(name, parent).AddComponent<T>(); setup?.Invoke(script); });
        return script;
    }

    /// <summary>A trigger box of the given size on the object.</summary>
    protected static BoxCollider Trigger(Component on, float size = 1f)
    {
        var box = on.gameObject.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = Vector3.one * size;
        return box;
    }

    /// <summary>A rider's body: a box with a Rigidbody that gravity leaves alone, parked far away.</summary>
    protected static Rigidbody Body(string name = "Body", string tag = "Untagged")
    {
        var g = Make(name, null, typeof(BoxCollider));
        g.tag = tag;
        var rb = g.AddComponent<Rigidbody>();
        rb.useGravity = false;
        g.transform.position = new Vector3(1000, 1000, 1000);
        return rb;
    }

    /// <summary>Moves the body onto the target and runs a frame, so the physics step sees the contact.</summary>
    protected static void MoveInto(Component body, Component target)
    {
        body.transform.position = target.transform.position;
        Host.Frame();
    }

    protected static void MoveAway(Component body)
    {
        body.transform.position = new Vector3(1000, 1000, 1000);
        Host.Frame();
    }
}
