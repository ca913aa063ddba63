/*
 * Saves and restores a character pose as JSON through Windows file dialogs. Start looks up the
 * model's bones, the marker spheres and the UI sliders and texts by scene name once, and Save_1
 * and Load_1 rely on those references, so a lookup that found nothing makes them throw. Save_1
 * records the local rotations of eight joints, four slider values and the target sphere's offset
 * from the model, then writes them to the chosen file. Load_1 reads such a file and applies it
 * with the model at the origin. It then places the marker spheres on the posed joints and shifts
 * the model and the markers together to x = -1.4. The file also declares SaveData_new, a larger
 * serializable record; the two methods here work with SaveData instead.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Windows.Forms;
using UniGLTF;

public class p_io : MonoBehaviour
{
    private float x;
    private float y;
    private float z;
    private float x1;
    private float y1;
    private float z1;
    private int flg = 1;
    public float speed = 20.0f;

    public float yubi_speed = 20.0f;

    private int lookat_flg = 1;
    private Text text_;
    private Text text_pose;
    private GameObject mode_Text;
    private GameObject pose_Text;


	/// <summary>
	/// Body bones of the VRM-0 model, each resolved in Start by its full hierarchy path.
	/// </summary>
	GameObject j_Bip_C_Head;
	GameObject j_Bip_C_Neck;
	GameObject j_Bip_C_UpperChest;
	GameObject j_Bip_C_Chest;
	GameObject j_Bip_C_Spine;
	GameObject j_Bip_L_Shoulder;
	GameObject j_Bip_R_Shoulder;
	GameObject j_Bip_L_UpperArm;
	GameObject j_Bip_R_UpperArm;
	GameObject j_Bip_L_LowerArm;
	GameObject j_Bip_R_LowerArm;
	GameObject j_Bip_L_Hand;
	GameObject j_Bip_R_Hand;
	GameObject j_Bip_C_Hips;
	GameObject j_Bip_L_UpperLeg;
	GameObject j_Bip_R_UpperLeg;
	GameObject j_Bip_L_LowerLeg;
	GameObject j_Bip_R_LowerLeg;
	GameObject j_Bip_L_Foot;
	GameObject j_Bip_R_Foot;
	GameObject j_Bip_L_ToeBase;
	GameObject j_Bip_R_ToeBase;


	/// <summary>
	/// Finger bones, resolved by bare object name rather than by path, so if several objects share
	/// a name, GameObject.Find returns any one of them.
	/// </summary>
	GameObject j_Bip_L_Thumb1;
	GameObject j_Bip_L_Thumb2;
	GameObject j_Bip_L_Thumb3;
	GameObject j_Bip_L_Index1;
	GameObject j_Bip_L_Index2;
	GameObject j_Bip_L_Index3;
	GameObject j_Bip_L_Middle1;
	GameObject j_Bip_L_Middle2;
	GameObject j_Bip_L_Middle3;
	GameObject j_Bip_L_Ring1;
	GameObject j_Bip_L_Ring2;
	GameObject j_Bip_L_Ring3;
	GameObject j_Bip_L_Little1;
	GameObject j_Bip_L_Little2;
	GameObject j_Bip_L_Little3;

	GameObject j_Bip_R_Thumb1;
	GameObject j_Bip_R_Thumb2;
	GameObject j_Bip_R_Thumb3;
	GameObject j_Bip_R_Index1;
	GameObject j_Bip_R_Index2;
	GameObject j_Bip_R_Index3;
	GameObject j_Bip_R_Middle1;
	GameObject j_Bip_R_Middle2;
	GameObject j_Bip_R_Middle3;
	GameObject j_Bip_R_Ring1;
	GameObject j_Bip_R_Ring2;
	GameObject j_Bip_R_Ring3;
	GameObject j_Bip_R_Little1;
	GameObject j_Bip_R_Little2;
	GameObject j_Bip_R_Little3;

	Vector3 Neck;
	Vector3 Head;
	Vector3 UpperChest;
	Vector3 Chest;
	Vector3 Spine;
	Vector3 L_Shoulder;
	Vector3 R_Shoulder;
	Vector3 L_UpperArm;
	Vector3 R_UpperArm;
	Vector3 L_LowerArm;
	Vector3 R_LowerArm;
	Vector3 L_Hand;
	Vector3 R_Hand;
	Vector3 Hips;
	Vector3 L_UpperLeg;
	Vector3 R_UpperLeg;
	Vector3 L_LowerLeg;
	Vector3 R_LowerLeg;
	Vector3 L_Foot;
	Vector3 R_Foot;
	Vector3 L_ToeBase;
	Vector3 R_ToeBase;
    
    GameObject mainCamObj;
  
    string filePath;
    SaveData data;

    Animator animator;

    /// <summary>
    /// Marker spheres. Load_1 puts the H pair on the hands, the F pair on the feet, H1 on the lower
    /// arms and F1 on the lower legs.
    /// </summary>
    private GameObject sphere_H_L;
    private GameObject sphere_H_R;
    private GameObject sphere_F_L;
    private GameObject sphere_F_R;
    private GameObject sphere_H1_L;
    private GameObject sphere_H1_R;
    private GameObject sphere_F1_L;
    private GameObject sphere_F1_R;

    /// <summary>
    /// Both methods reset this slider to 0 on entry, and a successful Load_1 sets it to 0.1.
    /// </summary>
    private GameObject slider_s;
    private Slider slider;
    private GameObject slider_head;
    private GameObject slider_body;
    private Slider _slider_head;
    private Slider _slider_body;


    /// <summary>
    /// These hold the model root's tilt in degrees; Load_1 writes the same values into VRM0's local
    /// Euler x and z.
    /// </summary>
    private GameObject slider_x;
    private GameObject slider_z;
    private Slider _slider_x;
    private Slider _slider_z;


    private GameObject sphere_target;
    private GameObject sphere_lookat;
    private GameObject VRM;

    private GameObject _VRM;
    private Vector3 VrmPos;

    // Start is called before the first frame update
    GameObject VRM0;
    public void Start()
    {
        // GameObject.Find returns null for a wrong path or an inactive object. The GetComponent
        // calls below then throw at once, while a null bone only fails later, when Save_1 or
        // Load_1 uses it.
        VRM0 = GameObject.Find("VRM-0");
        mode_Text = GameObject.Find("Mode_Text");
        text_ = mode_Text.GetComponent<Text>();
        pose_Text = GameObject.Find("Pose_Text_1");
        text_pose = pose_Text.GetComponent<Text>();
        // Each path must match the model's hierarchy exactly, from VRM-0 through Root and the hips
        // down to the bone.
        j_Bip_C_Head = GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_C_Neck/J_Bip_C_Head");
        j_Bip_C_Neck = GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_C_Neck");
        j_Bip_C_UpperChest = GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest");
        j_Bip_C_Chest = GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest");
        j_Bip_C_Spine= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine");
        j_Bip_L_Shoulder= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder");
        j_Bip_R_Shoulder= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_R_Shoulder");
        j_Bip_L_UpperArm= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder/J_Bip_L_UpperArm");
        j_Bip_R_UpperArm= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_R_Shoulder/J_Bip_R_UpperArm");
        j_Bip_L_LowerArm= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder/J_Bip_L_UpperArm/J_Bip_L_LowerArm");
        j_Bip_R_LowerArm= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_R_Shoulder/J_Bip_R_UpperArm/J_Bip_R_LowerArm");
        j_Bip_L_Hand= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder/J_Bip_L_UpperArm/J_Bip_L_LowerArm/J_Bip_L_Hand");
        j_Bip_R_Hand= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_R_Shoulder/J_Bip_R_UpperArm/J_Bip_R_LowerArm/J_Bip_R_Hand");
        j_Bip_C_Hips= GameObject.Find("VRM-0/Root/J_Bip_C_Hips");

        j_Bip_L_UpperLeg= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_L_UpperLeg");
        j_Bip_R_UpperLeg= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_R_UpperLeg");
        j_Bip_L_LowerLeg= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_L_UpperLeg/J_Bip_L_LowerLeg");
        j_Bip_R_LowerLeg= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_R_UpperLeg/J_Bip_R_LowerLeg");
        j_Bip_L_Foot= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_L_UpperLeg/J_Bip_L_LowerLeg/J_Bip_L_Foot");
        j_Bip_R_Foot= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_R_UpperLeg/J_Bip_R_LowerLeg/J_Bip_R_Foot");
        j_Bip_L_ToeBase= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_L_UpperLeg/J_Bip_L_LowerLeg/J_Bip_L_Foot/J_Bip_L_ToeBase");
        j_Bip_R_ToeBase= GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_R_UpperLeg/J_Bip_R_LowerLeg/J_Bip_R_Foot/J_Bip_R_ToeBase");

        j_Bip_L_Thumb1 = GameObject.Find("J_Bip_L_Thumb1");
        j_Bip_L_Thumb2 = GameObject.Find("J_Bip_L_Thumb2");
        j_Bip_L_Thumb3 = GameObject.Find("J_Bip_L_Thumb3");
        j_Bip_L_Index1 = GameObject.Find("J_Bip_L_Index1");
        j_Bip_L_Index2 = GameObject.Find("J_Bip_L_Index2");
        j_Bip_L_Index3 = GameObject.Find("J_Bip_L_Index3");
        j_Bip_L_Middle1 = GameObject.Find("J_Bip_L_Middle1");
        j_Bip_L_Middle2 = GameObject.Find("J_Bip_L_Middle2");
        j_Bip_L_Middle3 = GameObject.Find("J_Bip_L_Middle3");
        j_Bip_L_Ring1 = GameObject.Find("J_Bip_L_Ring1");
        j_Bip_L_Ring2 = GameObject.Find("J_Bip_L_Ring2");
        j_Bip_L_Ring3 = GameObject.Find("J_Bip_L_Ring3");
        j_Bip_L_Little1 = GameObject.Find("J_Bip_L_Little1");
        j_Bip_L_Little2 = GameObject.Find("J_Bip_L_Little2");
        j_Bip_L_Little3 = GameObject.Find("J_Bip_L_Little3");

        j_Bip_R_Thumb1 = GameObject.Find("J_Bip_R_Thumb1");
        j_Bip_R_Thumb2 = GameObject.Find("J_Bip_R_Thumb2");
        j_Bip_R_Thumb3 = GameObject.Find("J_Bip_R_Thumb3");
        j_Bip_R_Index1 = GameObject.Find("J_Bip_R_Index1");
        j_Bip_R_Index2 = GameObject.Find("J_Bip_R_Index2");
        j_Bip_R_Index3 = GameObject.Find("J_Bip_R_Index3");
        j_Bip_R_Middle1 = GameObject.Find("J_Bip_R_Middle1");
        j_Bip_R_Middle2 = GameObject.Find("J_Bip_R_Middle2");
        j_Bip_R_Middle3 = GameObject.Find("J_Bip_R_Middle3");
        j_Bip_R_Ring1 = GameObject.Find("J_Bip_R_Ring1");
        j_Bip_R_Ring2 = GameObject.Find("J_Bip_R_Ring2");
        j_Bip_R_Ring3 = GameObject.Find("J_Bip_R_Ring3");
        j_Bip_R_Little1 = GameObject.Find("J_Bip_R_Little1");
        j_Bip_R_Little2 = GameObject.Find("J_Bip_R_Little2");
        j_Bip_R_Little3 = GameObject.Find("J_Bip_R_Little3");





        // The scene names carry a "-1" suffix, so these references point only at this set of
        // markers and sliders.
        sphere_H_L = GameObject.Find("Sphere_H_L-1");
        sphere_H_R = GameObject.Find("Sphere_H_R-1");
        sphere_F_L = GameObject.Find("Sphere_F_L-1");
        sphere_F_R = GameObject.Find("Sphere_F_R-1");
        sphere_H1_L = GameObject.Find("Sphere_H1_L-1");
        sphere_H1_R = GameObject.Find("Sphere_H1_R-1");
        sphere_F1_L = GameObject.Find("Sphere_F1_L-1");
        sphere_F1_R = GameObject.Find("Sphere_F1_R-1");
        slider_s = GameObject.Find("Slider_s_1");
        slider = slider_s.GetComponent<Slider>();
        slider_head = GameObject.Find("Slider_head_1");
        slider_body = GameObject.Find("Slider_body_1");
        _slider_head = slider_head.GetComponent<Slider>();
        _slider_body = slider_body.GetComponent<Slider>();
        slider_x = GameObject.Find("Slider_Root_x_1");
        slider_z = GameObject.Find("Slider_Root_z_1");
        _slider_x = slider_x.GetComponent<Slider>();
        _slider_z = slider_z.GetComponent<Slider>();
        sphere_target = GameObject.Find("Sphere_target-1");
        sphere_lookat = GameObject.Find("Sphere_lookat-1");
    }

    // Update is called once per frame
    void Update()
    {}

    
    public void Save_1()
    {
        // This reset happens before the dialog opens, so cancelling still leaves the slider at 0.
        slider.value=0;
        data = new SaveData();

        // Only these eight joints are stored; the shoulders, upper arms, upper legs, spine, head
        // and fingers are not. localEulerAngles reads back in the 0–360 range, so a joint at -30
        // degrees is saved as 330, which gives the same rotation when written back.
        data._L_LowerArm = j_Bip_L_LowerArm.transform.localEulerAngles;
        data._R_LowerArm = j_Bip_R_LowerArm.transform.localEulerAngles;
        
        data._L_Hand = j_Bip_L_Hand.transform.localEulerAngles;
        data._R_Hand = j_Bip_R_Hand.transform.localEulerAngles;
        
        data._L_LowerLeg = j_Bip_L_LowerLeg.transform.localEulerAngles;
        data._R_LowerLeg = j_Bip_R_LowerLeg.transform.localEulerAngles;
        
        data._L_Foot = j_Bip_L_Foot.transform.localEulerAngles;
        data._R_Foot = j_Bip_R_Foot.transform.localEulerAngles;

        data._Root_x = _slider_x.value;
        data._Root_z = _slider_z.value;
        data.LookAt_head = _slider_head.value;
        data.LookAt_body = _slider_body.value;
        // The offset is a plain world-space difference that ignores the model's rotation. Load_1
        // depends on that, because it places the target while the model sits at the origin.
        data._sphere_target = sphere_target.transform.position - VRM0.transform.position; //読込は原点のモデルで計算してから-1.4ずらす

        // フォルダ参照
        SaveFileDialog dialog = new SaveFileDialog();
        // ファイルの種類   
        dialog.Filter = "json|*.json";
        // ファイルダイアログのタイトル
        dialog.Title = "ポーズをSave";
        // 開始フォルダ
        dialog.InitialDirectory = "pose/";  
        // The default name is "pose" followed by the month, day, hour and minute digits, so two
        // saves within the same minute propose the same name.
        dialog.FileName = "pose" + System.DateTime.Now.ToString("MMdd_HHmm");      
        // ダイアログを表示する
        string filePath = "";
        // On cancel, the captured data is discarded and nothing is written.
        if(dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          filePath = dialog.FileName;  
          text_pose.text = Path.GetFileName(filePath);
        }else{
            return;
        }
        string json = JsonUtility.ToJson(data);
  
	// The false argument overwrites an existing file rather than appending to it.
	StreamWriter writer = new StreamWriter(filePath, false);
        writer.WriteLine(json);// 文字列をストリームに書く
        writer.Flush();// 現在のライターの全バッファをクリア
        writer.Close();// 現在のライターを閉じる
        writer.Dispose();// リソースを解放する
    }



    /// <summary>
    /// Reverses Save_1. The joint rotations are applied first with the model at the origin, the
    /// markers are then snapped to the joints' world positions, and finally the model and markers
    /// move together by -1.4 on x.
    /// </summary>
    public void Load_1()
    {slider.value=0;
        // フォルダ参照
        OpenFileDialog dialog = new OpenFileDialog();
        // ファイルの種類   
        dialog.Filter = "json|*.json";
        // ファイルダイアログのタイトル
        dialog.Title = "ポーズをLoad";
        // 開始フォルダ
        dialog.InitialDirectory = "pose/";  
    
   
        // ダイアログを表示する
        string filePath = "";
        if(dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            text_.text="ポーズ読込中・・";
          filePath = dialog.FileName;  
          text_pose.text = Path.GetFileName(filePath);
        }else{
            return;
        }
        
        // Failures in reading or parsing the file happen before the model is deactivated, and they
        // are not caught by the try block below.
        FileInfo fi = new FileInfo(filePath);
        StreamReader reader = new StreamReader(fi.OpenRead());
        string json = reader.ReadToEnd();
        reader.Close();
         SaveData myObject = JsonUtility.FromJson<SaveData>(json);

        
        // The model stays inactive for the whole apply step. The SetActive(true) after the try
        // runs on both the success and the error path.
        VRM0.SetActive(false);
        try{
            // Zeroing the position first makes the saved target offset usable as a world position,
            // and it puts the joints where the marker snapping below expects them.
            VRM0.transform.position = new Vector3(0, 0, 0);          
            j_Bip_L_LowerArm.transform.localEulerAngles = myObject._L_LowerArm;
            j_Bip_R_LowerArm.transform.localEulerAngles = myObject._R_LowerArm;
            j_Bip_L_Hand.transform.localEulerAngles = myObject._L_Hand;
            j_Bip_R_Hand.transform.localEulerAngles = myObject._R_Hand;
            j_Bip_L_LowerLeg.transform.localEulerAngles = myObject._L_LowerLeg;
            j_Bip_R_LowerLeg.transform.localEulerAngles = myObject._R_LowerLeg;
            j_Bip_L_Foot.transform.localEulerAngles = myObject._L_Foot;
            j_Bip_R_Foot.transform.localEulerAngles = myObject._R_Foot;
            float Root_x = myObject._Root_x;
            float Root_z = myObject._Root_z;
            _slider_head.value = myObject.LookAt_head;
            _slider_body.value = myObject.LookAt_body;   
            // With the model at the origin, the saved offset is also the world position. The
            // target is shifted by -1.4 further down, along with the model.
            sphere_target.transform.position = myObject._sphere_target;                     
            // Assigning a different value raises the slider's onValueChanged listeners, so
            // anything hooked to it sees the change from 0 to 0.1.
            slider.value=0.1f;
            // The root tilt has to be applied before the markers are snapped, so that they pick up
            // the tilted joint positions.
            VRM0.transform.localEulerAngles = new Vector3(Root_x, 0, Root_z);
            // Each marker copies the world position of its joint while the model is still at the
            // origin.
            sphere_H_L.transform.position = new Vector3(j_Bip_L_Hand.transform.position.x,j_Bip_L_Hand.transform.position.y,j_Bip_L_Hand.transform.position.z);
            sphere_H_R.transform.position = new Vector3(j_Bip_R_Hand.transform.position.x,j_Bip_R_Hand.transform.position.y,j_Bip_R_Hand.transform.position.z);
            sphere_F_L.transform.position = new Vector3(j_Bip_L_Foot.transform.position.x,j_Bip_L_Foot.transform.position.y,j_Bip_L_Foot.transform.position.z);
            sphere_F_R.transform.position = new Vector3(j_Bip_R_Foot.transform.position.x,j_Bip_R_Foot.transform.position.y,j_Bip_R_Foot.transform.position.z);
            sphere_H1_L.transform.position = new Vector3(j_Bip_L_LowerArm.transform.position.x,j_Bip_L_LowerArm.transform.position.y,j_Bip_L_LowerArm.transform.position.z);
            sphere_H1_R.transform.position = new Vector3(j_Bip_R_LowerArm.transform.position.x,j_Bip_R_LowerArm.transform.position.y,j_Bip_R_LowerArm.transform.position.z);
            sphere_F1_L.transform.position = new Vector3(j_Bip_L_LowerLeg.transform.position.x,j_Bip_L_LowerLeg.transform.position.y,j_Bip_L_LowerLeg.transform.position.z);
            sphere_F1_R.transform.position = new Vector3(j_Bip_R_LowerLeg.transform.position.x,j_Bip_R_LowerLeg.transform.position.y,j_Bip_R_LowerLeg.transform.position.z);
            // The sliders are set from the file so that they match the tilt already applied to the
            // root.
            _slider_x.value=myObject._Root_x;
            _slider_z.value=myObject._Root_z;
            // Marker and target rotations are cleared, not restored, because the file stores only
            // positions for them.
            sphere_H_R.transform.localEulerAngles = new Vector3(0,0,0);
            sphere_H_L.transform.localEulerAngles = new Vector3(0,0,0);
            sphere_F_R.transform.localEulerAngles = new Vector3(0,0,0);
            sphere_F_L.transform.localEulerAngles = new Vector3(0,0,0);
            sphere_H1_R.transform.localEulerAngles = new Vector3(0,0,0);
            sphere_H1_L.transform.localEulerAngles = new Vector3(0,0,0);
            sphere_F1_R.transform.localEulerAngles = new Vector3(0,0,0);
            sphere_F1_L.transform.localEulerAngles = new Vector3(0,0,0);
            sphere_target.transform.localEulerAngles = new Vector3(0,0,0);
            sphere_lookat.transform.localEulerAngles = new Vector3(0,0,0);
            // The look-at marker is not stored in the file; it always goes to this fixed point
            // near the model's final x of -1.4.
            sphere_lookat.transform.position = new Vector3(-1.405f,1f,0.2f);
            // Moving the root by -1.4 on x moves every joint by the same amount, so each marker is
            // shifted by the same -1.4 below to stay on its joint.
            VRM0.transform.position = new Vector3(-1.4f, 0, 0);  
            // Example: a hand at (0.3, 1.1, 0.0) at the origin gets its marker there, and both end
            // up at (-1.1, 1.1, 0.0).
            Vector3 wkPos = sphere_H_L.transform.position;
            wkPos.x -=1.4f;
            sphere_H_L.transform.position =wkPos;
            wkPos = sphere_H_R.transform.position;
            wkPos.x -=1.4f;
            sphere_H_R.transform.position =wkPos;
            wkPos = sphere_F_L.transform.position;
            wkPos.x -=1.4f;
            sphere_F_L.transform.position =wkPos;
            wkPos = sphere_F_R.transform.position;
            wkPos.x -=1.4f;
            sphere_F_R.transform.position =wkPos;
            wkPos = sphere_H1_L.transform.position;
            wkPos.x -=1.4f;
            sphere_H1_L.transform.position =wkPos;
            wkPos = sphere_H1_R.transform.position;
            wkPos.x -=1.4f;
            sphere_H1_R.transform.position =wkPos;
            wkPos = sphere_F1_L.transform.position;
            wkPos.x -=1.4f;
            sphere_F1_L.transform.position =wkPos;
            wkPos = sphere_F1_R.transform.position;
            wkPos.x -=1.4f;
            sphere_F1_R.transform.position =wkPos;
            // Example: if the model was at (-1.4, 0, 0) and the target at (-1.0, 1, 0.5) when
            // saved, the stored offset is (0.4, 1, 0.5). Load_1 places the target there and then
            // shifts it back to (-1.0, 1, 0.5).
            wkPos =sphere_target.transform.position;
            wkPos.x -=1.4f;
            sphere_target.transform.position =wkPos;
            text_.text="VRM2ポーズ読込完了";
        }catch{
            text_.text="VRM2ポーズ読込エラー";          
            VRM0.transform.position = new Vector3(-1.4f, 0, 0);  
        }
        GC.Collect();
        Resources.UnloadUnusedAssets();
        VRM0.SetActive(true);
    }

}
/// <summary>
/// The Serializable attribute lets JsonUtility read and write the public fields below.
/// </summary>
[System.Serializable]
public class SaveData_new
{
    /// <summary>
    /// The joint vectors come in three forms: a plain one, an _RO one and a _Rot one, covering the
    /// same hands and feet; the _Rot set also covers the lower arms and lower legs.
    /// </summary>
    public Vector3 VRM_Pos;
    public Vector3 VRM_Rot;
    public Vector3 _L_LowerArm;
    public Vector3 _R_LowerArm; 
    public Vector3 _L_Hand;
    public Vector3 _R_Hand; 
    public Vector3 _L_Hand_RO;
    public Vector3 _R_Hand_RO; 
    public Vector3 _L_LowerLeg; 
    public Vector3 _R_LowerLeg;
    public Vector3 _L_Foot; 
    public Vector3 _R_Foot; 
    public Vector3 _L_Foot_RO; 
    public Vector3 _R_Foot_RO;
    public Vector3 _L_LowerArm_Rot;
    public Vector3 _R_LowerArm_Rot; 
    public Vector3 _L_Hand_Rot;
    public Vector3 _R_Hand_Rot; 
    public Vector3 _L_LowerLeg_Rot; 
    public Vector3 _R_LowerLeg_Rot;
    public Vector3 _L_Foot_Rot; 
    public Vector3 _R_Foot_Rot;  

    /// <summary>
    /// These have the same names and types as the SaveData fields that Save_1 fills, so JSON
    /// written by Save_1 maps onto them as well.
    /// </summary>
    public float _Root_x;
    public float _Root_z;
    public float LookAt_head;
    public float LookAt_body;

    /// <summary>
    /// Alongside the target and look-at positions, this record also keeps their rotations, which
    /// Load_1 in this class resets to zero rather than restoring.
    /// </summary>
    public Vector3 _sphere_target;
    public Vector3 _sphere_lookat;
    public Vector3 _sphere_target_rot;
    public Vector3 _sphere_lookat_rot;

    /// <summary>
    /// These fields have no counterpart among the values Save_1 writes, so they keep their default
    /// of zero when a file from Save_1 is read into this type.
    /// </summary>
    public Vector3 Head;
    public Vector3 Spine;
    public float slider_yubi;
    

    public float dropdown_yubi;

    public float slider_h_sel;
}
