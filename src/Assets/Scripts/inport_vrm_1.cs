/*
 * Loads a VRM model picked in a file dialog into the scene slot named "VRM-0" and arranges the
 * scene around it. onFileOpen first removes any earlier "VRM-0" and "VRMA-0" objects. LoadVrm1
 * then loads the file through UniVRM, renames the loaded "VRM1" root and stores the root and its
 * face, body and hair children in fields. onFileOpen reads those fields to turn on off-screen
 * skinning, list the body's materials in a dropdown, reset ten helper spheres around the model and
 * move the model into place. Start must have run first, because every UI and sphere reference
 * comes from its lookups.
 */
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

using UniGLTF;
namespace UniVRM10
{
public class inport_vrm_1 : MonoBehaviour
{
    private GameObject targetObj;
    private Text text_;
    private Text file_text_;
    private Text text1_;
    private GameObject Text1_;
    private GameObject mode_Text;
    private GameObject file_Text;

    private CanvasGroup canvasGroup;

    private GameObject _face;
    private GameObject _body;
    private GameObject _hair001;
    private GameObject j_Bip_C_Hips;
    private SkinnedMeshRenderer _face_skinrenderer;
    private SkinnedMeshRenderer _body_skinrenderer;
    private SkinnedMeshRenderer _hair001_skinrenderer;
    private GameObject sphere_H_L;
    private GameObject sphere_H_R;
    private GameObject sphere_F_L;
    private GameObject sphere_F_R;
    private GameObject sphere_H1_L;
    private GameObject sphere_H1_R;
    private GameObject sphere_F1_L;
    private GameObject sphere_F1_R;
    private GameObject sphere_target;
    private GameObject sphere_lookat;
    private GameObject slider_x;
    private GameObject slider_z;
    private Slider _slider_x;
    private Slider _slider_z;
    private GameObject _Dropdown;
    private Dropdown _dropdown;
    private Renderer _body_renderer1;
    private Material[] materials_body1;
    int ma_body1;
    private GameObject slider_lookat;
    private Slider _slider_lookat;

    private GameObject toggle_vrm_1;
    private Toggle _toggle_vrm_1;

    private GameObject _face_baked;
    private GameObject _body_baked;
    private GameObject _hair001_baked;
    private GameObject Text_lis_1;
    private Text text1_lis_1;

    /// <summary>
    /// This panel is assigned in the Inspector and is hidden after each load.
    /// </summary>
    [SerializeField] private GameObject Panel5;

    private string path;

    /// <summary>
    /// Each load replaces this, so it always holds the most recently loaded instance.
    /// </summary>
    public Vrm10Instance vrm10Instance1;
    public Vrm10AnimationInstance vrmAnimation1;


        // Start is called before the first frame update
    void Start()
    {

        // GameObject.Find sees only active objects, so every label, sphere, slider and toggle must
        // be active when Start runs. The cached references still work for SetActive(true) later,
        // even if the objects have been hidden since.
        mode_Text = GameObject.Find("Mode_Text");
        text_ = mode_Text.GetComponent<Text>();
        file_Text = GameObject.Find("File_Text_1");
        file_text_ = file_Text.GetComponent<Text>();
        Text1_ = GameObject.Find("Text (1)");
        text1_ = Text1_.GetComponent<Text>();
        
        sphere_H_L = GameObject.Find("Sphere_H_L-1");
        sphere_H_R = GameObject.Find("Sphere_H_R-1");
        sphere_F_L = GameObject.Find("Sphere_F_L-1");
        sphere_F_R = GameObject.Find("Sphere_F_R-1");
        sphere_H1_L = GameObject.Find("Sphere_H1_L-1");
        sphere_H1_R = GameObject.Find("Sphere_H1_R-1");
        sphere_F1_L = GameObject.Find("Sphere_F1_L-1");
        sphere_F1_R = GameObject.Find("Sphere_F1_R-1");
        sphere_target = GameObject.Find("Sphere_target-1");
        sphere_lookat = GameObject.Find("Sphere_lookat-1");

        slider_x = GameObject.Find("Slider_Root_x");
        slider_z = GameObject.Find("Slider_Root_z");
        _slider_x = slider_x.GetComponent<Slider>();
        _slider_z = slider_z.GetComponent<Slider>();
        _Dropdown = GameObject.Find("Dropdown_body1");
        _dropdown = _Dropdown.GetComponent<Dropdown>();

        slider_lookat = GameObject.Find("Slider_lookat");
        _slider_lookat = slider_lookat.GetComponent<Slider>();

        toggle_vrm_1 = GameObject.Find("Toggle_vrm_1");
        _toggle_vrm_1 = toggle_vrm_1.GetComponent<Toggle>();



    }

    // Update is called once per frame
    void Update()
    {

    }

    public void onFileOpen()//オープン
    {

        // A null or empty result means no file was chosen, and the scene is left unchanged.
        path = FileDialogForWindows.FileDialog("VRMを開く", new string[] { "vrm" });

        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        // 既存のVRMを除去する
        GameObject destroy1 = GameObject.Find("VRM-0");
        if (destroy1)
        {
            // Destroy takes effect at the end of the current frame, so the old object still exists
            // while this method runs. It keeps the name "VRM-0" and so cannot be mistaken for the
            // new "VRM1" root.
            Destroy(destroy1);
        }

        // 既存のVRMAを除去する
        GameObject destroy2 = GameObject.Find("VRMA-0");
        if (destroy2 != null)
        {
            Destroy(destroy2);
        }


        text_.text = "読込中・・";

        // Only the file name is shown, so models/a.vrm is displayed as a.vrm.
        file_text_.text = Path.GetFileName(path);
// LoadVrm1 assigns _face, _body, _hair001 and targetObj after its load call returns, and the code
// below reads those fields.
LoadVrm1(path);




        // All three children are needed for the full setup. If any one is missing, the
        // skinned-mesh settings are left untouched and Mode_Text reports the model as limited.
        if (_face && _body && _hair001)
        {
            _face_skinrenderer = _face.GetComponent<SkinnedMeshRenderer>();
            _face_skinrenderer.updateWhenOffscreen = true;
            _body_skinrenderer = _body.GetComponent<SkinnedMeshRenderer>();
            _body_skinrenderer.updateWhenOffscreen = true;
            _hair001_skinrenderer = _hair001.GetComponent<SkinnedMeshRenderer>();
            _hair001_skinrenderer.updateWhenOffscreen = true;
            text_.text = "モデル2読込完了";
        }
        else
        {
            text_.text = "モデル2機能制限";
        }

                // The options are rebuilt on each load so the list matches the new body. Without a
                // body, the dropdown stays empty.
                _dropdown.ClearOptions();
 
                if (_body)
                {       
                _body_renderer1 = _body.GetComponent<Renderer>();
                materials_body1 = _body.GetComponent<Renderer>().materials;
                ma_body1 = materials_body1.Length;
                // There is one option per material slot, in renderer order, so a dropdown index
                // equals a material index. A body with 3 materials gives options 0 to 2.
                for (int i = 0; i < ma_body1; i++)
                {
                    _dropdown.options.Add(new Dropdown.OptionData { text = _body_renderer1.materials[i].name});
                }                
                }

 
                sphere_H_L.SetActive(true); 
                sphere_H_R.SetActive(true); 
                sphere_F_L.SetActive(true); 
                sphere_F_R.SetActive(true); 
                sphere_H1_L.SetActive(true); 
                sphere_H1_R.SetActive(true); 
                sphere_F1_L.SetActive(true); 
                sphere_F1_R.SetActive(true); 
                // The pairs mirror around x = -1.405: (-0.75 + -2.055) / 2 is about -1.4025 and
                // (-1.305 + -1.505) / 2 is -1.405. That is the same x as the target and look-at
                // spheres and close to the model's x of -1.4 set below.
                sphere_H_R.transform.position = new Vector3(-0.75f, 0.3f, 0);
                sphere_H_L.transform.position = new Vector3(-2.055f, 0.3f, 0);
                sphere_F_R.transform.position = new Vector3(-1.305f, -1.15f, 0);
                sphere_F_L.transform.position = new Vector3(-1.505f, -1.15f, 0);
                sphere_H1_R.transform.position = new Vector3(-1.105f, 0.3f, 0);
                sphere_H1_L.transform.position = new Vector3(-1.705f, 0.3f, 0);
                sphere_F1_R.transform.position = new Vector3(-1.305f, -0.5f, 0);
                sphere_F1_L.transform.position = new Vector3(-1.505f, -0.5f, 0);
                sphere_target.transform.position = new Vector3(-1.405f, 0.8f, 0.2f);
                sphere_lookat.transform.position = new Vector3(-1.405f, 1.0f, 0.2f);
                // Rotation and scale are reset as well, so spheres moved or resized for an earlier
                // model start from the same pose.
                sphere_H_R.transform.localEulerAngles = new Vector3(0, 0, 0);
                sphere_H_L.transform.localEulerAngles = new Vector3(0, 0, 0);
                sphere_F_R.transform.localEulerAngles = new Vector3(0, 0, 0);
                sphere_F_L.transform.localEulerAngles = new Vector3(0, 0, 0);
                sphere_H1_R.transform.localEulerAngles = new Vector3(0, 0, 0);
                sphere_H1_L.transform.localEulerAngles = new Vector3(0, 0, 0);
                sphere_F1_R.transform.localEulerAngles = new Vector3(0, 0, 0);
                sphere_F1_L.transform.localEulerAngles = new Vector3(0, 0, 0);
                sphere_target.transform.localEulerAngles = new Vector3(0, 0, 0);
                sphere_lookat.transform.localEulerAngles = new Vector3(0, 0, 0);
                Vector3 scale = new Vector3(0.1f, 0.1f, 0.1f);
                sphere_H_R.transform.localScale = scale;
                sphere_H_L.transform.localScale = scale;
                sphere_F_R.transform.localScale = scale;
                sphere_F_L.transform.localScale = scale;
                sphere_H1_R.transform.localScale = scale;
                sphere_H1_L.transform.localScale = scale;
                sphere_F1_R.transform.localScale = scale;
                sphere_F1_L.transform.localScale = scale;
                sphere_target.transform.localScale = scale;
                sphere_lookat.transform.localScale = scale;
                _toggle_vrm_1.isOn = true;

 
        // The caption must be refreshed after options are edited in code, or it can still show
        // text from the earlier list.
        _dropdown.RefreshShownValue();
        Panel5.SetActive(false);

        // targetObj is the renamed model root set by LoadVrm1.
        targetObj.transform.position = new Vector3(-1.4f, 0, 0);

        // Collecting after the old model's removal frees its meshes, textures and materials once
        // nothing refers to them. UnloadUnusedAssets runs asynchronously.
        System.GC.Collect();
        Resources.UnloadUnusedAssets();

    }

    private async void LoadVrm1(string path)
    {
        // canLoadVrm0X lets VRM 0.x files load too. Meshes stay hidden while the instance is built
        // and are shown just below.
        var instance = await Vrm10.LoadPathAsync(path,
            canLoadVrm0X: true,
            showMeshes: false,
            controlRigGenerationOption: ControlRigGenerationOption.Generate,
            awaitCaller: new ImmediateCaller()
            );
        vrm10Instance1 = instance;

        var runtimeGltfInstance = vrm10Instance1.GetComponent<RuntimeGltfInstance>();
        runtimeGltfInstance.ShowMeshes();
        runtimeGltfInstance.EnableUpdateWhenOffscreen();

        // The loader names the new root "VRM1", and the children are then found by path under that
        // name.
        targetObj = GameObject.Find("VRM1");

        _face = GameObject.Find("VRM1/Face");
        _body = GameObject.Find("VRM1/Body");
        _hair001 = GameObject.Find("VRM1/Hair");

        // Renaming frees the name "VRM1" for the next load and lets both onFileOpen and look_at_
        // find this model as "VRM-0".
        targetObj.name = "VRM-0";

// IKController_1 is added on each load to the new root only, because the old root was destroyed
// together with its components.
targetObj.AddComponent<IKController_1>();


    }

    private void OnDisable()
    {

    }
}
}
