/*
 * Exports the main texture of one material on the body mesh of the "VRM" model as a PNG file.
 * Start caches the dropdown whose value is used as the material index. Body_tex_save finds the
 * body lazily, asks for a save path and starts a coroutine that does the copy at the end of the
 * frame. The path is kept in file_path_s so the coroutine can read it later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;

public class Tex_save : MonoBehaviour
{
  GameObject _body;
  Renderer _body_renderer;
  Material[] materials_body;
  GameObject _Dropdown;
  Dropdown _dropdown;
  int ma_body;
  string file_path_s;

  void Start()
  {


    _Dropdown = GameObject.Find("Dropdown_body");
    _dropdown = _Dropdown.GetComponent<Dropdown>();

  }

  // Update is called once per frame
  void Update()
  {

  }
  public void Body_tex_save()
  {
    if (_body == null)
    {
      _body = GameObject.Find("VRM/Body");
      if (_body == null) { return; }

      _body_renderer = _body.GetComponent<Renderer>();
      materials_body = _body.GetComponent<Renderer>().materials;
    }

    if (_body != null)
    {
      string name_Body = _body_renderer.materials[_dropdown.value].name;

      
      file_path_s = "";
      file_path_s = FileDialogForWindows.SaveDialog(
            "テクスチャをPNG形式で保存",           // タイトル
            Application.dataPath + "/export.png"     // 初期パス
        );

      // キャンセルされた場合は処理しない
      if (string.IsNullOrEmpty(file_path_s)) { return; }

      // StartCoroutine runs Body_tex only up to its first yield, so the collection and unload
      // below run before the PNG is written.
      StartCoroutine(Body_tex());
      System.GC.Collect();
      Resources.UnloadUnusedAssets();
    }
  }

  IEnumerator Body_tex()
  {
    yield return new WaitForEndOfFrame();

    Texture texture = _body_renderer.materials[_dropdown.value].GetTexture("_MainTex");

    var texture2D = new Texture2D(texture.width, texture.height, TextureFormat.RGBA32, false);
    var backup    = RenderTexture.active;
    // Blitting into a RenderTexture and reading that back lets the copy work even when the source
    // texture is not CPU-readable, because ReadPixels reads from whichever RenderTexture is
    // active.
    var rt        = new RenderTexture(texture.width, texture.height, 32);
    Graphics.Blit(texture, rt);
    RenderTexture.active = rt;
    texture2D.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
    texture2D.Apply();
    var texture_s = texture2D.EncodeToPNG();
    // The previous target is restored so that later rendering is not left drawing into the
    // temporary one.
    RenderTexture.active = backup;
    Destroy(rt);
    Destroy(texture2D);
    File.WriteAllBytes(file_path_s, texture_s);
  }
}
