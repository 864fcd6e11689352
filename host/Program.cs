// The host: plays the Unity player for the client, creating the launcher and running frames and the typed commands (frames, wait, ui, click, input, show, gfx, quit).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        new GameObject("Launcher").AddComponent<Launcher>();
        string line;
        while (!Player.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0)
            {
                continue;
            }
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            if (command == "quit")
            {
                break;
            }
            string error;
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
        for (int i = 0; i < count && !Player.QuitRequested; i++)
        {
            Player.Frame();
            System.Threading.Thread.Sleep((int)(Player.FrameTime * 1000));
        }
    }

    // fires an engine event as the engine or the SDK's native side does: no argument, an int, or a string
    private static string FireGfxEvent(string rest)
    {
        int space = rest.IndexOf(' ');
        string name = space < 0 ? rest : rest.Substring(0, space);
        string arg = space < 0 ? "" : rest.Substring(space + 1).Trim();
        if (!Enum.TryParse(name, out GfxEventType type))
        {
            return "gfx needs an engine event, e.g. gfx USTransmit 7";
        }
        if (arg.Length == 0)
        {
            GfxLogicBrige.GfxEventManager.FireEvent(type);
        }
        else if (int.TryParse(arg, out int number))
        {
            GfxLogicBrige.GfxEventManager.FireEvent(type, number);
        }
        else
        {
            GfxLogicBrige.GfxEventManager.FireEvent(type, arg);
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
                return "unknown command '" + command + "': use frames N, wait S, ui, click PATH, input PATH TEXT, show ID, gfx EVENT [ARG], quit";
        }
    }
}
