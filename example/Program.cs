// The start: does Unity's part for the game's scripts with the engine stand-in in stubs/. It builds the scene
// from its argument (0 the logo by default, 1 the game, 2 the loader), then reads one command a line and
// prints a status line after each:
//   wait S               run S seconds of frames, 60 a second
//   key NAME, unkey NAME hold or release UpArrow, RightArrow or Escape
//   touch                one frame with a touch that ends
//   OBJECT METHOD [ARGS] call a method of a script on the named scene object, as a Unity button or message
//                        does (cam startgame, cam PickUni 3, fadepanel FadeIn), or of Stat (Stat DoShifting 0 1)
// It ends at the end of input or when the game asks Application.Quit. Random is seeded with 0, so input repeats a run.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Setup(string dataPath)
    {
        Application.persistentDataPath = dataPath;
        SceneManager.sceneNames = Scenes.Names;
        SceneManager.build = Scenes.Build;
    }

    public static void Main(string[] args)
    {
        Setup(Directory.GetCurrentDirectory());
        UnityEngine.Random.InitState(0);
        Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
        Engine.Frame();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Command(line);
            Console.WriteLine(Status());
        }
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "wait":
                for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); i > 0 && !Application.quitRequested; i--) Engine.Frame();
                return;
            case "key":
            case "unkey":
                if (Enum.TryParse(words[1], out KeyCode key)) Input.SetKey(key, words[0] == "key");
                else Console.WriteLine("no key " + words[1]);
                return;
            case "touch":
                Input.touchCount = 1;
                Engine.Frame();
                return;
        }
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        object target = null;
        MethodInfo method = words.Length < 2 ? null : typeof(Stat).GetMethod(words[1], Any);
        if (words[0] != "Stat")
        {
            GameObject go = GameObject.Find(words[0]);
            if (go == null)
            {
                Console.WriteLine("no object " + words[0]);
                return;
            }
            target = go.GetComponents<MonoBehaviour>().FirstOrDefault(b => words.Length > 1 && b.GetType().GetMethod(words[1], Any) != null);
            method = target?.GetType().GetMethod(words[1], Any);
        }
        if (method == null)
        {
            Console.WriteLine("no method " + string.Join(' ', words.Skip(1).Take(1)) + " on " + words[0]);
            return;
        }
        object[] args = method.GetParameters().Select((p, i) => i + 2 < words.Length
            ? Convert.ChangeType(words[i + 2], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
        method.Invoke(target, args);
    }

    public static string Status()
    {
        CameraScript cam = GameObject.Find("cam")?.GetComponent<CameraScript>();
        GameObject canvas = GameObject.Find("canvas");
        string Active(GameObject go) => string.Join("", go.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf)
            .Select(t => " " + t.name + Active(t.gameObject)));
        return $"scene {SceneManager.GetActiveScene().buildIndex} | Stat.Scene {Stat.Scene} | score {cam?.scoretext.text} | horse {cam?.Hors.transform.position}"
            + $" | grounded {Stat.grounded} | anim {cam?.GetCurrAnim()} | HighScore {Stat.HighScore} | mute {Stat.mute}"
            + $" | UniUnlocked {Stat.PCData?.UniUnlocked} | ui{(canvas == null ? "" : Active(canvas))}";
    }
}
