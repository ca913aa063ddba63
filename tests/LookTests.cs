/*
 * Checks the look settings on loaded models: manga materials, MToon outline and shading sliders,
 * light shadows, saving and loading textures, and PNG capture. The generated models' textures are
 * told apart by the red value of pixel (0, 0), such as 70/255, 80/255 and 100/255. Models.Vrm
 * options (prefix, hair, edit) choose which material layout a model gets.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class LookTests
{
    /// <summary>
    /// GameObject.Find needs the object active, so this only reads renderers of visible objects.
    /// </summary>
    static Material[] Materials(string name) => GameObject.Find(name).GetComponent<Renderer>().materials;
    /// <summary>
    /// Throws if the texture isn't a Texture2D.
    /// </summary>
    static float Red(Texture t) => ((Texture2D)t).GetPixel(0, 0).r;

    [Fact]
    public void MangaGivesEachSlotItsOwnTexture_ToneSizeAndSaturation()
    {
        App.Start();
        App.Answering(Models.Vrm("N Model", prefix: "N00"), "click Button_start");
        App.Answering(Models.Vrm("F Model", hair: "Hair001"), "click Button_start_1");   // a VRoid 0.x hair name
        App.Run("set Slider_toon 0.3");
        App.Run("click Button_Mang");
        Assert.Equal(0f, Red(Materials("VRM/Face")[0].GetTexture("_MainTex")), 3);   // an N0 face's slot 0 keeps its own image
        var face = Materials("VRM-0/Face");
        Assert.StartsWith("manga", face[7].name);
        Assert.StartsWith("manga", face[8].name);
        Assert.Equal(70 / 255f, Red(face[7].GetTexture("_MainTex")), 3);     // eyebrow keeps its own image
        Assert.Equal(80 / 255f, Red(face[8].GetTexture("_MainTex")), 3);     // eyelash its own
        // 0.3 on Slider_toon gives 0.6 here, and 0.5 later gives 1: twice the slider value in both
        // checks.
        Assert.Equal(0.6f, face[7].GetFloat("_MatrixWidth"), 4);
        Assert.True(Materials("VRM/Body").All(m => m.name.StartsWith("manga")));
        // Applying the manga materials also switches Toggle_rgb on.
        Assert.True(App.Get<Toggle>("Toggle_rgb").isOn);

        App.Run("set Slider_toon 0.5");
        Assert.Equal(1f, Materials("VRM/Hair")[0].GetFloat("_MatrixWidth"));
        App.Run("set Toggle_sen on");
        App.Run("click Button_change_materials");
        Assert.True(Materials("VRM/Body").All(m => m.name.StartsWith("manga_sen")));
        // Body slot 1 keeps the Tops texture, red 100/255, after the change to lined materials.
        Assert.Equal(100 / 255f, Red(Materials("VRM/Body")[1].GetTexture("_MainTex")), 3);
        App.Answering(Models.Vrm("N Model", prefix: "N00", hair: "Ponytail"), "click Button_start");   // no hair found; an N0 face with lines
        App.Run("click Button_Mang");
        // A model loaded again after Toggle_sen was set gets the lined manga materials straight
        // away.
        Assert.StartsWith("manga_sen", Materials("VRM/Face")[7].name);
        Assert.True(Materials("VRM/Body").All(m => m.name.StartsWith("manga_sen")));

        App.Run("set Slider_cc 1.5");
        App.Run("set Toggle_cc on");
        // The saturation is set before the toggle, and turning the toggle on must apply it.
        var cc = GameObject.Find("Main Camera (1)").GetComponent<ColorCorrectionCurves>();
        Assert.True(cc.enabled);
        Assert.Equal(1.5f, cc.saturation);
        App.Run("set Toggle_cc off");
        Assert.False(Camera.main.GetComponent<ColorCorrectionCurves>().enabled);
    }

    [Fact]
    public void OutlineToonShadeColoursAndShadows()
    {
        App.Start();
        App.Answering(Models.Vrm(), "click Button_start");
        App.Answering(Models.Vrm("Two"), "click Button_start_1");
        App.Run("click Button_OutLineColor");                                   // pressed first: at the thinnest outline only its keywords go
        Assert.DoesNotContain("MTOON_OUTLINE_WIDTH_WORLD", Materials("VRM/Body")[0].shaderKeywords);
        App.Run("set Slider1 0.02");
        App.Run("click Button_OutLineColor");                                   // outline colour: off, then back
        Assert.Equal(new Color(0, 0, 0, 0), Materials("VRM-0/Body")[0].GetColor("_OutlineColor"));
        App.Run("click Button_OutLineColor");
        Assert.Equal(new Color(0.2f, 0.1f, 0.1f, 1), Materials("VRM/Face")[0].GetColor("_OutlineColor"));
        Assert.Equal(0.02f, Materials("VRM/Body")[0].GetFloat("_OutlineWidth"));
        Assert.Equal(0.02f, Materials("VRM-0/Face")[3].GetFloat("_OutlineWidth"));
        Assert.Contains("MTOON_OUTLINE_COLOR_MIXED", Materials("VRM/Body")[0].shaderKeywords);
        App.Run("set Slider1 0.001");
        // At 0.001 the outline keywords are removed, leaving none at all.
        Assert.Empty(Materials("VRM/Body")[0].shaderKeywords);
        App.Run("set Slider2 0.2");
        Assert.Equal(0.2f, Materials("VRM/Face")[0].GetFloat("_ShadingToonyFactor"));
        App.Run("set Slider5 -0.4");
        Assert.Equal(-0.4f, Materials("VRM-0/Body")[2].GetFloat("_ShadingShiftFactor"));
        App.Run("set Slider3 0.01");
        Assert.Equal(0.01f, Materials("VRM/Hair")[0].GetFloat("_OutlineWidth"));
        App.Run("set Slider_hair -0.2");
        Assert.Equal(-0.2f, Materials("VRM-0/Hair")[1].GetFloat("_ShadingShiftFactor"));

        App.Run("set Slider10 0.2");
        // Slider10 sets only the red channel of the shade colour; green 0.81 and blue 0.86 stay,
        // as the checks with 0.3 and 0.4 below show.
        Assert.Equal(new Color(0.2f, 0.81f, 0.86f, 1), Materials("VRM/Body")[0].GetColor("_ShadeColor"));
        App.Run("set Slider_face_meido 0.5");
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Materials("VRM/Face")[2].GetColor("_ShadeColor"));   // EyeIris
        Assert.Equal(-1f, Materials("VRM-0/Face")[1].GetFloat("_ShadingShiftFactor"));                   // FaceMouth
        App.Run("set Slider_hair_h 0.4");
        Assert.Equal(0.4f, Materials("VRM/Hair")[0].GetColor("_Color").r, 3);  // white hair at value 0.4

        App.Run("set Slider_shadow 0");
        // 0 turns the light's shadows off and 2 gives hard shadows.
        Assert.Equal(LightShadows.None, App.Get<Light>("Directional Light").shadows);
        App.Run("set Slider_shadow 2");
        Assert.Equal(LightShadows.Hard, App.Get<Light>("Directional Light").shadows);

        App.Answering(Models.Vrm("Plain Hair", edit: j => j["materials"][12]["extensions"] = new JObject()), "click Button_start");   // model 1's hair is not MToon
        App.Run("set Slider3 0.03");
        // With model 1's hair not MToon, the hair sliders must still reach model 2's hair.
        Assert.Equal(0.03f, Materials("VRM-0/Hair")[0].GetFloat("_OutlineWidth"));
        App.Run("set Slider4 0.3");
        Assert.Equal(0.3f, Materials("VRM-0/Hair")[1].GetFloat("_ShadingToonyFactor"));
        App.Run("set Slider_hair 0.1");
        Assert.Equal(0.1f, Materials("VRM-0/Hair")[0].GetFloat("_ShadingShiftFactor"));

        App.Start();                                                            // model 2 alone, no hair the scripts know
        App.Answering(Models.Vrm("Ponytail", hair: "Ponytail"), "click Button_start_1");
        App.Run("click Button_OutLineColor");
        Assert.Equal(new Color(0, 0, 0, 0), Materials("VRM-0/Body")[0].GetColor("_OutlineColor"));
        App.Run("click Button_OutLineColor");
        Assert.Equal(new Color(0.2f, 0.1f, 0.1f, 1), Materials("VRM-0/Body")[0].GetColor("_OutlineColor"));
        App.Run("set Slider10 0.3");
        Assert.Equal(new Color(0.3f, 0.81f, 0.86f, 1), Materials("VRM-0/Body")[0].GetColor("_ShadeColor"));
        // Model 1 loaded after model 2 takes later shade changes as well.
        App.Answering(Models.Vrm("Ponytail", hair: "Ponytail"), "click Button_start");
        App.Run("set Slider10 0.4");
        Assert.Equal(new Color(0.4f, 0.81f, 0.86f, 1), Materials("VRM/Body")[0].GetColor("_ShadeColor"));
    }

    [Fact]
    public void SavesABodyTextureAsPng_LoadsATextureOntoModel3()
    {
        App.Start();
        App.Answering(Models.Vrm(), "click Button_start");
        // Option 1 picks the Tops material, whose texture the save writes.
        App.Run("set Dropdown_body 1");
        var png = Path.Combine(Models.Dir, "body.png");
        App.Answering(png, "click Button_Body_tex_save");
        var saved = new Texture2D(1, 1);
        // LoadImage returns true only if the saved bytes decode as an image.
        Assert.True(saved.LoadImage(File.ReadAllBytes(png)));
        Assert.Equal(4, saved.width);
        Assert.Equal(100 / 255f, Red(saved), 3);                                // the Tops texture, material 10

        App.Answering(Models.Vrm("Three"), "click Button_vrm3_open");
        App.Run("click Button_render_type");
        // The render-type button moves model 3 up from y = -1 to 0.65.
        Assert.Equal(new Vector3(0, 0.65f, 0), GameObject.Find("VRM-2").transform.position);
        App.Answering(png, "click Button_vrm3_in");
        var body = Materials("VRM-2/Body")[0];
        Assert.Equal(100 / 255f, Red(body.GetTexture("_MainTex")), 3);
        // The loaded image goes into both slots as the same texture object.
        Assert.Same(body.GetTexture("_MainTex"), body.GetTexture("_ShadeTex"));
    }

    [Fact]
    public void CapturesAPngOfTheChosenSize()
    {
        App.Start();
        App.Run("set Slider_png_size 6");
        // Step 6 of the size slider reads 512*512, and the capture is 512 pixels wide.
        Assert.Equal("512*512", App.Get<Text>("Output_Text").text);
        var rgba = Path.Combine(Models.Dir, "shot.png");
        App.Answering(rgba, "click Button_Rt");
        var shot = new System.Drawing.Bitmap(rgba);
        Assert.Equal(512, shot.Width);
        Assert.Equal(System.Drawing.Imaging.PixelFormat.Format32bppArgb, shot.PixelFormat);
        var clear = GameObject.Find("Main Camera (1)").GetComponent<Camera>().backgroundColor;
        // The corner pixel's blue equals the camera's clear colour, so the background shows there
        // and the file keeps an alpha channel.
        Assert.Equal((int)System.Math.Round(clear.b * 255), shot.GetPixel(10, 10).B);
        Assert.Equal("撮影完了", App.Get<Text>("Mode_Text").text);

        App.Run("set Slider_png_size 7");
        App.Run("set InputField_x 10");
        App.Run("set InputField_y 64");
        // An x of 10 reads back as "32".
        Assert.Equal("32", App.Get<InputField>("InputField_x").text);
        App.Get<InputField>("InputField_x").text = "-";                       // a minus sign being typed
        App.Run("frames 1");
        App.Run("set InputField_x -");
        // A lone "-", both typed and confirmed, leaves the earlier 32.
        Assert.Equal("32", App.Get<InputField>("InputField_x").text);
        App.Run("set Toggle_rgb on");
        var rgb = Path.Combine(Models.Dir, "shot_rgb.png");
        App.Answering(rgb, "key F1");
        var shot2 = new System.Drawing.Bitmap(rgb);
        Assert.Equal(32, shot2.Width);
        Assert.Equal(64, shot2.Height);
        // With Toggle_rgb on, F1 saves a 24-bit image with no alpha, at the 32 by 64 size from the
        // fields.
        Assert.Equal(System.Drawing.Imaging.PixelFormat.Format24bppRgb, shot2.PixelFormat);
        App.Run("key F2");
        // After F2 the screen width is 800.
        Assert.Equal(800, Screen.width);
    }
}
