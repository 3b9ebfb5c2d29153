/*
 * Plays the game through Program.Command as typed lines and checks the text it returns or the
 * positions of the boat, items and camera. Each test loads scene 1 first, since the engine, the
 * item and button tables and GameManager.Instance are static and carry over from the previous
 * test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: the engine's stand-in is static.
public class GameTests
{
    /// <summary>
    /// ToList makes every command run in order before the last output is taken.
    /// </summary>
    static string Play(params string[] commands) => commands.Select(Program.Command).ToList().Last();

    static Transform Boat => GameManager.Instance.boat.transform;

    static ObjMove Item(string name) => Program.items[name].GetComponent<ObjMove>();

    [Fact]
    public void SevenCrossingsWin()
    {
        Program.Load(1);
        // Cuu crosses, Soi crosses and Cuu comes back, Bap crosses, then Cuu crosses again; at the
        // end win is the only panel shown.
        Assert.EndsWith("shown: win", Play("click Cuu", "right", "click Cuu", "left", "click Soi", "right", "click Soi",
            "click Cuu", "left", "click Cuu", "click Bap", "right", "click Bap", "left", "click Cuu", "right", "click Cuu"));
    }

    [Theory]
    [InlineData("click Soi,right", "lose CuuBap")]
    [InlineData("click Bap,right", "lose SoiCuu")]
    [InlineData("click Cuu,right,click Cuu,left,click Soi,right,click Soi,left", "lose SoiCuu")]
    public void LeavingCuuWithAnotherLoses(string commands, string panels)
    {
        Program.Load(1);
        // Panels appear in Describe's order win, lose, SoiCuu, CuuBap, Menu, so "lose SoiCuu"
        // means exactly those two are active.
        Assert.EndsWith("shown: " + panels, Play(commands.Split(',')));
    }

    [Fact]
    public void ArrowsTakeTheBoatAndItsItemToThatBank()
    {
        Program.Load(1);
        var cuu = Item("Cuu");
        Play("click Cuu", "right");
        Assert.Equal(GameManager.Instance.boat.tipR.transform.position, Boat.position);
        Assert.Equal(-1, Boat.localScale.x);
        // The seat is parented to the boat, so Cuu sitting there has moved with it.
        Assert.Equal(cuu.tipBoatObj.transform.position, cuu.transform.position);
        Play("click Cuu");
        Assert.Equal(cuu.tipObjR.transform.position, cuu.transform.position);
        Play("click Cuu", "left");
        Assert.Equal(GameManager.Instance.boat.tipL.transform.position, Boat.position);
        Assert.Equal(1, Boat.localScale.x);
        Assert.Equal(cuu.tipBoatObj.transform.position, cuu.transform.position);
        Play("click Cuu");
        Assert.Equal(cuu.tipObjL.transform.position, cuu.transform.position);
        Play("click Cuu", "right");
        // Single Engine.Step frames put the left press one frame after the click instead of after
        // Command's 60 frames; the 1-second frame then lets any 1-second tween end.
        cuu.gameObject.SendMessage("OnMouseDown");
        Engine.Step(0.02f, KeyCode.LeftArrow);
        Engine.Step(1f);
        Play("click Cuu");
        Assert.Equal(cuu.tipObjR.transform.position, cuu.transform.position);
    }

    [Theory]
    [InlineData("click Cuu", "Soi")]
    [InlineData("right", "Soi")]
    [InlineData("click Cuu,right,click Cuu,left", "Cuu")]
    public void TheBoatTakesOneItemAtATimeFromTheBankItIsAt(string commands, string name)
    {
        Program.Load(1);
        Play(commands.Split(','));
        var before = Item(name).transform.position;
        Play("click " + name);
        // Cases: Soi while Cuu is aboard; Soi after the boat left that bank empty; Cuu on the
        // right bank once the boat is back on the left.
        Assert.Equal(before, Item(name).transform.position);
    }

    [Fact]
    public void PauseFreezesTheBoatUntilPlay()
    {
        Program.Load(1);
        Engine.Step(0.02f, KeyCode.RightArrow);
        // A 0.5 s frame after the press leaves the boat mid-crossing, as the range check below
        // requires.
        Engine.Step(0.5f);
        float x = Boat.position.x;
        Assert.EndsWith("shown: Menu", Play("pause"));
        Assert.Equal(x, Boat.position.x);
        Assert.InRange(x, -2, 2);
        Assert.EndsWith("shown: ", Play("play"));
        Assert.Equal(3, Boat.position.x);
    }

    [Fact]
    public void ResetHomeStartAndQuit()
    {
        Program.Load(1);
        Play("click Soi", "right", "pause", "reset");
        // Reset, pressed while paused, puts every item back on its left tip.
        Assert.All(new[] { "Cuu", "Soi", "Bap" }, name => Assert.Equal(Item(name).tipObjL.transform.position, Item(name).transform.position));
        Assert.EndsWith("shown: ", Play("right"));
        Assert.Equal(3, Boat.position.x);
        Assert.Equal("home, buttons: start quit", Play("home"));
        Assert.Equal("no click Cuu here", Play("click Cuu"));
        // The home scene has no items, so the click is not found; start builds scene 1 again with
        // the boat back at (-3, 0, 0).
        Assert.StartsWith("boat (-3, 0, 0)", Play("start"));

        // Main loads home and handles "quit", which ends its loop before "start" is read, so no
        // game scene is described.
        Console.SetIn(new StringReader("quit\nstart\n"));
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Main();
        Assert.DoesNotContain("boat", output.ToString());
    }

    [Fact]
    public void TheCameraFollowsTheBoat()
    {
        Program.Load(1);
        Play("right");
        Assert.InRange(Program.cameraObject.transform.position.x, 1, 3);
    }
}
