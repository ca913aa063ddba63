/*
 * Loads a PNG or JPG from disk onto the first material of the "VRM-2" body, and sets that model's
 * shadows and placement. V3_Tex_FileOpen finds the body once, asks for a file and hands the path
 * to Tex_File through _path. Render_type is separate: it turns shadow casting off and places the
 * model.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class Vrm3_tex_open : MonoBehaviour
{
  GameObject _body;
  Renderer _body_renderer;
  Material[] materials_body;
  GameObject _body1;
  string _path;
  int ma_body;
  SkinnedMeshRenderer _body_skinrenderer;

  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {

  }
  public void V3_Tex_FileOpen()
  {
    if (_body == null)
    {
      _body = GameObject.Find("VRM-2/Body");
      if (_body == null) { return; }

      _body_renderer = _body.GetComponent<Renderer>();

      materials_body = _body.GetComponent<Renderer>().materials;
      ma_body = materials_body.Length;
    }

        // Nothing is opened when the body has no materials, since the coroutine writes to material
        // index 0.
        if (_body != null && ma_body > 0)
        {
      _path = "";
      _path = FileDialogForWindows.FileDialog(
                      "テクスチャを開く",      // タイトル
                      new[] { "*.png; *.jpg" }      // 拡張子（複数指定できます）
                  );

      // キャンセルされた場合は処理しない
      if (string.IsNullOrEmpty(_path)) { return; }
            StartCoroutine(Tex_File());
       System.GC.Collect();
      Resources.UnloadUnusedAssets();
    }
  }

 
  IEnumerator Tex_File()
  {
    byte[] bytes = File.ReadAllBytes(_path);
    Texture2D texture = new Texture2D(1, 1);
    // LoadImage resizes the 1x1 placeholder to the image's own size while decoding the PNG or JPG
    // data.
    texture.LoadImage(bytes);
    
      _body_renderer.materials[0].SetTexture("_MainTex", texture);


    // The same texture is also set as _ShadeTex, so the shaded side shows the image too.
    _body_renderer.materials[0].SetTexture("_ShadeTex", texture);

       yield return new WaitForSeconds(1.0f);

  }

    public void Render_type()
    {
        GameObject _body = GameObject.Find("VRM-2/Body");//テクスチャ用の _body を書き換えない
    if (_body == null) { return; }
        _body_skinrenderer = _body.GetComponent<SkinnedMeshRenderer>();

        _body_skinrenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

        _body1 = GameObject.Find("VRM-2");
        if (_body1 == null) { return; }

        // The world position and a -90 degree turn about Y are set outright, replacing any earlier
        // placement.
        _body1.transform.position = new Vector3(0f, 0.65f, 0f);
        _body1.transform.localEulerAngles = new Vector3(0f, -90f, 0f);
    

    }

}
