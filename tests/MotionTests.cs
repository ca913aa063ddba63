using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UniVRM10;
using Xunit;

public class MotionTests
{
    const string Arm = "VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder/J_Bip_L_UpperArm";

    [Fact]
    public void Job12_LoadsAVrmaOnModel1_PlaysPausesRewindsAndStops()
    {
        App.Start();
        App.Answering(Models.Vrm(), "click Button_start");
        App.Answering(Models.Vrma(), "click Button_Vrma_open");
        var vrma = GameObject.Find("VRMA").GetComponent<Vrm10AnimationInstance>();
        Assert.Same(vrma, GameObject.Find("VRM").GetComponent<Vrm10Instance>().Runtime.VrmAnimation);
        Assert.False(vrma.BoxMan.enabled);
        Assert.Equal(new Vector3(0, -1, 0), GameObject.Find("VRM").transform.position);

        App.Run("frames 29");                                   // half a second with the load's frame
        Assert.Equal(315f, GameObject.Find(Arm).transform.localEulerAngles.z, 0);
        App.Run("click Button_Vrma_play");                      // first press pauses
        App.Run("frames 10");
        var paused = GameObject.Find(Arm).transform.localEulerAngles.z;
        Assert.Equal(paused, GameObject.Find(Arm).transform.localEulerAngles.z);
        App.Run("click Button_Vrma_play");                      // second press plays on
        App.Run("click Button_Vrma_play3");                     // rewind
        Assert.True(GameObject.Find("VRMA").GetComponent<Animation>().time < 0.1f);
        App.Run("click Button_Vrma_stop");
        Assert.Equal(Vector3.zero, GameObject.Find("VRM").transform.position);
        Assert.Null(GameObject.Find("VRMA").GetComponent<Animation>());
    }

    [Fact]
    public void AFileThatIsNotGltfLoadsNothing()
    {
        App.Start();
        var bad = Path.Combine(Models.Dir, "bad.vrm");
        File.WriteAllText(bad, "not a model");
        App.Answering(bad, "click Button_start");
        Assert.Null(GameObject.Find("VRM"));
        Assert.Null(GameObject.Find("VRM1"));
        Assert.Contains(UnityStandIn.Engine.Errors, e => e.Contains("not a glTF binary"));
    }
}
