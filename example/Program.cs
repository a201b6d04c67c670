/*
 * Reads commands from standard input, one a line, and drives the open scene through Engine,
 * printing one status line after each command. Run acts on the scene, Click calls a script's
 * public method by name, and Status sums up whichever of Manager or HUDManager is open.
 * SceneManager.LoadScene only queues a build index, so "scene" and button clicks call
 * Engine.LoadPending themselves, while "frames" runs Start and Update. Each call looks the scene's
 * scripts up again, because a load replaces every object.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays Unity's part for Manager and HUDManager. The first argument is the data folder; commands
/// are read one a line until the input ends, and each is followed by one status line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            // The folder is created first and made absolute, so a relative argument is resolved
            // against the current directory at start and the save file lands inside it.
            Directory.CreateDirectory(args[0]);
            Application.persistentDataPath = Path.GetFullPath(args[0]);
        }
        // Registered before the loop because LoadPending builds a scene through these builders,
        // looked up by build index.
        Scenes.Register();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces give no empty words. A blank line is skipped without a status line,
            // and any words after the second are ignored.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            // A command with no argument gets an empty string, which int.Parse rejects in the
            // numeric commands.
            Run(words[0], words.Length > 1 ? words[1] : "");
            // Printed after every command, even an unknown one, so that command produces two
            // lines.
            Console.WriteLine(Status());
        }
    }

    static void Run(string command, string argument)
    {
        // Looked up before the command runs, so the point and die cases use it to tell whether a
        // game scene is open.
        Manager manager = UnityEngine.Object.FindObjectOfType<Manager>();
        switch (command)
        {
            case "scene":
                // As the play button: the scene opens and its first frame runs.
                SceneManager.LoadScene(int.Parse(argument));
                // LoadScene only queues the index, so the scene is built here and the frame below
                // runs its Start.
                Engine.LoadPending();
                Engine.Frame(1f / 60f);
                break;
            case "frames":
                for (int i = int.Parse(argument); i > 0; i--)
                {
                    // Engine.Frame multiplies these seconds by Time.timeScale before scripts see
                    // them.
                    Engine.Frame(1f / 60f);
                }
                break;
            case "key":
                // Engine.Frame clears held keys at its end, so a key counts only for the next
                // frame, e.g. "key r" then "frames 1".
                Engine.PressKey(argument);
                break;
            case "click":
                Click(argument);
                break;
            // The guarded cases come before the bare "point" and "die" labels, which only catch
            // these commands when no Manager is open.
            case "point" when manager != null:
                // The ball passed obstacles: what the game's collisions report.
                manager.score += int.Parse(argument);
                // Both counters grow by the same amount, and the frames that follow act on them.
                manager.tempscore += int.Parse(argument);
                break;
            case "die" when manager != null:
                manager.dead = true;
                break;
            case "point":
            case "die":
                Console.WriteLine("no game is open for " + command);
                break;
            case "signin":
                Social.localUser.Authenticate(ok => { });
                break;
            default:
                Console.WriteLine("unknown command: " + command);
                break;
        }
    }

    /// <summary>
    /// A button press: the public method of the open scene's script, then the scene load it asked
    /// for, as at the end of the frame.
    /// </summary>
    static void Click(string name)
    {
        MonoBehaviour script = UnityEngine.Object.FindObjectOfType<Manager>();
        // When both scripts exist, the Manager is asked first.
        script = script ?? UnityEngine.Object.FindObjectOfType<HUDManager>();
        MethodInfo method = script?.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public);
        if (method == null)
        {
            Console.WriteLine("the open scene has no button " + name);
            return;
        }
        // Invoked with no arguments, so only parameterless methods work as buttons.
        method.Invoke(script, null);
        // Builds a scene the button queued without running a frame. The new scene's Start waits
        // for the next frames command.
        Engine.LoadPending();
    }

    static string Status()
    {
        Manager m = UnityEngine.Object.FindObjectOfType<Manager>();
        HUDManager h = UnityEngine.Object.FindObjectOfType<HUDManager>();
        if (m != null)
        {
            // Lists only active groups, each with its x rounded to at most two decimals, e.g.
            // 9.9175 as 9.92.
            string groups = string.Join(" ", m.challen.Where(g => g.activeSelf)
                .Select(g => g.name + "@" + g.transform.position.x.ToString("0.##")));
            return "game: score " + m.score + ", money " + m.money + ", lives " + m.lives + ", dies " + m.dies
                + ", text " + m.text.text + ", textmoney " + m.textmoney.text + ", fill " + m.ballmage.fillAmount
                + ", numbar " + m.numbar + ", groups [" + groups + "], music " + m.music.volume.ToString("0.###")
                + " " + m.music.clip.name + ", gameover " + (m.gameover.GetComponent<Animator>().enabled ? "on" : "off")
                + ", ressure " + (m.ressure.activeSelf ? "shown" : "hidden");
        }
        if (h != null)
        {
            return "menu: played " + h.timeplayed + ", istrue " + h.istrue + ", balls " + h.balls + ", smile " + h.smile
                + ", face " + (h.face.activeSelf ? "shown" : "hidden") + ", level " + (h.level.activeSelf ? "shown" : "hidden")
                + ", faces [" + Marked(h.faces) + "], smiles [" + Marked(h.smiles) + "]";
        }
        return "no scene is open";
    }

    static string Marked(bool[] marks)
    {
        // Gives the indices of the true entries, e.g. {false, true, false, true} gives "1 3"; if
        // none is true, the result is empty.
        return string.Join(" ", Enumerable.Range(0, marks.Length).Where(i => marks[i]));
    }
}
