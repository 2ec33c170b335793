// Does the engine's host part for one typed command: clicks, keys, swipes and waits run frames of
// the stand-in engine; "show" prints what the screen would show. After each command it prints the
// game's new log-panel lines. It holds no rule of the game.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles one typed command and then echoes any new log lines. All state lives in the static set,
/// so it carries across commands and across scene loads for the whole process.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Log-line objects already echoed. Add returns false for one already seen, so each line prints
    /// once, even though the whole content list is walked after every command.
    /// </summary>
    static readonly HashSet<GameObject> seen = new HashSet<GameObject>();

    public static void Do(string line)
    {
        // Splits into at most two parts, the command and everything after it, so a path holding
        // spaces stays whole. For example "click Canvas/Map/12" gives "click" and "Canvas/Map/12".
        // A blank line gives no words and falls to the help text.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        var rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words.Length == 0 ? "" : words[0])
        {
            case "click":
                // GameObject.Find on an unknown path gives nothing to click; the notice is
                // printed, but a frame still runs either way.
                if (!Engine.Click(GameObject.Find(rest)))
                    Console.WriteLine("nothing to click at " + rest);
                Engine.Frame();
                break;
            case "key":
                // A key press is followed by two frames, where a click gets one.
                Engine.Press(rest);
                Engine.Frame();
                Engine.Frame();
                break;
            case "swipe":
                // Each direction is a 100-unit drag from the origin; for example "left" ends the
                // touch at (-100, 0).
                var way = new Dictionary<string, Vector2> { ["up"] = new Vector2(0, 100), ["down"] = new Vector2(0, -100), ["left"] = new Vector2(-100, 0), ["right"] = new Vector2(100, 0) };
                // An unknown direction prints the usage and leaves before any touch, so no frame
                // runs.
                if (!way.ContainsKey(rest))
                {
                    Console.WriteLine("swipe up, down, left or right");
                    break;
                }
                // Began and Ended go to separate frames, so the game sees the touch start on one
                // frame and end at the drag point on the next.
                Engine.Touch(TouchPhase.Began, new Vector2(0, 0));
                Engine.Frame();
                Engine.Touch(TouchPhase.Ended, way[rest]);
                Engine.Frame();
                break;
            case "wait":
                // The invariant culture makes "0.5" mean half a second whatever the locale. Text
                // that is not a number makes float.Parse throw out of Do.
                Engine.Wait(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("commands: click PATH, key w|a|s|d, swipe up|down|left|right, wait SECONDS, show, quit");
                break;
        }
        // Runs after every command, even an unknown one. It walks the children of
        // Canvas/Log/Content in order, and a scene without that object skips the loop.
        var content = GameObject.Find("Canvas/Log/Content");
        for (int i = 0; content != null && i < content.transform.childCount; i++)
            if (seen.Add(content.transform.GetChild(i).gameObject))
                Console.WriteLine("log: " + content.transform.GetChild(i).GetComponent<Text>().text);
    }

    /// <summary>A tile is lit when its colour is white.</summary>
    public static bool Lit(GameObject tile)
    {
        // Exact comparison: a colour of (1, 1, 0.99) counts as unlit, and alpha is not looked at.
        var c = tile.GetComponent<Image>().color;
        return c.r == 1 && c.g == 1 && c.b == 1;
    }

    static void Show()
    {
        Console.WriteLine("scene: " + Engine.Scene);
        // The board is 15 columns by 8 rows. Each printed line is one row j, with columns i from 0
        // to 14 going left to right.
        if (Engine.Scene == "game")
            for (int j = 0; j < 8; j++)
                Console.WriteLine(string.Concat(Enumerable.Range(0, 15).Select(i => Cell(StarGenWorld.map[i, j]))));
        var canvas = GameObject.Find("Canvas");
        if (canvas != null)
            Print(canvas, "Canvas");
    }

    static string Cell(GameObject tile)
    {
        // A missing or inactive tile prints as a dash cell of the same 10-character width.
        if (tile == null || !tile.activeInHierarchy)
            return "    --    ";
        var name = tile.transform.Find("Image").GetComponent<Image>().sprite.name;
        // Cuts or pads the sprite name to exactly 8 characters, so "Gold06" becomes "Gold06  ".
        // The brackets or spaces added next make every cell 10 wide, which keeps the columns lined
        // up.
        name = name.Substring(0, Math.Min(8, name.Length)).PadRight(8);
        return Lit(tile) ? "[" + name + "]" : " " + name + " ";
    }

    /// <summary>A line per active object on screen that shows something; the board's tiles are shown above.</summary>
    static void Print(GameObject obj, string path)
    {
        // Returning here also skips every child. So nothing under an inactive object, or under
        // Canvas/Map, is printed.
        if (!obj.activeInHierarchy || path == "Canvas/Map")
            return;
        var shown = new List<string>();
        var text = obj.GetComponent<Text>();
        if (text != null && text.enabled && text.text != "")
            shown.Add("\"" + text.text.Replace("\n", " ") + "\"" + (text.color.a < 1 ? " alpha " + Number(text.color.a) : ""));
        var image = obj.GetComponent<Image>();
        if (image != null && image.enabled)
            shown.Add((image.sprite != null ? "sprite " + image.sprite.name : "image")
                + (image.color.a < 1 ? " alpha " + Number(image.color.a) : "") + (image.fillAmount < 1 ? " fill " + Number(image.fillAmount) : ""));
        var button = obj.GetComponent<Button>();
        if (button != null)
            shown.Add(button.interactable ? "button" : "button (off)");
        // The C# remainder keeps the sign, so the angle lies between -360 and 360. A rotation is
        // only added to objects that already show something.
        var turn = obj.transform.eulerAngles.z % 360;
        if (shown.Count > 0 && turn != 0)
            shown.Add("rotation " + Number(turn));
        // An object off screen is not printed, but its children are still visited and may print.
        if (shown.Count > 0 && Engine.OnScreen(obj.transform.position))
            Console.WriteLine(path + ": " + string.Join(", ", shown));
        for (int i = 0; i < obj.transform.childCount; i++)
            Print(obj.transform.GetChild(i).gameObject, path + "/" + obj.transform.GetChild(i).name);
    }

    static string Number(float value)
    {
        // Prints at most two decimals and drops trailing zeros: 0.5 gives "0.5", 0.333 gives
        // "0.33" and 1 gives "1".
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
