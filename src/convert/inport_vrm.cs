/*
 * Loads a VRM model at runtime and prepares the scene around it. A model path can come from the
 * command-line argument at startup or from a file dialog through onFileOpen. Either way LoadVrm
 * awaits the import, then renames the loaded root from "VRM1" to "VRM" so other scripts can find
 * it by that name, and attaches an IKController. After that, On_load configures the renderers, the
 * look-at target and the material dropdown. On_load finishes by starting a coroutine that hides
 * three panels and three planes, which Awake had made visible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UniVRM10;
using UniGLTF;

public class inport_vrm : MonoBehaviour
{

    /// <summary>
    /// This field holds the root of the most recently loaded model. It is set in LoadVrm and then
    /// read by On_load.
    /// </summary>
    GameObject targetObj;
    GameObject mode_Text;
    Text text_;
    GameObject file_Text;
    Text file_text_;
    GameObject Text1_;
    Text text1_;
    CanvasGroup canvasGroup;

    GameObject _face;
    GameObject _body;
    GameObject _hair001;
    GameObject j_Bip_C_Hips;

    SkinnedMeshRenderer _face_skinrenderer;
    SkinnedMeshRenderer _body_skinrenderer;
    SkinnedMeshRenderer _hair001_skinrenderer;

    GameObject sphere_H_L;
    GameObject sphere_H_R;
    GameObject sphere_F_L;
    GameObject sphere_F_R;
    GameObject sphere_H1_L;
    GameObject sphere_H1_R;
    GameObject sphere_F1_L;
    GameObject sphere_F1_R;

    GameObject slider_x;
    GameObject slider_z;
    /// <summary>
    /// These fields are public but are overwritten in Start from the "Slider_Root_x" and
    /// "Slider_Root_z" objects.
    /// </summary>
    public Slider _slider_x;
    public Slider _slider_z;

    GameObject _Dropdown0;
    Dropdown _dropdown0;

    Renderer _body_renderer;

    Material[] materials_body;
    int ma_body;

    GameObject slider_lookat;
    Slider _slider_lookat;

    Animator animator;

    GameObject toggle_vrm;
    Toggle _toggle_vrm;

    GameObject _face_baked;
    GameObject _body_baked;
    GameObject _hair001_baked;

    GameObject Text_lis;
    Text text1_lis;

    GameObject toggle_rgb24;
    Toggle _toggle_rgb24;

    GameObject slider_pla;
    Slider _slider_pla;

    public bool poze = true;//コンバーター判定

    string path;//ファイルパス

    public Vrm10Instance vrm10Instance;
    public Vrm10AnimationInstance vrmAnimation;//vrmAnimation

    [SerializeField] GameObject Panel1;
    [SerializeField] GameObject Panel2;
    [SerializeField] GameObject Panel3;

    [SerializeField] GameObject plane1;
    [SerializeField] GameObject plane2;
    [SerializeField] GameObject plane3;

    void Awake()
    {
        // Activating these in Awake means any objects under them are active when Start methods
        // run, which GameObject.Find requires. They stay visible until vrm_wait hides them after a
        // model loads, so with no startup argument they remain shown.
        Panel1.SetActive(true);
        Panel2.SetActive(true);
        Panel3.SetActive(true);

        plane1.SetActive(true);
        plane2.SetActive(true);
        plane3.SetActive(true);
    }
    private void Start()
    {
        //-----初期化-----
        mode_Text = GameObject.Find("Mode_Text");
        text_ = mode_Text.GetComponent<Text>();
        file_Text = GameObject.Find("File_Text");
        file_text_ = file_Text.GetComponent<Text>();
        canvasGroup = GetComponent<CanvasGroup>();
        Text1_ = GameObject.Find("Text (1)");
        text1_ = Text1_.GetComponent<Text>();

        sphere_H_L = GameObject.Find("Sphere_H_L");
        sphere_H_R = GameObject.Find("Sphere_H_R");
        sphere_F_L = GameObject.Find("Sphere_F_L");
        sphere_F_R = GameObject.Find("Sphere_F_R");
        sphere_H1_L = GameObject.Find("Sphere_H1_L");
        sphere_H1_R = GameObject.Find("Sphere_H1_R");
        sphere_F1_L = GameObject.Find("Sphere_F1_L");
        sphere_F1_R = GameObject.Find("Sphere_F1_R");

        slider_x = GameObject.Find("Slider_Root_x");
        slider_z = GameObject.Find("Slider_Root_z");
        _slider_x = slider_x.GetComponent<Slider>();
        _slider_z = slider_z.GetComponent<Slider>();

        _Dropdown0 = GameObject.Find("Dropdown_body");
        _dropdown0 = _Dropdown0.GetComponent<Dropdown>();

        slider_lookat = GameObject.Find("Slider_lookat");
        _slider_lookat = slider_lookat.GetComponent<Slider>();

        toggle_rgb24 = GameObject.Find("Toggle_rgb");
        _toggle_rgb24 = toggle_rgb24.GetComponent<Toggle>();

        slider_pla = GameObject.Find("Slider_pla_sel");
        _slider_pla = slider_pla.GetComponent<Slider>();

        //---起動時に渡されたファイルのパスを取得---
        // コマンドライン引数を取得
        string[] args = System.Environment.GetCommandLineArgs();
        // args[0] is the executable path, so a second argument is taken as the model file. The
        // value "-projectpath" is skipped, although path is still stored.
        if (args.Length > 1)
        {
            path = args[1];
            if (args[1] != "-projectpath")
            {
                text_.text = "読込中・・";

                LoadVrm(path);
            }
        }
    }

    void Update()
    {
    }

    private async void LoadVrm(string path)
    {
        // The imported meshes are made visible explicitly through ShowMeshes right after the load.
        Vrm10Instance runtime_vrm = await Vrm10.LoadPathAsync(path, true, ControlRigGenerationOption.Generate, false, new ImmediateCaller());

        vrm10Instance = runtime_vrm;

        var runtimeGltfInstance = vrm10Instance.GetComponent<RuntimeGltfInstance>();
        runtimeGltfInstance.ShowMeshes();
        runtimeGltfInstance.EnableUpdateWhenOffscreen();


        targetObj = GameObject.Find("VRM1");

        // These child paths include "VRM1", so they must be looked up before the root is renamed
        // on the next lines. Otherwise all three lookups would return null.
        _face = GameObject.Find("VRM1/Face");
        _body = GameObject.Find("VRM1/Body");
        _hair001 = GameObject.Find("VRM1/Hair");

        // The root is renamed so that the reset script and onFileOpen find the model as "VRM".
        targetObj.name = "VRM";

        targetObj.AddComponent<IKController>();

        On_load();

    }

    public void onFileOpen()
    {
        path = FileDialogForWindows.FileDialog("VRMを開く", new string[] { "vrm" });
        // A cancelled or empty selection returns here, leaving the current model and any "VRMA"
        // object in place.
        if (string.IsNullOrEmpty(path))
        {
            return;
        }
        // The previous model and any "VRMA" object are destroyed before the new load starts.
        // Otherwise the scene would contain two roots competing for the name "VRM".
        var oldVrm = GameObject.Find("VRM");
        if (oldVrm != null)
        {
            Destroy(oldVrm);
        }
        var oldVrma = GameObject.Find("VRMA");
        if (oldVrma != null)
        {
            Destroy(oldVrma);
        }
        text_.text = "読込中・・";
        file_text_.text = System.IO.Path.GetFileName(path);
        LoadVrm(path);
    }


    public void On_load()
    {
        _toggle_rgb24.isOn = false;
        // poze is true only when all three parts named Face, Body and Hair were found under the
        // root. Otherwise a limited-features status is shown.
        if (_face && _body && _hair001)
        {
            _face_skinrenderer = _face.GetComponent<SkinnedMeshRenderer>();
            _face_skinrenderer.updateWhenOffscreen = true;

            _body_skinrenderer = _body.GetComponent<SkinnedMeshRenderer>();
            _body_skinrenderer.updateWhenOffscreen = true;

            _hair001_skinrenderer = _hair001.GetComponent<SkinnedMeshRenderer>();
            _hair001_skinrenderer.updateWhenOffscreen = true;

            poze = true;
            text_.text = "モデル1読込完了";
        }
        else
        {
            poze = false;
            text_.text = "モデル1機能制限";
        }
        _slider_lookat.value = 0;
        vrm10Instance = targetObj.GetComponent<Vrm10Instance>();
        if (vrm10Instance != null)
        {
            // The Vrm10Instance's look-at target is set to the main camera.
            vrm10Instance.LookAtTarget = Camera.main.transform;
        }

        sphere_H_L.SetActive(true);
        sphere_H_R.SetActive(true);
        sphere_F_L.SetActive(true);
        sphere_F_R.SetActive(true);
        sphere_H1_L.SetActive(true);
        sphere_H1_R.SetActive(true);
        sphere_F1_L.SetActive(true);
        sphere_F1_R.SetActive(true);
        _dropdown0.ClearOptions();//選択肢をクリア
        // The dropdown gets one entry per Body material, in material order, so option index i
        // names materials[i]. For example, a Body with three materials yields three options. When
        // Body is missing the dropdown is left empty.
        if (_body != null)
        {
            _body_skinrenderer = _body.GetComponent<SkinnedMeshRenderer>();
            materials_body = _body.GetComponent<Renderer>().materials;
            ma_body = materials_body.Length;
            for (int i = 0; i < ma_body; i++)
            {
                _dropdown0.options.Add(
                    new Dropdown.OptionData() { text = _body_skinrenderer.materials[i].name }
                    );
            }
        }
        _dropdown0.RefreshShownValue();//表示を更新

        targetObj.transform.position = new Vector3(0, 0, 0);

        // The panels and planes are hidden one frame end later, not immediately.
        StartCoroutine(vrm_wait());

        // Memory is reclaimed after a load, which also frees assets left behind by a model
        // destroyed in onFileOpen.
        GC.Collect();//GC
        Resources.UnloadUnusedAssets();//GC 
    }
    private IEnumerator vrm_wait()
    {
        // The coroutine waits until the end of the current frame before hiding the six objects
        // that Awake had activated.
        yield return new WaitForEndOfFrame();
        Panel1.SetActive(false);
        Panel2.SetActive(false);
        Panel3.SetActive(false);

    
        plane1.SetActive(false);
        plane2.SetActive(false);
        plane3.SetActive(false);
    }

    void OnDisable()
    {

    }

}
