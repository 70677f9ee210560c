using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is one per process, as in Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads its scene through the example's own scene code, with PlayerPrefs in a file of
/// its own.
/// </summary>
public abstract class SceneTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

    protected SceneTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        EngineLoop.quitRequested = false;
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }

    protected static GameManager Game()
    {
        Scene.Load(0);
        Scene.Settle();
        return (GameManager)Scene.current.script;
    }

    /// <summary>
    /// Seeds Random so that its next Range(0, max) falls in [low, high).
    /// </summary>
    protected static void Roll(int low, int high, int max = 100)
    {
        for (int seed = 0; ; seed++)
        {
            UnityEngine.Random.InitState(seed);
            int n = UnityEngine.Random.Range(0, max);
            if (n >= low && n < high)
            {
                UnityEngine.Random.InitState(seed);
                return;
            }
        }
    }

    // The texts of the notices on screen.
    protected static List<string> Notices(GameObject parent)
    {
        return Enumerable.Range(0, parent.transform.childCount)
            .Select(i => parent.transform.GetChild(i).Find("Text").GetComponent<Text>().text).ToList();
    }

    protected static void Wait(float seconds)
    {
        EngineLoop.Frame(seconds);
    }
}
