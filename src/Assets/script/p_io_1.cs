/*
 * Loads and saves a VRM model's pose as JSON through Windows file dialogs. The pose lives in
 * marker spheres for the hands, lower arms, feet and lower legs, plus target, look-at, head and
 * spine markers, several sliders and a dropdown. Start finds each marker and UI control by scene
 * name once, and Load, Load_1 and Save then read or write through those cached references, so
 * Start must have run first. Load applies only world positions and rotations, puts the model at x
 * = -1.4 and shifts the markers by the same amount. Load_1 also restores the model's saved
 * position, rotation and local joint rotations. Save writes all of these with JsonUtility.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using VRM10;


/// <summary>
/// Every public method works on the model "VRM-0" and the marker objects cached by Start; none of
/// them looks objects up again.
/// </summary>
public class p_io_1 : MonoBehaviour
{
    private Text text_;
    private Text text_pose;

    private GameObject mode_Text;
    private GameObject pose_Text;

    private Vector3  L_LowerArm;    // 左前腕の向き保存
    private Vector3  R_LowerArm;    // 右前腕の向き保存
    private Vector3  L_Hand;    // 左手の向き保存
    private Vector3  R_Hand;    // 右手の向き保存

    private Vector3  L_LowerLeg;    // 左下腿の向き保存
    private Vector3  R_LowerLeg;    // 右下腿の向き保存
    private Vector3  L_Foot;    // 左足の向き保存
    private Vector3  R_Foot;    // 右足の向き保存

    private string filePath;
    /// <summary>
    /// Rebuilt from scratch on each Save call, so it only ever holds the most recent snapshot.
    /// </summary>
    private SaveData_new data5;
    private Animator animator;

    private GameObject sphere_H_L;
    private GameObject sphere_H_R;
    private GameObject sphere_F_L;
    private GameObject sphere_F_R;
    private GameObject sphere_H1_L;
    private GameObject sphere_H1_R;
    private GameObject sphere_F1_L;
    private GameObject sphere_F1_R;
    private GameObject slider_s;
    /// <summary>
    /// Load sets it to 0.1 while it places markers and back to 0 at the end; Load_1 and Save set it
    /// straight to 0.
    /// </summary>
    private Slider slider;

    private GameObject slider_head;
    private GameObject slider_body;
    private Slider slider_head_;
    private Slider slider_body_;
    private GameObject slider_x;
    private GameObject slider_z;
    private Slider slider_x_;
    private Slider slider_z_;
    private GameObject sphere_target;
    private GameObject sphere_Head;
    private GameObject sphere_Spine;
    private GameObject sphere_lookat;
    private GameObject VRM;
    private GameObject VRM0;

    /// <summary>
    /// Load, Load_1 and Save point these at the transforms of the matching spheres, so writing a
    /// position or rotation through an anchor moves that sphere. The plain set belongs to the hand
    /// and foot spheres.
    /// </summary>
    private Transform rightHandAnchor;
    private Transform leftHandAnchor;
    private Transform rightFootdAnchor;
    private Transform leftFootAnchor;

    /// <summary>
    /// This set belongs to the H1 and F1 spheres, which hold the lower-arm and lower-leg positions.
    /// </summary>
    private Transform rightHandAnchor1;
    private Transform leftHandAnchor1;
    private Transform rightFootdAnchor1;
    private Transform leftFootAnchor1;

    [SerializeField] Slider _slider_fo;

    [SerializeField] GameObject Panel1;

    private GameObject slider_yubi;
    private Slider slider_yubi_;
    private GameObject Dropdown_;
    private Dropdown dropdown_;
    private GameObject slider_hf;
    private Slider slider_hf_;

    // Start is called before the first frame update
    public void Start()
    {
        // GameObject.Find returns null for missing or inactive objects, so a misnamed or disabled
        // object makes the following GetComponent call throw, or makes a later Load or Save throw.
        VRM0 = GameObject.Find("VRM-0");
        mode_Text = GameObject.Find("Mode_Text");
        text_ = mode_Text.GetComponent<Text>();
        pose_Text = GameObject.Find("Pose_Text_1");
        text_pose = pose_Text.GetComponent<Text>();


        sphere_H_L = GameObject.Find("Sphere_H_L-1");
        sphere_H_R = GameObject.Find("Sphere_H_R-1");
        sphere_F_L = GameObject.Find("Sphere_F_L-1");
        sphere_F_R = GameObject.Find("Sphere_F_R-1");
        sphere_H1_L = GameObject.Find("Sphere_H1_L-1");
        sphere_H1_R = GameObject.Find("Sphere_H1_R-1");
        sphere_F1_L = GameObject.Find("Sphere_F1_L-1");
        sphere_F1_R = GameObject.Find("Sphere_F1_R-1");
        slider_s    = GameObject.Find("Slider_s_1");
        slider      = slider_s.GetComponent<Slider>();

        slider_head = GameObject.Find("Slider_head_1");
        slider_body = GameObject.Find("Slider_body_1");
        slider_head_ = slider_head.GetComponent<Slider>();
        slider_body_ = slider_body.GetComponent<Slider>();
        slider_x    = GameObject.Find("Slider_Root_x_1");
        slider_z    = GameObject.Find("Slider_Root_z_1");
        slider_x_   = slider_x.GetComponent<Slider>();
        slider_z_   = slider_z.GetComponent<Slider>();
        sphere_target   = GameObject.Find("Sphere_target-1");
        sphere_lookat   = GameObject.Find("Sphere_lookat-1");
        sphere_Head     = GameObject.Find("Sphere_Head-1");
        sphere_Spine    = GameObject.Find("Sphere_Spine-1");

        slider_yubi     = GameObject.Find("Slider_yubi_1");
        slider_yubi_    = slider_yubi.GetComponent<Slider>();
        Dropdown_       = GameObject.Find("Dropdown_h_ani_1");
        dropdown_       = Dropdown_.GetComponent<Dropdown>();
        slider_hf       = GameObject.Find("Slider_hf_1");
        slider_hf_      = slider_hf.GetComponent<Slider>();

    }


    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Reads a pose file into a layout that uses only world positions and world rotations. The
    /// model's root tilt comes only from the saved Root_x and Root_z values, with Y forced to 0.
    /// </summary>
    public void Load()
    {
        string filePath = "";
        filePath = FileDialogForWindows.FileDialog("ポーズをLoad", new string[] { "json" });
        // An empty path means the dialog was cancelled, so nothing in the scene is changed.
        if (string.IsNullOrEmpty(filePath))
        {
            return;
        }

        text_pose.text = System.IO.Path.GetFileName(filePath);

        // Reading and parsing happen before the try block. An unreadable file or malformed JSON
        // throws to the caller while the model is still active and the markers are unchanged.
        StreamReader reader = new StreamReader(new FileInfo(filePath).OpenRead());

        string json = reader.ReadToEnd();

        reader.Close();

        // JsonUtility leaves fields that are missing from the JSON at their defaults, so a file
        // without a key gives zero vectors or zero slider values instead of an error.
        SaveData_new data = JsonUtility.FromJson<SaveData_new>(json);

        animator = VRM0.GetComponent<Animator>();

        animator.enabled = true;
        // The model stays inactive while its markers are repositioned. It is switched back on
        // after the try/catch, so it is reactivated even when an assignment fails.
        VRM0.SetActive(false);


        rightHandAnchor = sphere_H_R.transform;
        leftHandAnchor = sphere_H_L.transform;
        rightFootdAnchor = sphere_F_R.transform;
        leftFootAnchor = sphere_F_L.transform;

        rightHandAnchor1 = sphere_H1_R.transform;
        leftHandAnchor1 = sphere_H1_L.transform;
        rightFootdAnchor1 = sphere_F1_R.transform;
        leftFootAnchor1 = sphere_F1_L.transform;

        try
        {
            // If any assignment in this block throws, the ones before it stay applied; the catch
            // block only resets the model's position.
            leftHandAnchor1.transform.position = data._L_LowerArm;
            rightHandAnchor1.transform.position = data._R_LowerArm;
            leftHandAnchor.transform.position = data._L_Hand;
            rightHandAnchor.transform.position = data._R_Hand;
            leftHandAnchor.transform.eulerAngles = data._L_Hand_RO;
            rightHandAnchor.transform.eulerAngles = data._R_Hand_RO;
            leftFootAnchor1.transform.position = data._L_LowerLeg;
            rightFootdAnchor1.transform.position = data._R_LowerLeg;
            leftFootAnchor.transform.position = data._L_Foot;
            rightFootdAnchor.transform.position = data._R_Foot;
            leftFootAnchor.transform.eulerAngles = data._L_Foot_RO;
            rightFootdAnchor.transform.eulerAngles = data._R_Foot_RO;
            float Root_x_ = data._Root_x;
            float Root_z_ = data._Root_z;
            slider_head_.value = data.LookAt_head;
            slider_body_.value = data.LookAt_body;

            sphere_target.transform.position = data._sphere_target;
            sphere_lookat.transform.position = data._sphere_lookat;
            sphere_Spine.transform.eulerAngles = data.Spine;
            sphere_Head.transform.eulerAngles = data.Head;
            // Example: Root_x 10 and Root_z -3 give local Euler angles (10, 0, -3), so any
            // previous yaw on the model is lost.
            VRM0.transform.localEulerAngles = new Vector3(Root_x_, 0, Root_z_);
            slider_x_.value = data._Root_x;
            slider_z_.value = data._Root_z;
            // The dropdown index is taken from the saved value by an integer cast.
            dropdown_.value = (int)data.dropdown_yubi;
            slider_yubi_.value = data.slider_yubi;
            slider_hf_.value = data.slider_h_sel;

            slider.value = 0.1f;

            sphere_H_L.transform.position = new Vector3(leftHandAnchor.transform.position.x,
                    leftHandAnchor.transform.position.y, leftHandAnchor.transform.position.z);
            sphere_H_R.transform.position = new Vector3(rightHandAnchor.transform.position.x,
                    rightHandAnchor.transform.position.y, rightHandAnchor.transform.position.z);
            sphere_F_L.transform.position = new Vector3(leftFootAnchor.transform.position.x,
                    leftFootAnchor.transform.position.y, leftFootAnchor.transform.position.z);
            sphere_F_R.transform.position = new Vector3(rightFootdAnchor.transform.position.x,
                    rightFootdAnchor.transform.position.y, rightFootdAnchor.transform.position.z);

            sphere_H1_L.transform.position = new Vector3(leftHandAnchor1.transform.position.x,
                    leftHandAnchor1.transform.position.y, leftHandAnchor1.transform.position.z);
            sphere_H1_R.transform.position = new Vector3(rightHandAnchor1.transform.position.x,
                    rightHandAnchor1.transform.position.y, rightHandAnchor1.transform.position.z);
            sphere_F1_L.transform.position = new Vector3(leftFootAnchor1.transform.position.x,
                    leftFootAnchor1.transform.position.y, leftFootAnchor1.transform.position.z);
            sphere_F1_R.transform.position = new Vector3(rightFootdAnchor1.transform.position.x,
                    rightFootdAnchor1.transform.position.y, rightFootdAnchor1.transform.position.z);

            // The model is placed at a fixed x of -1.4. The saved marker positions are then moved
            // by the same offset to stay aligned with it.
            VRM0.transform.position = new Vector3(-1.4f, 0.0f, 0.0f);

            // Each marker loses 1.4 on x. Example: a saved hand at x 0.3 ends up at -1.1, and y
            // and z stay the same.
            Vector3 Shift = sphere_H_L.transform.position;
            Shift.x = (Shift.x - 1.4f);
            sphere_H_L.transform.position = Shift;
            Shift = sphere_H_R.transform.position;
            Shift.x = (Shift.x - 1.4f);
            sphere_H_R.transform.position = Shift;
            Shift = sphere_F_L.transform.position;
            Shift.x = (Shift.x - 1.4f);
            sphere_F_L.transform.position = Shift;
            Shift = sphere_F_R.transform.position;
            Shift.x = (Shift.x - 1.4f);
            sphere_F_R.transform.position = Shift;

            Shift = sphere_H1_L.transform.position;
            Shift.x = (Shift.x - 1.4f);
            sphere_H1_L.transform.position = Shift;
            Shift = sphere_H1_R.transform.position;
            Shift.x = (Shift.x - 1.4f);
            sphere_H1_R.transform.position = Shift;
            Shift = sphere_F1_L.transform.position;
            Shift.x = (Shift.x - 1.4f);
            sphere_F1_L.transform.position = Shift;
            Shift = sphere_F1_R.transform.position;
            Shift.x = (Shift.x - 1.4f);
            sphere_F1_R.transform.position = Shift;

            // The target and look-at spheres are shifted as well. The head and spine spheres only
            // get rotations, so they need no shift.
            Shift = sphere_target.transform.position;
            Shift.x = (Shift.x - 1.4f);
            sphere_target.transform.position = Shift;

            Shift = sphere_lookat.transform.position;
            Shift.x = (Shift.x - 1.4f);
            sphere_lookat.transform.position = Shift;

            // Returns the slider to 0 after the 0.1 set earlier, once all markers are in place.
            slider.value = 0.0f;

            text_.text = "VRM2ポーズ読込完了";
        }
        catch
        {
            text_.text = "VRM2ポーズ読込エラー";
            // Even on failure the model is put at the same fixed position the success path uses.
            VRM0.transform.position = new Vector3(-1.4f, 0.0f, 0.0f);
        }

        GC.Collect();  // .Netのガベージコレクション
        Resources.UnloadUnusedAssets();  // UnityのUnused Assetsを解放

        VRM0.SetActive(true);
    }


    /// <summary>
    /// Reads a pose file saved by Save. Unlike Load, it restores the model's saved world position
    /// and yaw and the local rotations of every limb marker, and it does not shift anything on x.
    /// </summary>
    public void Load_1()
    {
        string filePath = "";
        filePath = FileDialogForWindows.FileDialog("VRM2専用ポーズをLoad", new string[] { "json" });
        if (string.IsNullOrEmpty(filePath))
        {
            return;
        }

        text_pose.text = System.IO.Path.GetFileName(filePath);

        StreamReader reader = new StreamReader(new FileInfo(filePath).OpenRead());

        string json = reader.ReadToEnd();

        reader.Close();

        SaveData_new data = JsonUtility.FromJson<SaveData_new>(json);

        animator = VRM0.GetComponent<Animator>();
        animator.enabled = true;

        VRM0.SetActive(false);

        rightHandAnchor = sphere_H_R.transform;
        leftHandAnchor = sphere_H_L.transform;
        rightFootdAnchor = sphere_F_R.transform;
        leftFootAnchor = sphere_F_L.transform;

        rightHandAnchor1 = sphere_H1_R.transform;
        leftHandAnchor1 = sphere_H1_L.transform;
        rightFootdAnchor1 = sphere_F1_R.transform;
        leftFootAnchor1 = sphere_F1_L.transform;

        // As in Load, reading and parsing happen before this try, so they throw to the caller with
        // the scene untouched; a failure inside keeps the assignments already made.
        try
        {
            leftHandAnchor1.transform.position = data._L_LowerArm;
            rightHandAnchor1.transform.position = data._R_LowerArm;
            leftHandAnchor.transform.position = data._L_Hand;
            rightHandAnchor.transform.position = data._R_Hand;
            leftHandAnchor.transform.eulerAngles = data._L_Hand_RO;
            rightHandAnchor.transform.eulerAngles = data._R_Hand_RO;
            // Each marker gets its world rotation first and then its local rotation, so the local
            // value saved by Save decides the final orientation.
            leftHandAnchor1.transform.localEulerAngles = data._L_LowerArm_Rot;
            rightHandAnchor1.transform.localEulerAngles = data._R_LowerArm_Rot;
            leftHandAnchor.transform.localEulerAngles = data._L_Hand_Rot;
            rightHandAnchor.transform.localEulerAngles = data._R_Hand_Rot;

            // Rotations are independent of position, so setting the foot rotations before the foot
            // positions gives the same result.
            leftFootAnchor.transform.eulerAngles = data._L_Foot_RO;
            rightFootdAnchor.transform.eulerAngles = data._R_Foot_RO;
            leftFootAnchor1.transform.position = data._L_LowerLeg;
            rightFootdAnchor1.transform.position = data._R_LowerLeg;
            leftFootAnchor.transform.position = data._L_Foot;
            rightFootdAnchor.transform.position = data._R_Foot;
            leftFootAnchor1.transform.localEulerAngles = data._L_LowerLeg_Rot;
            rightFootdAnchor1.transform.localEulerAngles = data._R_LowerLeg_Rot;
            leftFootAnchor.transform.localEulerAngles = data._L_Foot_Rot;
            rightFootdAnchor.transform.localEulerAngles = data._R_Foot_Rot;

            float Root_x_ = data._Root_x;
            float Root_z_ = data._Root_z;
            slider_head_.value = data.LookAt_head;
            slider_body_.value = data.LookAt_body;

            sphere_target.transform.position = data._sphere_target;
            sphere_lookat.transform.position = data._sphere_lookat;
            sphere_Spine.transform.eulerAngles = data.Spine;
            sphere_Head.transform.eulerAngles = data.Head;
            VRM0.transform.position = data.VRM_Pos;
            // Saved rotation supplies the yaw. X and Z are then replaced by the slider values:
            // VRM_Rot (5, 90, 0) with Root_x 10 and Root_z -3 becomes (10, 90, -3).
            VRM0.transform.localEulerAngles = data.VRM_Rot;
            Vector3 rot = (VRM0.transform.localEulerAngles);
            rot.x = Root_x_;
            rot.z = Root_z_;
            VRM0.transform.localEulerAngles = rot;

            slider_x_.value = data._Root_x;
            slider_z_.value = data._Root_z;
            dropdown_.value = (int)data.dropdown_yubi;
            slider_yubi_.value = data.slider_yubi;
            slider_hf_.value = data.slider_h_sel;

            // Unlike Load, the slider goes straight to 0 with no intermediate 0.1 step.
            slider.value = 0.0f;

            text_.text = "VRM2ポーズ読込完了";
        }
        catch
        {
            text_.text = "VRM2ポーズ読込エラー";
            // On failure the model goes to the fixed x of -1.4 that Load uses, not to its saved
            // position.
            VRM0.transform.position = new Vector3(-1.4f, 0.0f, 0.0f);
        }

        GC.Collect();  // .Netのガベージコレクション
        Resources.UnloadUnusedAssets();  // UnityのUnused Assetsを解放

        VRM0.SetActive(true);
    }
    // セーブ処理
    public void Save()
    {
        // The slider is set to 0 before the snapshot, so the saved transforms are the ones that
        // exist with the slider at 0.
        slider.value = 0.0f;
        rightHandAnchor = sphere_H_R.transform;
        leftHandAnchor = sphere_H_L.transform;
        rightFootdAnchor = sphere_F_R.transform;
        leftFootAnchor = sphere_F_L.transform;

        rightHandAnchor1 = sphere_H1_R.transform;
        leftHandAnchor1 = sphere_H1_L.transform;
        rightFootdAnchor1 = sphere_F1_R.transform;
        leftFootAnchor1 = sphere_F1_L.transform;

        // Both world and local rotations are recorded for every limb marker. Load_1 uses all of
        // them; Load uses only the positions and world rotations, plus Root_x and Root_z.
        data5 = new SaveData_new();
        data5.VRM_Pos = VRM0.transform.position;
        data5.VRM_Rot = VRM0.transform.localEulerAngles;
        data5._L_LowerArm = leftHandAnchor1.transform.position;
        data5._R_LowerArm = rightHandAnchor1.transform.position;
        data5._L_Hand = leftHandAnchor.transform.position;
        data5._R_Hand = rightHandAnchor.transform.position;
        data5._L_Hand_RO = leftHandAnchor.transform.eulerAngles;
        data5._R_Hand_RO = rightHandAnchor.transform.eulerAngles;
        data5._L_LowerArm_Rot = leftHandAnchor1.transform.localEulerAngles;
        data5._R_LowerArm_Rot = rightHandAnchor1.transform.localEulerAngles;
        data5._L_Hand_Rot = leftHandAnchor.transform.localEulerAngles;
        data5._R_Hand_Rot = rightHandAnchor.transform.localEulerAngles;

        data5._L_Foot_RO = leftFootAnchor.transform.eulerAngles;
        data5._R_Foot_RO = rightFootdAnchor.transform.eulerAngles;
        data5._L_LowerLeg = leftFootAnchor1.transform.position;
        data5._R_LowerLeg = rightFootdAnchor1.transform.position;
        data5._L_Foot = leftFootAnchor.transform.position;
        data5._R_Foot = rightFootdAnchor.transform.position;
        data5._L_LowerLeg_Rot = leftFootAnchor1.transform.localEulerAngles;
        data5._R_LowerLeg_Rot = rightFootdAnchor1.transform.localEulerAngles;
        data5._L_Foot_Rot = leftFootAnchor.transform.localEulerAngles;
        data5._R_Foot_Rot = rightFootdAnchor.transform.localEulerAngles;
        // Root tilt is saved from the sliders, not from the model's transform. On load, these
        // values replace the model's X and Z rotation.
        data5._Root_x = slider_x_.value;
        data5._Root_z = slider_z_.value;
        data5.LookAt_head = slider_head_.value;
        data5.LookAt_body = slider_body_.value;
        data5._sphere_target = sphere_target.transform.position;
        data5._sphere_lookat = sphere_lookat.transform.position;
        data5.Spine = sphere_Spine.transform.eulerAngles;
        data5.Head = sphere_Head.transform.eulerAngles;
        // The two slider values are truncated to whole numbers by the cast, e.g. 2.7 is saved as
        // 2.
        data5.slider_yubi = (int)slider_yubi_.value;
        data5.dropdown_yubi = dropdown_.value;
        data5.slider_h_sel = (int)slider_hf_.value;

        // The snapshot is taken before the dialog opens, so a cancelled dialog simply discards it.
        string filePath = "";
        // 保存ダイアログを開く。戻り値はファイルパス。
        filePath = FileDialogForWindows.SaveDialog("VRM2専用ポーズをSave", (Application.dataPath + ("/../pose2/VRM2_pose_" + System.DateTime.Now.ToString("MM-dd_HH-mm-ss")) + ".json"));

        // キャンセルなどで終了した場合は終了する。
        if (string.IsNullOrEmpty(filePath))
        {
            return;
        }

        var reader = JsonUtility.ToJson(data5);

        // Passing false overwrites any existing file instead of appending. WriteLine adds a line
        // break after the JSON.
        var writer = new StreamWriter(filePath, false);
        writer.WriteLine(reader);
        writer.Flush();
        writer.Close();
        writer.Dispose();
    }
}
