using System;
using UnityEngine;
using Xunit;

// The engine stand-in's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh install, with no scene and no prefs.</summary>
public abstract class Frames
{
    protected Frames() => Host.Reset();

    /// <summary>Builds a scene in code, loads it and steps its first frame.</summary>
    protected static void Scene(Action build)
    {
        Host.Play("Test", build);
        Host.Step();
    }

    /// <summary>Loads one of the example's scenes and steps its first frame.</summary>
    protected static void Open(string scene)
    {
        Scenes.Register();
        Host.Load(scene);
        Host.Step();
    }

    protected static T Add<T>(string name = null) where T : Component => new GameObject(name ?? typeof(T).Name).AddComponent<T>();
}
