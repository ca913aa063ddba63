/*
 * Saves and loads a single RGB color as JSON through file dialogs, using the sliders named
 * Slider10, Slider11 and Slider12 as the red, green and blue channels. Save_color and Load_color
 * each look the sliders up on first use and cache them. Only slider10 is tested before the lookup,
 * so all three are expected to be found together. Alpha is fixed at 1 and is never stored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class S_color : MonoBehaviour
{
  Save_color data;

  GameObject slider10;
  GameObject slider11;
  GameObject slider12;
  Slider _slider10;
  Slider _slider11;
  Slider _slider12;
  Color _color;

  void Start()
  {
    

  }

  // Update is called once per frame
  void Update()
  {

  }
  public void Save_color()
  {
    if (slider10 == null)
    {
      slider10 = GameObject.Find("Slider10");
      slider11 = GameObject.Find("Slider11");
      slider12 = GameObject.Find("Slider12");

      _slider10 = slider10.GetComponent<Slider>();
      _slider11 = slider11.GetComponent<Slider>();
      _slider12 = slider12.GetComponent<Slider>();
    }
    // ダイアログを表示する
    _color = new Color(_slider10.value, _slider11.value, _slider12.value, 1.0f);
    // ToHtmlStringRGB gives six hex digits with no alpha. For example, sliders at 1, 0, 0 give
    // "FF0000", which is stored as "#FF0000".
    string s = ColorUtility.ToHtmlStringRGB(_color);
    data = new Save_color();
    data.RGB = "#" + s;
  string data2 = "";

    data2 = FileDialogForWindows.SaveDialog(
          "影色のコードをSave",           // タイトル
          Application.dataPath + "/影色.json"     // 初期パス
      );

      // キャンセルされた場合は処理しない
      if (string.IsNullOrEmpty(data2)) { return; }

    // The JSON text is written as one line to the chosen path, replacing any file already there.
    var json = JsonUtility.ToJson(data);
    StreamWriter streamWriter = new StreamWriter(data2);
    streamWriter.WriteLine(json);
    streamWriter.Flush();
    streamWriter.Close();
    streamWriter.Dispose();
  }
  public void Load_color()
  {
    if (slider10 == null)
    {
      slider10 = GameObject.Find("Slider10");
      slider11 = GameObject.Find("Slider11");
      slider12 = GameObject.Find("Slider12");

      _slider10 = slider10.GetComponent<Slider>();
      _slider11 = slider11.GetComponent<Slider>();
      _slider12 = slider12.GetComponent<Slider>();
    }

    string data = "";

    data = FileDialogForWindows.FileDialog("影色のコードをLoad",      // タイトル
                  new[] { "json" });  // 拡張子（複数指定できます）

    // キャンセルされた場合は処理しない
    if (string.IsNullOrEmpty(data)) { return; }

    FileInfo fi = new FileInfo(data);
    FileStream streamReader = fi.OpenRead();

    StreamReader reader = new StreamReader(streamReader);
    string data1 = reader.ReadToEnd();
    reader.Close();
    Save_color data2 = JsonUtility.FromJson<Save_color>(data1);

    // TryParseHtmlString needs the leading "#" that saving adds: "#FF0000" sets the sliders to 1,
    // 0, 0, and any unparsable value puts all three at 0.5.
    if (ColorUtility.TryParseHtmlString(data2.RGB, out _color))
    {
      _slider10.value = _color.r;
      _slider11.value = _color.g;
      _slider12.value = _color.b;
    }
    else
    {
      _slider10.value = 0.5f;
      _slider11.value = 0.5f;
      _slider12.value = 0.5f;
    }
  }
}
