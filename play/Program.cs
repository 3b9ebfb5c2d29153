/*
 * Runs the game from the console: Load clears the old scene through SceneManager and calls Build
 * to make the next one in code, and Command turns each typed line into a click on a named item, a
 * button's action or an arrow key, then steps the engine and reports the result. The items,
 * buttons and cameraObject fields always belong to the latest built scene. Describe reads
 * GameManager.Instance and tells the home scene from the game scene by whether a boat is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: builds the two scenes in code as Unity would load them, runs the frame loop and
/// hands on typed commands as key presses, clicks on items and clicks on buttons.
/// </summary>
public static class Program
{
    public static readonly Dictionary<string, GameObject> items = new Dictionary<string, GameObject>();
    static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
    public static GameObject cameraObject;

    public static void Main()
    {
        Load(0);
        Console.WriteLine(Describe());
        // Ends once a command has called Application.Quit or input runs out; quit is checked
        // before the next line is read, so lines after "quit" are never handled.
        for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Command(line.Trim()));
    }

    public static void Load(int index)
    {
        // Must be set before LoadScene, which clears every engine object and then calls build.
        SceneManager.build = Build;
        SceneManager.LoadScene(index);
    }

    /// <summary>Hands on one command, then runs frames until a 1-second tween has ended.</summary>
    public static string Command(string line)
    {
        var key = line == "left" ? KeyCode.LeftArrow : line == "right" ? KeyCode.RightArrow : KeyCode.None;
        // "left" and "right" match no click or button and fall through with their key; any other
        // unmatched line returns at once without running frames, as "click Cuu" does in the home
        // scene, where items is empty.
        if (line.StartsWith("click ") && items.TryGetValue(line.Substring(6), out var item)) item.SendMessage("OnMouseDown");
        else if (buttons.TryGetValue(line, out var press)) press();
        else if (key == KeyCode.None) return $"no {line} here";
        // The key is down only in the first frame, as one press; with time scale 1 the 60 frames
        // add 1.2 s, so a 1-second tween started by the command has ended before Describe runs.
        for (int frame = 0; frame < 60; frame++) Engine.Step(0.02f, frame == 0 ? key : KeyCode.None);
        return Describe();
    }

    static string Describe()
    {
        var manager = GameManager.Instance;
        if (manager.boat == null) return "home, buttons: " + string.Join(" ", buttons.Keys);
        var seen = items.Values.Prepend(manager.boat.gameObject).Append(cameraObject);
        // Active panels are named in this order, so a loss showing lose and CuuBap reads "shown:
        // lose CuuBap"; with none active the text ends in "shown: ".
        var panels = new[] { manager.win, manager.lose, manager.SoiCuu, manager.CuuBap, manager.Menu };
        return string.Join(", ", seen.Select(o => $"{o.name} {o.transform.position}"))
            + "; shown: " + string.Join(" ", panels.Where(p => p.activeSelf).Select(p => p.name));
    }

    static GameObject Place(string name, float x, float y = 0)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static GameObject Panel(string name)
    {
        var panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    static void Build(int index)
    {
        items.Clear();
        buttons.Clear();
        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        if (index == 0) buttons["start"] = manager.StartGame;
        else
        {
            buttons["pause"] = manager.PauseGame;
            buttons["play"] = manager.PlayGame;
            buttons["reset"] = manager.ResetGame;
            buttons["home"] = manager.Home;
        }
        buttons["quit"] = manager.QuitGame;
        // Scene 0 is the home scene: only the manager and its start and quit buttons.
        if (index == 0) return;

        var boatObject = Place("boat", -3);
        var boat = boatObject.AddComponent<Boat>();
        boat.boat = boatObject;
        boat.tipL = Place("tipL", -3);
        boat.tipR = Place("tipR", 3);
        var seat = Place("seat", -3, 1);
        // Parenting keeps the seat's world position (-3, 1) by storing local (0, 1), so the seat
        // moves with the boat.
        seat.transform.parent = boatObject.transform;
        string[] names = { "Cuu", "Soi", "Bap" };
        for (int id = 0; id < names.Length; id++)
        {
            // Cuu, Soi and Bap start at x -9, -8, -7 on their left tips; their right tips are at
            // 7, 8, 9.
            var item = Place(names[id], -9 + id);
            var move = item.AddComponent<ObjMove>();
            move.Obj = item;
            move.boat = boat;
            move.id = id;
            move.tipObjL = Place(names[id] + "L", -9 + id);
            move.tipObjR = Place(names[id] + "R", 7 + id);
            move.tipBoatObj = seat;
            items[names[id]] = item;
        }
        cameraObject = Place("camera", -3, 2);
        cameraObject.AddComponent<CameraFollow>().target = boatObject.transform;

        // The manager's Awake has already run inside AddComponent, before these fields are set;
        // its Start waits for the first frame.
        manager.boat = boat;
        manager.win = Panel("win");
        manager.lose = Panel("lose");
        manager.SoiCuu = Panel("SoiCuu");
        manager.CuuBap = Panel("CuuBap");
        manager.Menu = Panel("Menu");
    }
}
