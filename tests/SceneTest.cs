using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared scene, built by the start's own method, with its own saved-data folder.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected Troop troop;

    protected SceneTest()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("scouts-test-").FullName;
        NewRun();
    }

    /// <summary>A new run of the game over the same saved data.</summary>
    protected void NewRun()
    {
        Engine.Clear();
        typeof(Tutorial).GetProperty("Instance").SetValue(null, null);
        GameScene.Build();
        troop = GameManager.Instance.troop;
        Run(1);
    }

    protected static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(0.02f);
    }

    protected static void Swipe(float x, float y)
    {
        Touch(new Vector3(100, 100, 0), new Vector3(100 + x, 100 + y, 0));
    }

    protected static void Tap(float x, float y)
    {
        Touch(new Vector3(x, y, 0), new Vector3(x, y, 0));
    }

    static void Touch(Vector3 from, Vector3 to)
    {
        Input.Press(from);
        Run(1);
        Input.Release(to);
        Run(1);
    }

    public void Dispose()
    {
        Directory.Delete(Application.persistentDataPath, true);
    }
}
