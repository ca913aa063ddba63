// The stand-in rules the jobs rest on, through the app's own scripts.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks engine behaviour that the app's scripts depend on, driven through their real buttons and
/// sliders.
/// </summary>
public class EngineTests
{
    [Fact]
    public void PathFindFollowsTheMovedParent_FloorGoesUnderTheToes()
    {
        App.Start();
        App.Answering(Models.Vrm(), "click Button_start");
        // Raising the model by one unit before the button means the foot height must follow the
        // moved parent, not the position at load.
        GameObject.Find("VRM").transform.position = new Vector3(0, 1, 0);
        App.Run("click Button_Foot_h");
        Assert.Equal(0.95f, App.Get<Slider>("Slider").value, 3);
        App.Run("set Slider_pla_sel 1");
        Assert.Equal(0.95f, GameObject.Find("Plane1").transform.position.y, 3);
    }

    [Fact]
    public void SliderSetInCodeReachesItsHandler_ResetSizesTheHandles()
    {
        App.Start();
        App.Answering(Models.Vrm(), "click Button_start");
        App.Run("set Slider_s 0.3");
        Assert.Equal(0.3f, GameObject.Find("Sphere_H_L").transform.localScale.x, 3);
        App.Run("click Button_IK_Reset");
        Assert.Equal(0.1f, GameObject.Find("Sphere_H_L").transform.localScale.x, 3);
    }

    [Fact]
    public void DestroyedModelIsFoundAgain_ScaleReachesTheNewModel()
    {
        App.Start();
        App.Answering(Models.Vrm("A"), "click Button_start");
        App.Run("set Slider_sc 2");
        App.Answering(Models.Vrm("B"), "click Button_start");
        App.Run("set Slider_sc 1.5");
        // After the second load, the value 1.5 reaches the new model as is; the first model's 2 is
        // not carried over or multiplied in.
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), GameObject.Find("VRM").transform.localScale);
    }
}
