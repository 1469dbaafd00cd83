using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// Stat and the running scene are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the scenes that example/ builds, each test on a new save in its own folder.</summary>
public abstract class Play
{
    protected static string SaveFile => Path.Combine(Application.persistentDataPath, "s0.pil");
    protected static CameraScript Cam => Stat.cam;
    protected static Transform Horse => Stat.cam.Hors.transform;
    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    protected static void Load(int scene, bool newSave = true)
    {
        UnityEngine.Random.InitState(3);
        Program.Setup(newSave ? Directory.CreateTempSubdirectory().FullName : Application.persistentDataPath);
        Application.quitRequested = false;
        Advertisement.result = ShowResult.Finished;
        Stat.invultime = 0;
        Engine.Load(scene);
        Engine.Frame();
    }

    protected static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Engine.Frame();
    }

    protected static void Until(Func<bool> done)
    {
        for (int frame = 0; frame < 3600 && !done(); frame++) Engine.Frame();
    }

    /// <summary>Puts an obstacle on the ground this far ahead of the horse.</summary>
    protected static GameObject Obstacle(float ahead)
    {
        GameObject obstacle = Stat.cam.ObsRock[0];
        obstacle.SetActive(true);
        obstacle.transform.position = Horse.position + new Vector3(ahead, -0.1f, 0);
        return obstacle;
    }

    /// <summary>Starts a run and lets the horse land on the runway.</summary>
    protected static void Run()
    {
        Load(1);
        Program.Command("cam startgame");
        Wait(0.5f);
    }

    /// <summary>Keeps the horse where it is and unhurt, for jobs that move the camera far.</summary>
    protected static void Hover()
    {
        Cam.Hors.useGravity = false;
        Stat.invultime = 1e6f;
    }

    protected static void Key(KeyCode key, bool hold, float seconds = 1f / 60)
    {
        Input.SetKey(key, hold);
        Wait(seconds);
    }

    protected static TPCDataSave Saved => JsonUtility.FromJson<TPCDataSave>(File.ReadAllText(SaveFile));
}
