/*
 * Drives the running scene through App commands (keys, mouse holds, clicks, slider and toggle
 * settings, frame counts) and checks the light, sky, post effects, cameras and marker spheres that
 * result. Each test calls App.Start, and later steps within a test rely on the state left by
 * earlier ones, such as the light turned before a reset or the camera preset saved after key E.
 * Values are read back from scene objects found by name, through T, App.Get or GameObject.Find,
 * and compared exactly or to a given number of digits.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class SceneTests
{
    /// <summary>
    /// GameObject.Find returns null for a missing or inactive object, so a wrong name fails here
    /// with a NullReferenceException rather than an assertion message.
    /// </summary>
    static Transform T(string name) => GameObject.Find(name).transform;
    /// <summary>
    /// Looked up again on every read, so each assertion sees the light's current state.
    /// </summary>
    static Light Light => App.Get<Light>("Directional Light");

    [Fact]
    public void LightsTurnTakeColourAndIntensity_ResetAndSaveTheShadeColour()
    {
        App.Start();
        App.Run("key LeftControl+LeftArrow 60");                            // 30 degrees a second
        Assert.True(Quaternion.Euler(120, 30, 0) == T("Directional Light").rotation);
        // Euler(120, 30, 0) comes back with X 180 - 120 = 60 and Y 30 + 180 = 210.
        Assert.Equal("X 60 Y 210", App.Get<Text>("Mode_Text").text);            // the same turn, as Unity writes its angles
        App.Run("mouse Hold_L_rot_right 0 0");
        // The hold turns the light back from Y 30 to 25, and the reset below zeroes Y while
        // keeping X at 120.
        Assert.True(Quaternion.Euler(120, 25, 0) == T("Directional Light").rotation);
        App.Run("click Button_L_rot_reset");
        Assert.True(Quaternion.Euler(120, 0, 0) == T("Directional Light").rotation);

        App.Run("set Slider6 0.5");
        App.Run("set Slider8 0.2");
        Assert.Equal(0.5f, Light.intensity);
        Assert.Equal(new Color(1, 0.2f, 1), Light.color);
        App.Run("click Button_L_rot_reset_toon");
        Assert.Equal(1.28f, Light.intensity);
        App.Run("key LeftControl+E");
        Assert.Equal(1.06f, Light.intensity);
        Assert.Equal(Color.white, Light.color);

        App.Run("set Slider10 0.25");
        var file = Path.Combine(Models.Dir, "shade.json");
        App.Answering(file, "click Button_Save_color");
        // Slider10 at 0.25 gives 0.25 * 255 = 63.75, written as 64, which is hex 40, in the first
        // channel of the saved colour.
        Assert.Contains("\"RGB\":\"#40CFDB\"", File.ReadAllText(file));
        App.Run("click Button_Light_color");
        // Button_Light_color moves Slider10 to 0.97, so the load below has to change it back.
        Assert.Equal(0.97f, App.Get<Slider>("Slider10").value);
        App.Answering(file, "click Button_Load_color");
        // Loading restores 64/255 ≈ 0.251 rather than the 0.25 set before saving, hence the
        // comparison to four digits.
        Assert.Equal(64 / 255f, App.Get<Slider>("Slider10").value, 4);
    }

    [Fact]
    public void SkyEffectsAndFieldOfView()
    {
        App.Start();
        App.Run("set Slider_skybox 2");
        Assert.Equal("Sky2", RenderSettings.skybox.name);
        Assert.Equal(CameraClearFlags.Skybox, Camera.main.clearFlags);     // the chosen sky is shown
        App.Run("set Slider_skybox_pos 90");
        Assert.Equal(90f, RenderSettings.skybox.GetFloat("_Rotation"));
        App.Run("mouse Hold_sky_rot_left 0 0");
        // Only a change from 90 is checked, not how far the hold turns the sky.
        Assert.NotEqual(90f, RenderSettings.skybox.GetFloat("_Rotation"));
        App.Run("set Slider_skybox 0");
        Assert.Equal(CameraClearFlags.Skybox, App.Get<Camera>("Main Camera (1)").clearFlags);

        App.Run("set Toggle_bloom on");
        App.Run("set Toggle_eg on");
        Assert.True(App.Get<Bloom>("Main Camera (1)").enabled);
        Assert.True(Camera.main.GetComponent<EdgeDetection>().enabled);
        App.Run("set Toggle_bloom off");
        Assert.False(Camera.main.GetComponent<Bloom>().enabled);

        App.Run("set Slider_fov 35.6");
        // Text_cam_p shows the field of view rounded to a whole number, so 35.6 becomes 36.
        Assert.Equal(35.6f, App.Get<Camera>("Main Camera (1)").fieldOfView, 3);
        Assert.Equal("36", App.Get<Text>("Text_cam_p").text);
    }

    [Fact]
    public void CamerasOrbitZoomPanAndPresets_HandleSizeAndColour()
    {
        App.Start();
        App.Answering(Models.Vrm(), "click Button_start");
        App.Answering(Models.Vrm("Two"), "click Button_start_1");
        App.Run("mouse Hold_cam_rot_left 0 0");                              // both cameras orbit the pivot
        // The expected yaw is 180 + 500/60 ≈ 188.33 degrees, and the distance from the origin
        // stays 4 because the camera orbits instead of moving away.
        Assert.Equal(180 + 10 * 50 / 60f, T("Main Camera (1)").eulerAngles.y, 2);
        Assert.Equal(4f, T("Main Camera").position.magnitude, 3);
        App.Run("mouse Hold_cam_zm_up 0 0");
        Assert.True(T("Main Camera").position.magnitude > 4.05f);
        App.Run("click Button_cam_rot_reset");
        Assert.Equal(new Vector3(0, 0, 4), T("Main Camera").position);
        App.Run("mouse Hold_cam_mov_up 0 0");
        // -10 * 0.5 / 60 ≈ -0.0833 units of height.
        Assert.Equal(-10 * 0.5f / 60f, T("Main Camera (1)").position.y, 3);

        App.Run("set Slider_target 2");                                      // pivot on model 2
        App.Run("frames 1");                                                 // Camera_Work follows the pivot
        Assert.Equal(new Vector3(-1.4f, 0, 0), T("GameObject").position);
        App.Run("click Button_Cam_rot_left_1");
        // A left turn of a camera 4 units from the pivot at x = -1.4 puts it at x = 2.6, and Near
        // allows for rounding in the rotation.
        App.Near(new Vector3(-1.4f + 4, 0, 0), T("Main Camera").position);
        App.Run("click Button_cam_rot_reset_1");
        App.Near(new Vector3(-1.4f, 0, 4), T("Main Camera").position);

        App.Run("set Slider_s 0.2");
        Assert.Equal(0.2f, T("Sphere_F1_R").localScale.x, 3);
        App.Run("set Slider_s_1 0.05");
        Assert.Equal(0.05f, T("Sphere_target-1").localScale.x, 3);
        App.Run("set Toggle_hand on");
        Assert.Equal(0.2f, T("Sphere_H_L").localScale.x, 3);                 // model 1's hands keep model 1's size
        Assert.Equal(0.1f, GameObject.Find("Sphere_H_L").GetComponent<Renderer>().material.GetColor("_Color").a, 3);
        App.Run("set Toggle_hand_1 on");
        Assert.Equal(0.1f, GameObject.Find("Sphere_H_R-1").GetComponent<Renderer>().material.GetColor("_ShadeColor").a, 3);

        App.Run("key UpArrow 60");                                           // Camera_Work: the main camera only
        Assert.Equal(-0.5f, T("Main Camera").position.y, 2);
        App.Run("key E");
        Assert.Equal(new Vector3(0, 0, 4), T("Main Camera").position);
        App.Run("wheel 0.5");
        // One wheel step of 0.5 brings the camera from z = 4 to z = 3.5.
        Assert.Equal(new Vector3(0, 0, 3.5f), T("Main Camera").position);
        App.Run("mouse Sphere 100 0 2");                                     // middle drag: 100 px * 0.15 / 60 fps
        // 100 * 0.15 / 60 = 0.25 units sideways from (0, 0, 3.5).
        App.Near(new Vector3(0.25f, 0, 3.5f), T("Main Camera").position);
        App.Run("key E");
        App.Run("click Button_cam_p_save");
        App.Run("set Toggle_cam_rot_sp on");
        App.Run("frames 30");
        // Toggle_cam_rot_sp keeps the camera moving over 30 frames, so it leaves the saved (0, 0,
        // 4).
        Assert.NotEqual(new Vector3(0, 0, 4), T("Main Camera").position);
        App.Run("set Toggle_cam_rot_sp off");
        App.Run("click Button_cam_p_load");
        // The preset saved while Main Camera was at (0, 0, 4) is checked on Main Camera (1).
        Assert.Equal(new Vector3(0, 0, 4), T("Main Camera (1)").position);
    }
}
