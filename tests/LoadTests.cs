/*
 * Loads generated VRM models through the real file dialog with App.Answering, then checks the
 * scene objects and the UI texts the app sets. LoadTests covers model 1, including replacing it
 * and cancelling. ModelTests covers models 2 and 3, show and hide toggles, hiding the UI, and the
 * menu, panel and licence screens. Each test begins with App.Start, so it works on a freshly built
 * scene.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniVRM10;
using Xunit;

public class LoadTests
{
    [Fact]
    public void LoadsModel1FromTheDialog_ASecondLoadReplacesIt_CancelChangesNothing()
    {
        App.Start();
        App.Answering(Models.Vrm("First"), "click Button_start");
        var first = GameObject.Find("VRM");
        Assert.Equal("First", first.GetComponent<Vrm10Instance>().Vrm.Meta.Name);
        Assert.NotNull(first.GetComponent<IKController>());
        Assert.Equal("モデル1読込完了", App.Get<Text>("Mode_Text").text);
        Assert.Equal("First.vrm", App.Get<Text>("File_Text").text);
        // Option 1 holds a material instance's name; option 0 is not checked.
        Assert.Equal("F00_000_00_Tops_01_CLOTH (Instance)", App.Get<Dropdown>("Dropdown_body").options[1].text);
        Assert.Null(GameObject.Find("Panel1"));

        App.Answering(Models.Vrm("Second"), "click Button_start");
        // Unity's == is true for a destroyed object, so this shows the first model was destroyed;
        // Assert.Null would fail on the live C# reference.
        Assert.True(first == null);
        Assert.Equal("Second", GameObject.Find("VRM").GetComponent<Vrm10Instance>().Vrm.Meta.Name);

        // A null path makes the timer press Cancel, and the loaded model must stay as it was.
        App.Answering(null, "click Button_start");
        Assert.Equal("Second", GameObject.Find("VRM").GetComponent<Vrm10Instance>().Vrm.Meta.Name);
    }
}

public class ModelTests
{
    [Fact]
    public void LoadsModel2AtItsPlace()
    {
        App.Start();
        App.Answering(Models.Vrm("Second Model"), "click Button_start_1");
        var vrm0 = GameObject.Find("VRM-0");
        // Model 2 is placed at x = -1.4, beside model 1 at the origin.
        Assert.Equal(new Vector3(-1.4f, 0, 0), vrm0.transform.position);
        Assert.NotNull(vrm0.GetComponent<IKController_1>());
        Assert.True(App.Get<Toggle>("Toggle_vrm_1").isOn);
        Assert.Equal("モデル2読込完了", App.Get<Text>("Mode_Text").text);
        Assert.Equal(3, App.Get<Dropdown>("Dropdown_body1").options.Count);
    }

    [Fact]
    public void LoadsModel3AndTheSkyDome_ShowsAndHidesIt()
    {
        App.Start();
        App.Answering(Models.Vrm("Third"), "click Button_vrm3_open");
        // Model 3 sits one unit below the origin. The sky-dome button loads into the same VRM-2
        // slot at that same position.
        Assert.Equal(new Vector3(0, -1, 0), GameObject.Find("VRM-2").transform.position);
        Assert.Equal("モデル3読込完了", App.Get<Text>("Mode_Text").text);
        App.Run("click Toggle_vrm_2");
        Assert.Null(GameObject.Find("VRM-2"));
        App.Run("click Toggle_vrm_2");
        App.Run("click Button_tenkyu");
        var dome = GameObject.Find("VRM-2");
        Assert.Equal("tenkyu", dome.GetComponent<Vrm10Instance>().Vrm.Meta.Name);
        Assert.Equal(new Vector3(0, -1, 0), dome.transform.position);
    }

    [Fact]
    public void TogglesShowAndHideModelsAndHandles_F10HidesTheUi()
    {
        App.Start();
        // Before any model is loaded, both clicks must run without the app logging an error, which
        // App.Run asserts.
        App.Run("click Toggle_vrm");                             // before any model: nothing to hide
        App.Run("click Toggle_vrm");
        App.Answering(Models.Vrm(), "click Button_start");
        App.Answering(Models.Vrm("Two"), "click Button_start_1");
        App.Run("click Toggle_vrm");
        Assert.Null(GameObject.Find("VRM"));
        // Hiding model 1 also shrinks its handle sphere to scale 0, and showing it again brings it
        // back to 0.1.
        Assert.Equal(0f, GameObject.Find("Sphere_H_L").transform.localScale.x);
        App.Run("click Toggle_vrm");
        Assert.NotNull(GameObject.Find("VRM"));
        Assert.Equal(0.1f, GameObject.Find("Sphere_H_L").transform.localScale.x, 3);
        App.Run("click Toggle_vrm_1");
        Assert.Null(GameObject.Find("VRM-0"));
        Assert.Null(GameObject.Find("Button_p2_load"));
        App.Run("key F10");
        Assert.Null(GameObject.Find("Canvas"));
        App.Run("key F10");
        Assert.NotNull(GameObject.Find("Canvas"));
        // After a right-button drag on Sphere ends with Mouse0 still held, the Canvas is inactive;
        // releasing Mouse0 afterwards leaves the input state clean.
        App.Run("hold Mouse0");                                  // the right button released while the left is held
        App.Run("mouse Sphere 0 0 1");
        Assert.Null(GameObject.Find("Canvas"));
        App.Run("release Mouse0");
    }

    [Fact]
    public void MenusOpenAndClosePanels_LicencesShowBothModels_PanelsDrag()
    {
        App.Start();
        App.Answering(Models.Vrm("Licensed One"), "click Button_start");
        // The VRM 0.x meta uses that format's own field names, spelling included.
        App.Answering(Models.Vrm("Licensed Two", vrm0Meta: new JObject                   // a VRM 0.x model
        {
            ["title"] = "Licensed Two", ["author"] = "Carol", ["allowedUserName"] = "Everyone", ["violentUssageName"] = "Allow", ["sexualUssageName"] = "Allow",
            ["commercialUssageName"] = "Allow", ["licenseName"] = "CC_BY_ND", ["otherPermissionUrl"] = "https://example.org/permission",
        }), "click Button_start_1");
        App.Run("click Button_Menu1");
        Assert.NotNull(GameObject.Find("Panel1"));
        App.Run("mouse Panel1 30 -20");
        // The UI drag path moves Panel1 by exactly 30, -20 from where it started, over its ten
        // steps.
        Assert.Equal(new Vector3(30, -20, 0), GameObject.Find("Panel1").transform.position);
        App.Run("click Button_Menu2");
        Assert.Null(GameObject.Find("Panel1"));
        App.Run("click Button_Pos_reset");
        // App.Lookup finds Panel1 while it is hidden; the reset button still sets its local
        // position to x = -311.
        Assert.Equal(new Vector3(-311, 0, 0), App.Lookup("Panel1").transform.localPosition);
        App.Run("click Button_Menu9");
        var lic1 = App.Get<Text>("Panel_lisence/Text_lisen1").text;
        Assert.Contains("【タイトル】 Licensed One", lic1);
        Assert.Contains("【人格を与える許諾範囲】  全ユーザー", lic1);
        Assert.Contains("【作者】  Alice", lic1);
        Assert.Contains("【タイトル】 Licensed Two", App.Get<Text>("Panel_lisence/Text_lisen2").text);
        // The whole joined block is compared, so both the order of the lines and the separators
        // are checked.
        Assert.Contains("【人格を与える許諾範囲】  全ユーザー\n【暴力表現】  許可\n【性的表現】  許可\n【商用利用】  個人の商用利用　許可\n【クレジット表記】  必要"
                        + "\n【モデルの再配布】  許可\n【モデルの改変】  不許可\n【ライセンス文書】  https://example.org/permission", App.Get<Text>("Panel_lisence/Text_lisen2").text);
        App.Run("click Button_Menu10");
        Assert.Null(GameObject.Find("Panel5"));
    }
}
