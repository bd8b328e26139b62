using System;
using System.IO;
using UnityEngine;
using Xunit;

// the scene, LevelManagerScript.Instance, GetBundle.assetBundle and the loaded bundles are static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each test on a new scene as the start builds it, with its own persistentDataPath and console
public abstract class SceneTest : IDisposable
{
    protected readonly GameScene scene;
    protected readonly StringWriter console = new StringWriter();
    readonly TextWriter stdout = Console.Out;

    protected SceneTest()
    {
        // All of these are static, so they are reset before each test and nothing from an earlier
        // test carries over.
        GameObject.scene.Clear();
        GetBundle.assetBundle = null;
        AssetBundle.loaded.Clear();
        LevelManagerScript.isSwaping = false;
        // Each test gets its own folder, so a cached bundle from another test is never seen;
        // Dispose deletes it.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        // Debug.Log and OpenURL print here, and tests assert on this text.
        Console.SetOut(console);
        scene = new GameScene(null);
    }

    public void Dispose()
    {
        Console.SetOut(stdout);
        Directory.Delete(Application.persistentDataPath, true);
    }
}
