using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-ins hold static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run on a fresh data folder, with the example's scenes, and reads the log.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory().FullName;
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Engine.Reset();
        Application.persistentDataPath = folder;
        Scenes.Register();
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(folder, true);
    }

    protected string Log => log.ToString();
    protected static Manager Game => UnityEngine.Object.FindObjectOfType<Manager>();
    protected static HUDManager Menu => UnityEngine.Object.FindObjectOfType<HUDManager>();

    /// <summary>
    /// The save file that Manager and HUDManager share, as it stands on disk.
    /// </summary>
    protected SaveData Saved => SaveData.Load(folder + "/files\\save.uml");

    protected void Seed(string key, object value)
    {
        SaveData data = Saved;
        data[key] = value;
        data.Save();
    }

    protected static int SavedInt(SaveData data, string key)
    {
        Assert.True(data.TryGetValue<int>(key, out int value), key);
        return value;
    }

    protected static void Open(int scene)
    {
        SceneManager.LoadScene(scene);
        Engine.LoadPending();
        Frames(1);
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(1f / 60f);
        }
    }
}
