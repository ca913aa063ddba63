using UnityEngine;
using UnityEngine.UI;
using UniVRM10;
using Xunit;

public class LoadTests
{
    [Fact]
    public void Job2_LoadsModel1FromTheDialog_ASecondLoadReplacesIt_CancelChangesNothing()
    {
        App.Start();
        App.Answering(Models.Vrm("First"), "click Button_start");
        var first = GameObject.Find("VRM");
        Assert.Equal("First", first.GetComponent<Vrm10Instance>().Vrm.Meta.Name);
        Assert.NotNull(first.GetComponent<IKController>());
        Assert.Equal("モデル1読込完了", App.Get<Text>("Mode_Text").text);
        Assert.Equal("First.vrm", App.Get<Text>("File_Text").text);
        Assert.Equal("F00_000_00_Tops_01_CLOTH (Instance)", App.Get<Dropdown>("Dropdown_body").options[1].text);
        Assert.Null(GameObject.Find("Panel1"));

        App.Answering(Models.Vrm("Second"), "click Button_start");
        Assert.True(first == null);
        Assert.Equal("Second", GameObject.Find("VRM").GetComponent<Vrm10Instance>().Vrm.Meta.Name);

        App.Answering(null, "click Button_start");
        Assert.Equal("Second", GameObject.Find("VRM").GetComponent<Vrm10Instance>().Vrm.Meta.Name);
    }
}
