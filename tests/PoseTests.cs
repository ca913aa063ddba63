/*
 * Checks the pose controls: dragging IK handles, mirror and rotate modes, hand animation, look-at
 * weights, resets, copying model 1's pose to model 2, and pose files in the new and the first
 * format. Load opens model 1 and, if asked, model 2; handle names without a suffix belong to model
 * 1, those ending -1 to model 2, which sits -1.4 along x from it. Positions come from At and are
 * compared exactly unless a precision or App.Near is given.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.UI;
using UniVRM10;
using Xunit;

public class PoseTests
{
    /// <summary>
    /// Model 1's left hand bone, under the bone tree from Models.
    /// </summary>
    const string LeftHand = "VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder/J_Bip_L_UpperArm/J_Bip_L_LowerArm/J_Bip_L_Hand";
    static Vector3 At(string name) => GameObject.Find(name).transform.position;
    /// <summary>
    /// Animator of a model object, model 1 unless another name is given.
    /// </summary>
    static Animator Animator(string model = "VRM") => GameObject.Find(model).GetComponent<Animator>();

    static void Load(bool second = false)
    {
        App.Start();
        App.Answering(Models.Vrm(), "click Button_start");
        if (second) App.Answering(Models.Vrm("Two"), "click Button_start_1");
    }

    [Fact]
    public void DraggingAHandleMovesItInTheViewPlane_MirrorsRotatesAndReachesTheIkGoals()
    {
        Load();
        App.Run("mouse Sphere_H_L 40 0");                       // the camera looks back at the model: screen right is world -x
        var hand = At("Sphere_H_L");
        // 400 / tan 30° / 4 ≈ 173.2, so a 40-unit drag moves the handle 40 / 173.2 ≈ 0.231 and x
        // goes from -0.65 to about -0.881; y stays at 0.3 since the drag is horizontal.
        Assert.Equal(-0.65f - 40f / (400f / Mathf.Tan(30 * Mathf.Deg2Rad) / 4f), hand.x, 3);
        Assert.Equal(0.3f, hand.y, 3);
        // The handle's position must be the left hand's IK goal.
        Assert.Equal(hand, Animator().GetIKPosition(AvatarIKGoal.LeftHand));

        // With mirroring on, a vertical drag of 40 lifts the left handle by 0.231 to about 0.531,
        // and the right handle must follow at the mirrored x, hence above 0.45.
        App.Run("set Toggle_m1 on");
        App.Run("mouse Sphere_H_L 0 40");
        Assert.Equal(-At("Sphere_H_L").x, At("Sphere_H_R").x, 4);
        Assert.True(At("Sphere_H_R").y > 0.45f);
        Assert.Equal(Quaternion.identity, GameObject.Find("Sphere_H_L").transform.rotation);   // a mirrored move does not turn it

        App.Run("set Toggle_m1 off");
        // In rotate mode a drag turns the foot handle in place instead of moving it; Button_Hf_off
        // must switch that mode off.
        App.Run("set Toggle_ro_1 on");
        var foot = At("Sphere_F_L");
        App.Run("mouse Sphere_F_L 30 0");
        Assert.Equal(foot, At("Sphere_F_L"));
        Assert.NotEqual(0f, Quaternion.Angle(Quaternion.identity, GameObject.Find("Sphere_F_L").transform.rotation));
        App.Run("click Button_Hf_off");
        Assert.False(App.Get<Toggle>("Toggle_ro_1").isOn);

        // With hand animation 2, the finger slider must set the state's normalized time to 1/17 at
        // 1 and 4/17 at 2.
        App.Run("set Dropdown_h_ani 2");
        App.Run("set Slider_yubi 1");
        Assert.Equal(1f / 17f, Animator().GetCurrentAnimatorStateInfo(0).normalizedTime, 5);
        App.Run("set Slider_yubi 2");
        Assert.Equal(4f / 17f, Animator().GetCurrentAnimatorStateInfo(0).normalizedTime, 5);

        // Model 2's mirror toggle must, like model 1's, leave the dragged handle unrotated.
        App.Answering(Models.Vrm("Two"), "click Button_start_1");
        App.Run("set Toggle_m2 on");
        App.Run("mouse Sphere_H_L-1 0 40");
        Assert.Equal(Quaternion.identity, GameObject.Find("Sphere_H_L-1").transform.rotation);
    }

    [Fact]
    public void LookAtTargetsHeadAndBodyWeights_AimConstraintOnR()
    {
        Load();
        // Look-at mode 1 aims at Sphere_lookat and sets the mode text; mode 2 clears the target.
        App.Run("set Slider_lookat 1");
        var vrm = GameObject.Find("VRM").GetComponent<Vrm10Instance>();
        Assert.Equal("Sphere_lookat", vrm.LookAtTarget.name);
        Assert.Equal("目線　白球", App.Get<Text>("Mode_Text").text);
        App.Run("set Slider_lookat 2");
        Assert.Null(vrm.LookAtTarget);

        App.Run("set Slider_hf 0");
        App.Run("set Slider_head 0.5");
        App.Run("set Slider_body 0.3");
        // The body and head slider values 0.3 and 0.5 must appear in the look-at weights, and the
        // look-at position must be Sphere_target.
        Assert.Equal((1f, 0.3f, 0.5f, 0f, 0.2f), Animator().LookAtWeight);
        Assert.Equal(At("Sphere_target"), Animator().LookAtPosition);

        // Key R must activate the ConstraintTest aim constraint with Sphere as its first source.
        App.Run("key R");
        var aim = App.Get<AimConstraint>("ConstraintTest");
        Assert.True(aim.constraintActive);
        Assert.Equal("Sphere", aim.GetSource(0).sourceTransform.name);
    }

    [Fact]
    public void ResetPutsHandlesModelAndSlidersBack()
    {
        Load(second: true);
        App.Run("mouse Sphere_H_L 40 40");
        App.Run("mouse Sphere_F_R-1 -20 10");
        App.Run("set Slider_Root_x 30");
        App.Run("set Slider_head 0.7");
        App.Run("click Button_IK_Reset");
        // The left handle returns to the hand bone's x of -0.65 and its height of 1.3 less 1.
        Assert.Equal(new Vector3(-0.65f, 0.3f, 0), At("Sphere_H_L"));
        Assert.Equal(0f, App.Get<Slider>("Slider_head").value);
        // IK reset also zeroes model 1's rotation and the head slider; XZ reset zeroes the
        // rotation alone.
        Assert.Equal(Vector3.zero, GameObject.Find("VRM").transform.eulerAngles);
        App.Run("set Slider_Root_z 20");
        App.Run("click Button_XZ_Reset");
        Assert.Equal(Vector3.zero, GameObject.Find("VRM").transform.eulerAngles);
        // The _1 buttons reset model 2's handles and tilt sliders.
        App.Run("click Button_IK_Reset_1");
        Assert.Equal(new Vector3(-1.305f, -1.15f, 0), At("Sphere_F_R-1"));
        App.Run("set Slider_Root_x_1 15");
        App.Run("click Button_XZ_Reset1");
        Assert.Equal(0f, App.Get<Slider>("Slider_Root_x_1").value);
    }

    [Fact]
    public void PresetsTurnTheModels_PoseCopiesModel1ToModel2()
    {
        Load(second: true);
        App.Run("set Slider_Root_x 30");
        App.Run("set Slider_Root_z -10");
        // -10 degrees about z reads back from eulerAngles as 350.
        Assert.Equal(new Vector3(30, 0, 350), GameObject.Find("VRM").transform.eulerAngles);
        App.Run("mouse Sphere_H_R -30 20");
        // Copying the pose places model 2's handle at model 1's plus the -1.4 x gap between the
        // models, and copies the tilt.
        App.Run("click Button_Poze");
        Assert.Equal(At("Sphere_H_R") + new Vector3(-1.4f, 0, 0), At("Sphere_H_R-1"));
        Assert.Equal(new Vector3(30, 0, 350), GameObject.Find("VRM-0").transform.eulerAngles);
        // Model 2's hand animation 3 at finger value 1 must give normalized time 2/17.
        App.Run("set Dropdown_h_ani_1 3");
        App.Run("set Slider_yubi_1 1");
        Assert.Equal(2f / 17f, Animator("VRM-0").GetCurrentAnimatorStateInfo(0).normalizedTime, 5);
    }

    [Fact]
    public void PoseFilesSaveAndLoadBack()
    {
        Load();
        var file = Path.Combine(Models.Dir, "pose1.json");
        App.Run("mouse Sphere_H_L 40 40");
        App.Run("set Slider_Root_x 20");
        App.Run("set Slider_yubi 2");
        var hand = At("Sphere_H_L");
        App.Answering(file, "click Button_p_save");
        // The saved JSON must hold the left hand handle as an object with an x field.
        Assert.Contains("\"_L_Hand\":{\"x\":", File.ReadAllText(file));
        // After the reset and reopening model 1, only the file can restore the handle, the tilt
        // slider and rotation, and the finger slider.
        App.Run("click Button_IK_Reset");
        App.Run("set Slider_yubi 0");
        App.Answering(Models.Vrm(), "click Button_start");             // pose files act on the model opened last
        App.Answering(file, "click Button_p_load");
        Assert.Equal(hand, At("Sphere_H_L"));
        Assert.Equal(20f, App.Get<Slider>("Slider_Root_x").value);
        Assert.Equal(20f, GameObject.Find("VRM").transform.eulerAngles.x, 3);
        Assert.Equal(2f, App.Get<Slider>("Slider_yubi").value);
        Assert.Equal("VRM1ポーズ読込完了", App.Get<Text>("Mode_Text").text);

        // the first format keeps the bones' angles: a hand comes back as it was saved
        var old = Path.Combine(Models.Dir, "pose0.json");
        // The angles are set straight on the bone, not through a handle, and zeroed between save
        // and load, so only the file can bring them back.
        GameObject.Find(LeftHand).transform.localEulerAngles = new Vector3(10, 20, 30);
        App.Answering(old, "click Button_p_save_old");
        GameObject.Find(LeftHand).transform.localEulerAngles = Vector3.zero;
        App.Answering(old, "click Button_p_load_old");
        var back = GameObject.Find(LeftHand).transform.localEulerAngles;
        Assert.Equal(10f, back.x, 2); Assert.Equal(20f, back.y, 2); Assert.Equal(30f, back.z, 2);
    }

    [Fact]
    public void Model2PoseFilesLoadWithoutModel1()
    {
        App.Start();
        App.Answering(Models.Vrm("Two"), "click Button_start_1");
        var file = Path.Combine(Models.Dir, "pose2.json");
        var target = At("Sphere_target-1");
        App.Answering(file, "click Button_p2_save_old");
        App.Answering(file, "click Button_p2_load_old");
        // App.Near allows a small difference in the restored position.
        App.Near(target, At("Sphere_target-1"));                               // the target comes back where it was saved
        // Loading must work with no model 1 open, and model 2 must still exist afterwards.
        Assert.Equal("VRM2ポーズ読込完了", App.Get<Text>("Mode_Text").text);
        Assert.NotNull(GameObject.Find("VRM-0"));
        // Model 2 is opened again before the new-format round trip of a dragged handle.
        App.Answering(Models.Vrm("Two"), "click Button_start_1");
        var file2 = Path.Combine(Models.Dir, "pose2new.json");
        App.Run("mouse Sphere_H_L-1 30 0");
        var hand = At("Sphere_H_L-1");
        App.Answering(file2, "click Button_p2_save");
        App.Run("click Button_IK_Reset_1");
        App.Answering(file2, "click Button_p2_load");
        Assert.Equal(hand, At("Sphere_H_L-1"));
    }
}
