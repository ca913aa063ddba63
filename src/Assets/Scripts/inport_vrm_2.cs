/*
 * Loads a second VRM model into the slot named "VRM-2", either from a file dialog or from a fixed
 * file beside the application's data folder, and lets a toggle show or hide it. Both open methods
 * share LoadVrm2 and the same rename, placement and memory-release steps. Vrm_3_set works on the
 * model that this rename produces.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

using UniGLTF;


namespace UniVRM10
{
//モデル２の処理
public class inport_vrm_2 : MonoBehaviour
{
    private GameObject targetObj;
    private GameObject toggle_vrm_2;
    private Toggle _toggle_vrm_2;
    
    private GameObject mode_Text;
    private Text text_;
    private Text file_t;

    private string path;

    public Vrm10Instance vrm10Instance2;
    public Vrm10AnimationInstance vrmAnimation2;

    // Start is called before the first frame update
    void Start()
    {
        toggle_vrm_2 = GameObject.Find("Toggle_vrm_2");
        _toggle_vrm_2 = toggle_vrm_2.GetComponent<Toggle>();
        
        mode_Text = GameObject.Find("Mode_Text");
        text_ = mode_Text.GetComponent<Text>();

    }

    // Update is called once per frame
    void Update()
    {

    }

        public void onFileOpen_2()//オープン
    {
        path = FileDialogForWindows.FileDialog("VRMを開く", new string[] { "vrm" });

        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        // 既存のモデルがあれば除去する
        GameObject destroy = GameObject.Find("VRM-2");
        // Destroy is deferred to the end of the frame, so the old "VRM-2" is still present below.
        // It keeps its own name, so the GameObject.Find("VRM1") call below cannot return it.
        if (destroy)
        {
            Destroy(destroy);
        }

        text_.text = "読込中・・";
       LoadVrm2(path);

        // The loader names its root "VRM1", and renaming it keeps that name free for the next load
        // in either script.
        GameObject newVrm = GameObject.Find("VRM1");
        if (newVrm)
        {
            newVrm.name = "VRM-2";
        }

        targetObj = newVrm;//破棄待ちの旧モデルではなく新モデル
        if (targetObj)
        {
            // The model is placed at y = -1 on the origin's x, away from the first model at x =
            // -1.4.
            targetObj.transform.position = new Vector3(0, -1f, 0);
            text_.text = "モデル3読込完了";
        }
        else
            text_.text = "モデル3読込エラー";


        
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
        
    }

    public void onFileOpen_3()//オープン
    {
        // Application.dataPath is the data folder and "/../" steps up to its parent, so the file
        // is looked for in a "360" folder next to the data folder.
        path = Application.dataPath + "/../360/tenkyu.vrm";

        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        // 既存のモデルがあれば除去する
        GameObject destroy = GameObject.Find("VRM-2");
        if (destroy)
        {
            Destroy(destroy);
        }

        text_.text = "読込中・・";
        LoadVrm2(path);

        GameObject newVrm = GameObject.Find("VRM1");
        if (newVrm)
        {
            newVrm.name = "VRM-2";
        }

        targetObj = newVrm;//破棄待ちの旧モデルではなく新モデル
        if (targetObj)
        {
            targetObj.transform.position = new Vector3(0, -1f, 0);
            text_.text = "モデル3読込完了";
        }
        else
            text_.text = "モデル3読込エラー";



        System.GC.Collect();
        Resources.UnloadUnusedAssets();

    }


    private async void LoadVrm2(string path)
    {
        var instance = await Vrm10.LoadPathAsync(path,
            canLoadVrm0X: true,
            showMeshes: false,
            controlRigGenerationOption: ControlRigGenerationOption.Generate,
            awaitCaller: new ImmediateCaller()
            );
        vrm10Instance2 = instance;

        var runtimeGltfInstance = vrm10Instance2.GetComponent<RuntimeGltfInstance>();
        runtimeGltfInstance.ShowMeshes();
        runtimeGltfInstance.EnableUpdateWhenOffscreen();




    }


    public void Vrm_3_set()
    {
        // GameObject.Find cannot see inactive objects, so this cached reference is what lets a
        // hidden model be shown again. The lookup only fills the field when nothing is cached.
        if (targetObj == null)
        {
            targetObj = GameObject.Find("VRM-2");
        }
        if ((_toggle_vrm_2.isOn == true) && (targetObj != null))
        {
            targetObj.SetActive(true);
        }
        else if ((_toggle_vrm_2.isOn == false) && (targetObj != null))
        {
            targetObj.SetActive(false);
        }
    }
}
}
