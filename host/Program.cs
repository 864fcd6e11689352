// The host: plays the Unity player for the client, creating the launcher and running frames and the typed commands (frames, wait, ui, click, input, show, gfx, quit).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // The launcher object is created before the first command is read, so every command works
        // on a world that already holds it.
        new GameObject("Launcher").AddComponent<Launcher>();
        string line;
        // Lines are read until the input ends, a quit command arrives, or the player asks to quit.
        // QuitRequested is checked first, so no further line is read after a quit request.
        while (!Player.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0)
            {
                continue;
            }
            // The command is the text before the first space, and the rest is everything after it,
            // trimmed. For "click Root/Button" the command is "click" and the rest is
            // "Root/Button"; a line with no space gives an empty rest.
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            // quit is handled here rather than in Run because it must leave the loop.
            if (command == "quit")
            {
                break;
            }
            string error;
            // An exception from a command is printed in full and the loop goes on, so one bad
            // command does not end the session.
            try
            {
                error = Run(command, rest);
            }
            catch (Exception ex)
            {
                error = ex.ToString();
            }
            if (error != null)
            {
                Console.WriteLine(error);
            }
        }
    }

    // frames at the player's pace, so that the network and the other processes keep up
    private static void RunFrames(int count)
    {
        // Each frame is followed by a real sleep of one frame time, truncated to whole
        // milliseconds; a FrameTime of 0.02 sleeps 20 ms. A quit request during the run stops it
        // early.
        for (int i = 0; i < count && !Player.QuitRequested; i++)
        {
            Player.Frame();
            System.Threading.Thread.Sleep((int)(Player.FrameTime * 1000));
        }
    }

    // fires an engine event as the engine or the SDK's native side does; each argument an int, a float, true/false,
    // a point x,y,z or a string; a lone string keeps its spaces
    private static string FireGfxEvent(string rest)
    {
        // Empty entries are dropped, so repeated spaces do not count as arguments. The first word
        // must name a GfxEventType member, and at most three arguments may follow.
        string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || !Enum.TryParse(words[0], out GfxEventType type) || words.Length > 4)
        {
            return "gfx needs an engine event and up to three arguments, e.g. gfx USTransmit 7";
        }
        object[] args = new object[words.Length - 1];
        for (int i = 0; i < args.Length; i++)
        {
            args[i] = ParseGfxArg(words[i + 1]);
        }
        // If any word is not an int, float, bool or point, all the text after the event name
        // becomes one string with its spaces kept. So "gfx X 7 hello" fires with "7 hello", while
        // "gfx X 7 1.5" fires with an int and a float.
        if (Array.IndexOf(args, null) >= 0)
        {
            args = new object[] { rest.Substring(words[0].Length).Trim() };
        }
        // After the check above the count is zero to three, so default means three.
        switch (args.Length)
        {
            case 0:
                GfxLogicBrige.GfxEventManager.FireEvent(type);
                break;
            case 1:
                GfxLogicBrige.GfxEventManager.FireEvent(type, args[0]);
                break;
            case 2:
                GfxLogicBrige.GfxEventManager.FireEvent(type, args[0], args[1]);
                break;
            default:
                GfxLogicBrige.GfxEventManager.FireEvent(type, args[0], args[1], args[2]);
                break;
        }
        return null;
    }

    // an int, a float, true/false or a point x,y,z; null for a string
    private static object ParseGfxArg(string word)
    {
        CultureInfo inv = CultureInfo.InvariantCulture;
        // The order matters: "7" becomes an int before float is tried, "7.0" falls through to
        // float, and "true" reaches bool. The invariant culture keeps "2.5" a float whatever the
        // machine's locale.
        if (int.TryParse(word, NumberStyles.Integer, inv, out int number))
        {
            return number;
        }
        if (float.TryParse(word, NumberStyles.Float, inv, out float real))
        {
            return real;
        }
        if (bool.TryParse(word, out bool flag))
        {
            return flag;
        }
        // A point must be exactly three comma-separated floats, such as 1,0,2.5.
        string[] xyz = word.Split(',');
        if (xyz.Length == 3 && float.TryParse(xyz[0], NumberStyles.Float, inv, out float x)
            && float.TryParse(xyz[1], NumberStyles.Float, inv, out float y) && float.TryParse(xyz[2], NumberStyles.Float, inv, out float z))
        {
            return new Vector3(x, y, z);
        }
        return null;
    }

    private static string Run(string command, string rest)
    {
        switch (command)
        {
            case "frames":
                if (!int.TryParse(rest, out int count) || count < 0)
                {
                    return "frames needs a count of frames, e.g. frames 30";
                }
                RunFrames(count);
                return null;
            case "wait":
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0f)
                {
                    return "wait needs seconds, e.g. wait 2.5";
                }
                // The seconds become a frame count rounded up, with a small tolerance so that
                // float error does not add a frame. At a FrameTime of 0.02, wait 2.5 gives 125
                // frames and wait 0.03 gives 2.
                RunFrames((int)Math.Ceiling(seconds / Player.FrameTime - 0.0001));
                return null;
            case "ui":
                Console.WriteLine(UIDriver.Dump());
                return null;
            case "click":
                return rest.Length == 0 ? "click needs a path below UI Root" : UIDriver.Click(rest);
            case "input":
                int space = rest.IndexOf(' ');
                if (rest.Length == 0)
                {
                    return "input needs a path below UI Root and the text";
                }
                // The path ends at the first space, and the text is everything after it with inner
                // spaces kept; with no space the text is empty.
                return UIDriver.Input(space < 0 ? rest : rest.Substring(0, space), space < 0 ? "" : rest.Substring(space + 1));
            case "show":
                if (!int.TryParse(rest, out int id))
                {
                    return "show needs a screen id, e.g. show 1";
                }
                UIManager.ShowUI(id);
                return null;
            case "gfx":
                return FireGfxEvent(rest);
            default:
                return "unknown command '" + command + "': use frames N, wait S, ui, click PATH, input PATH TEXT, show ID, gfx EVENT [ARG...], quit";
        }
    }
}
