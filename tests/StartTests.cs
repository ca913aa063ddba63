/*
 * Checks that the scene starts without errors, that frames run and the FPS text updates, that key
 * Q switches text colours back and forth, and that Player.Commands answers bad input with error
 * strings.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartsRunsFramesShowsFpsAndTurnsTheTextColour()
    {
        App.Start();
        // Errors containing "--" are left out, and any other logged error fails the test.
        Assert.Empty(UnityStandIn.Engine.Errors.FindAll(e => !e.Contains("--")));
        App.Run("frames 70");
        // After 70 frames the reply from show must report a whole-number FPS reading.
        Assert.Matches("Text text=\"\\d+ FPS\"", App.Run("show Text_fps"));
        App.Run("key Q");
        Assert.Equal(new Color(0, 0, 0, 1), App.Get<Text>("Text (3)").color);
        App.Run("key Q");
        Assert.Equal(Color.white, App.Get<Text>("Pose_Text").color);
    }

    [Fact]
    public void UnknownCommandsAndObjectsAreRefused_ThePlayerGoesOn()
    {
        App.Start();
        Assert.StartsWith("error: unknown command", Player.Commands.Run("jump Canvas"));
        Assert.StartsWith("error: no object", Player.Commands.Run("click Nothing_here"));
        // An inactive object can't be clicked but can still be shown, as the next line checks.
        Assert.StartsWith("error: 'Panel1' is not active", Player.Commands.Run("click Panel1"));
        Assert.Contains("active=False", Player.Commands.Run("show Panel1"));
        Assert.Contains("Text text=", Player.Commands.Run("show \"Text (1)\""));
    }
}
