// Helpers for the tests: each test starts a scene of example/Player with its own seed and its own
// PlayerPrefs file, runs the Player's commands, and gives a room next to the player a kind as
// StarGenWorld does. The scripts' static flags are set back as a new start of the program would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    readonly string prefs = Path.GetTempFileName();
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    protected void Start(string scene, int seed, bool tutorialSeen = true)
    {
        foreach (var type in typeof(StarGenWorld).Assembly.GetTypes())
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (field.FieldType.IsValueType && !field.IsLiteral && !field.IsInitOnly)
                    field.SetValue(null, Activator.CreateInstance(field.FieldType));
        Engine.Begin(seed, prefs);
        if (tutorialSeen)
            PlayerPrefs.SetInt("First", 1);
        Scenes.Register();
        Application.LoadLevel(scene);
        Engine.Frame();
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Commands.Do(command);
    }

    protected static Text TextAt(string path)
    {
        return GameObject.Find(path).GetComponent<Text>();
    }

    protected static int Number(string path)
    {
        return int.Parse(TextAt(path).text);
    }

    protected static bool OnScreen(string path)
    {
        return Engine.OnScreen(GameObject.Find(path).transform.position);
    }

    protected static GameObject Tile(int i, int j)
    {
        return StarGenWorld.map[i, j];
    }

    protected static string SpriteOf(GameObject room)
    {
        return room.transform.Find("Image").GetComponent<Image>().sprite.name;
    }

    protected static (int, int) Player()
    {
        return (StarGenWorld.MapX, StarGenWorld.MapY);
    }

    protected static List<string> Log()
    {
        var content = GameObject.Find("Canvas/Log/Content").transform;
        return Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).GetComponent<Text>().text).ToList();
    }

    /// <summary>The key that steps onto an open room, and that room, as the movement flags make keys move.</summary>
    protected static (string key, GameObject room) Next()
    {
        int reach = ButMove.jump ? 2 : 1, turn = !ButMove.jump && ButMove.Mashroom ? -1 : 1;
        foreach (var (key, di, dj) in new[] { ("a", -1, 0), ("d", 1, 0), ("w", 0, -1), ("s", 0, 1) })
        {
            int i = StarGenWorld.MapX + di * reach * turn, j = StarGenWorld.MapY + dj * reach * turn;
            if (i >= 0 && i < 15 && j >= 0 && j < 8 && Tile(i, j).GetComponent<Button>().interactable)
                return (key, Tile(i, j));
        }
        throw new InvalidOperationException("no open room next to the player");
    }

    /// <summary>
    /// Gives the room the sprite of Resources/folder/name and switches on the one component of
    /// that kind, as StarGenWorld.RandomEvent does (no folder: the exit); then a frame lets the
    /// engine start it.
    /// </summary>
    protected static GameObject Room(GameObject room, string folder, string name)
    {
        var parts = new Behaviour[] { room.GetComponent<ArmorSkill>(), room.GetComponent<SwordSkill>(), room.GetComponent<MonsterPower>(), room.GetComponent<Rengen>(), room.GetComponent<BAF>(), room.GetComponent<eventdoor>() };
        foreach (var part in parts)
            part.enabled = false;
        var sprite = folder == null ? Camera.main.GetComponent<StarGenWorld>().exit : Resources.LoadAll<Sprite>(folder + "/").Single(s => s.name == name);
        room.transform.Find("Image").GetComponent<Image>().sprite = sprite;
        room.GetComponent<Button>().interactable = true;
        var down = room.GetComponent<ButDown>();
        down.txt = sprite.name;
        down.Gold = folder == "Gold" ? StarGenWorld.Gold[int.Parse(name.Substring(4))] : "";
        var kinds = new[] { "Armor", "Swords", "Monster", "Rengen", "Baf", "Events" };
        if (Array.IndexOf(kinds, folder) >= 0)
        {
            dynamic part = parts[Array.IndexOf(kinds, folder)];
            if (part is MonsterPower monster)
                monster.sp = sprite;
            part.enabled = true;
            part.Start();
        }
        Engine.Frame();
        return room;
    }

    /// <summary>Gives the next open room a kind and steps onto it by key.</summary>
    protected static GameObject Step(string folder, string name, Action<GameObject> give = null)
    {
        var (key, room) = Next();
        Room(room, folder, name);
        give?.Invoke(room);
        Do("key " + key);
        return room;
    }
}
