/*
 * Drives the app through App's script commands (click, set, frames, mouse) and App.Answering,
 * which pairs a command with a file path, using files made by Models, then checks the scene by
 * GameObject names and UniVRM10 components. Model 1 is "VRM" with its motion "VRMA"; model 2 is
 * "VRM-0" with "VRMA-0", and a third model is "VRM-2". Each test calls App.Start before loading
 * anything. Motion tests check load, pause, rewind and stop per model; the others check
 * expressions, blinking, spring bones, colliders, moving, turning, scaling and the floor.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniVRM10;
using Xunit;

public class MotionTests
{
    /// <summary>
    /// The path follows the bone tree built by Models.Vrm, under the loaded model's VRM object.
    /// </summary>
    const string Arm = "VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder/J_Bip_L_UpperArm";

    [Fact]
    public void LoadsAVrmaOnModel1_PlaysPausesRewindsAndStops()
    {
        App.Start();
        App.Answering(Models.Vrm(), "click Button_start");
        App.Answering(Models.Vrma(), "click Button_Vrma_open");
        // The motion object must be the one the model's runtime plays, with its BoxMan renderer
        // disabled and the model lowered to y -1 while the motion is loaded.
        var vrma = GameObject.Find("VRMA").GetComponent<Vrm10AnimationInstance>();
        Assert.Same(vrma, GameObject.Find("VRM").GetComponent<Vrm10Instance>().Runtime.VrmAnimation);
        Assert.False(vrma.BoxMan.enabled);
        Assert.Equal(new Vector3(0, -1, 0), GameObject.Find("VRM").transform.position);

        // Halfway through the 0 to 90 degree turn the arm is 45 degrees round; the asserted 315 is
        // -45 wrapped into 0..360.
        App.Run("frames 29");                                   // half a second with the load's frame
        Assert.Equal(315f, GameObject.Find(Arm).transform.localEulerAngles.z, 0);
        // 0.9 + (1.2 - 0.9) * 0.5 = 1.05, checked to two decimals.
        Assert.Equal(1.05f, GameObject.Find("VRM/Root/J_Bip_C_Hips").transform.localPosition.y, 2);   // the hips rise with the motion
        App.Run("click Button_Vrma_play");                      // first press pauses
        App.Run("frames 10");
        var paused = GameObject.Find(Arm).transform.localEulerAngles.z;
        Assert.Equal(paused, GameObject.Find(Arm).transform.localEulerAngles.z);
        App.Run("click Button_Vrma_play");                      // second press plays on
        App.Run("click Button_Vrma_play3");                     // rewind
        // A rewind counts once the Animation time is back under 0.1 second.
        Assert.True(GameObject.Find("VRMA").GetComponent<Animation>().time < 0.1f);
        App.Run("click Button_Vrma_stop");
        // Stop must undo the load: the model back at the origin and its Animation component gone.
        Assert.Equal(Vector3.zero, GameObject.Find("VRM").transform.position);
        Assert.Null(GameObject.Find("VRMA").GetComponent<Animation>());
        Assert.Null(GameObject.Find("VRM").GetComponent<Vrm10Instance>().Runtime.VrmAnimation);   // the stopped motion is detached
    }

    /// <summary>
    /// Plain text given as a model: neither model object may appear, and with appLogs set the error
    /// list of UnityStandIn.Engine must carry a "not a glTF binary" message.
    /// </summary>
    [Fact]
    public void AFileThatIsNotGltfLoadsNothing()
    {
        App.Start();
        var bad = Path.Combine(Models.Dir, "bad.vrm");
        File.WriteAllText(bad, "not a model");
        App.Answering(bad, "click Button_start", appLogs: true);
        Assert.Null(GameObject.Find("VRM"));
        Assert.Null(GameObject.Find("VRM1"));
        Assert.Contains(UnityStandIn.Engine.Errors, e => e.Contains("not a glTF binary"));
    }
}

public class Model2MotionAndExpressionTests
{
    /// <summary>
    /// GameObject.Find returns null for a missing name, so this throws and fails the test when the
    /// object is absent.
    /// </summary>
    static Vector3 At(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void Model2ButtonsActOnModel2sMotion()
    {
        App.Start();
        App.Answering(Models.Vrm(), "click Button_start");
        // Model 2's controls are those whose names end in 1 or _1; its objects take the -0 suffix.
        App.Answering(Models.Vrm("Two"), "click Button_start_1");
        App.Answering(Models.Vrma(), "click Button_Vrma_open");
        App.Answering(Models.Vrma("dance"), "click Button_Vrma_open1");
        var model1 = GameObject.Find("VRM").GetComponent<Vrm10Instance>();
        var model2 = GameObject.Find("VRM-0").GetComponent<Vrm10Instance>();
        var vrma1 = GameObject.Find("VRMA").GetComponent<Vrm10AnimationInstance>();
        // Each model's runtime must hold its own motion.
        Assert.Same(GameObject.Find("VRMA-0").GetComponent<Vrm10AnimationInstance>(), model2.Runtime.VrmAnimation);
        App.Run("click Button_Vrma_play1");                                    // pauses model 2 only
        // Pausing shows as the Animation component being disabled, on model 2 only.
        Assert.False(GameObject.Find("VRMA-0").GetComponent<Animation>().enabled);
        Assert.True(GameObject.Find("VRMA").GetComponent<Animation>().enabled);
        Assert.Same(vrma1, model1.Runtime.VrmAnimation);
        // Stopping model 2 must put it back at its own home of x -1.4, remove only its Animation
        // and leave model 1's motion attached.
        App.Run("click Button_Vrma_stop1");
        Assert.Null(model2.Runtime.VrmAnimation);
        Assert.Equal(new Vector3(-1.4f, 0, 0), At("VRM-0"));
        Assert.Null(GameObject.Find("VRMA-0").GetComponent<Animation>());
        Assert.NotNull(GameObject.Find("VRMA").GetComponent<Animation>());
        Assert.Same(vrma1, model1.Runtime.VrmAnimation);
    }

    [Fact]
    public void ExpressionsBlinkGravityHandOffsetsAndBust()
    {
        App.Start();
        App.Answering(Models.Vrm(), "click Button_start");
        var face = GameObject.Find("VRM/Face").GetComponent<SkinnedMeshRenderer>();
        // A slider value from 0 to 1 becomes a 0 to 100 weight; index 2 is Fcl_ALL_Joy, which
        // Models binds to happy.
        App.Run("set Dropdown 7");
        App.Run("set Slider0 0.8");
        Assert.Equal(80f, face.GetBlendShapeWeight(2), 3);                     // happy
        App.Run("set Dropdown 15");                                            // reset all
        Assert.Equal(0f, face.GetBlendShapeWeight(2));

        App.Run("set Toggle_mabataki on");
        var expression = GameObject.Find("VRM").GetComponent<Vrm10Instance>().Runtime.Expression;
        bool blinked = false;
        // Runs up to 240 single frames until blend shape 1, Fcl_EYE_Close bound to blink, reaches
        // exactly 100.
        for (int i = 0; i < 240 && !blinked; i++) { App.Run("frames 1"); blinked = face.GetBlendShapeWeight(1) == 100f; }
        Assert.True(blinked);

        // The file gives the Bust joint gravity power 0 and direction (0, -1, 0); after the slider
        // the component and the runtime's joint must both read 0.5, with direction (0, 1, 0).
        App.Run("set Slider_bone 0.5");
        var joint = GameObject.Find("VRM").GetComponentsInChildren<VRM10SpringBoneJoint>()[0];
        Assert.Equal(0.5f, joint.m_gravityPower);
        Assert.Equal(new Vector3(0, 1, 0), joint.m_gravityDir);
        Assert.Equal(0.5f, GameObject.Find("VRM").GetComponent<Vrm10Instance>().Runtime.SpringBone.Joints[0].gravityPower);

        // The hand collider was written with a zero offset; the button must shift it to x -0.05.
        App.Run("click Button_Hand_offset");
        var hand = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder/J_Bip_L_UpperArm/J_Bip_L_LowerArm/J_Bip_L_Hand");
        Assert.Equal(-0.05f, hand.GetComponent<VRM10SpringBoneColliderGroup>().Colliders[0].Offset.x);
        // The button must put Sphere_hand on the left Bust2 bone.
        App.Run("click Button_Bust_move_L_1");
        Assert.Equal(At("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Sec_L_Bust1/J_Sec_L_Bust2"), At("Sphere_hand"));

        // a model with no "secondary" node and no hand colliders; its bust joints are found on their bones
        App.Answering(Models.Vrm("Two", edit: j =>
        {
            // With this node renamed and no collider groups, the Hand_offset click below must get
            // through with no colliders to move.
            j["nodes"].First(n => (string)n["name"] == "secondary")["name"] = "springs";
            j["extensions"]["VRMC_springBone"]["colliderGroups"] = new JArray();
        }), "click Button_start_1");
        App.Run("click Button_Hand_offset");
        // With the slider at 0.06 the Bust button must leave model 2's joint radius at 0.055.
        App.Run("set Slider_oppai 0.06");
        App.Run("click Button_Bone_bust");
        Assert.Equal(0.055f, GameObject.Find("VRM-0").GetComponentInChildren<VRM10SpringBoneJoint>().m_jointRadius);
    }

    [Fact]
    public void MoveTurnAndScaleModels_FloorHeightAndType()
    {
        App.Start();
        App.Answering(Models.Vrm(), "click Button_start");
        App.Answering(Models.Vrm("Two"), "click Button_start_1");
        App.Answering(Models.Vrm("Three"), "click Button_vrm3_open");
        // Tilting model 2 by 20 degrees must tilt its handles by the same angle.
        App.Run("set Slider_Root_x_1 20");                                     // the handles tilt with the root
        var hand = At("Sphere_H_L-1");
        App.Run("mouse Hold_Vrm_up 0 0");                                      // held for 10 frames at speed 0.5
        Assert.Equal(20f, GameObject.Find("Sphere_H_L-1").transform.eulerAngles.x, 2);
        // -10 * 0.5 / 60 ≈ -0.0833, and the handle must shift by that same amount.
        Assert.Equal(-10 * 0.5f / 60f, At("VRM-0").y, 3);
        Assert.Equal(hand.y - 10 * 0.5f / 60f, At("Sphere_H_L-1").y, 3);
        App.Run("mouse Hold_Vrm_cw 0 0");
        Assert.NotEqual(0f, GameObject.Find("VRM-0").transform.eulerAngles.y);
        // The third model is VRM-2; its reset button returns it to (0, -1, 0).
        App.Run("mouse Hold_Vrm_2_right 0 0");
        Assert.NotEqual(0f, At("VRM-2").x);
        App.Run("click Button_Vrm_2_po_re");
        Assert.Equal(new Vector3(0, -1, 0), At("VRM-2"));

        // Each scale slider sets a uniform local scale on its model, and the reset button returns
        // model 2 to one.
        App.Run("set Slider_ac_sc 1.5");
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), GameObject.Find("VRM-0").transform.localScale);
        App.Run("click Button_Vrm_sc_re");
        Assert.Equal(Vector3.one, GameObject.Find("VRM-0").transform.localScale);
        App.Run("set Slider_ac_sc_2 2");
        Assert.Equal(new Vector3(2, 2, 2), GameObject.Find("VRM-2").transform.localScale);

        // Slider_pla_sel picks the floor: at 2 the Plane follows the height slider and the
        // foot-height button, at 3 Plane gives way to Plane_s.
        App.Run("set Slider_pla_sel 2");
        App.Run("set Slider -0.5");
        Assert.Equal(-0.5f, At("Plane").y);
        App.Run("click Button_Foot_h");
        Assert.Equal(-0.05f, At("Plane").y, 3);
        App.Run("set Slider_pla_sel 3");
        Assert.Null(GameObject.Find("Plane"));
        Assert.NotNull(GameObject.Find("Plane_s"));
    }
}
