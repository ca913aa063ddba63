/*
 * Saves and restores a pose as JSON. Save copies the positions and rotations of eight marker
 * spheres, the target and look-at spheres, the spine and head spheres, and several slider and
 * dropdown values into a SaveData object, then writes it to a file chosen in a save dialog. Load
 * reads such a file and writes the values back. While it does so the VRM object is inactive, and
 * it is shown again at the end. Start must run first, since both paths use the references it finds
 * by name.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class p_test_1 : MonoBehaviour {

    private Text text_;
    private Text text_pose;
    private GameObject mode_Text;
    private GameObject pose_Text;

    Vector3 L_LowerArm;
    Vector3 R_LowerArm;
    Vector3 L_Hand;
    Vector3 R_Hand;
    Vector3 L_LowerLeg;
    Vector3 R_LowerLeg;
    Vector3 L_Foot;
    Vector3 R_Foot;

    string filePath;

    SaveData data;
    Animator animator;
    GameObject sphere_H_L;
    GameObject sphere_H_R;
    GameObject sphere_F_L;
    GameObject sphere_F_R;

    GameObject sphere_H1_L;
    GameObject sphere_H1_R;
    GameObject sphere_F1_L;
    GameObject sphere_F1_R;

    GameObject slider_s;
    Slider slider;

    GameObject slider_head;
    GameObject slider_body;
    Slider _slider_head;
    Slider _slider_body;

    GameObject slider_x;
    GameObject slider_z;
    Slider _slider_x;
    Slider _slider_z;

    GameObject sphere_target;
    GameObject sphere_Head;
    GameObject sphere_Spine;
    GameObject sphere_lookat;

    GameObject VRM;
    GameObject VRM0;

    Transform rightHandAnchor;
    Transform leftHandAnchor;
    Transform rightFootdAnchor;
    Transform leftFootAnchor;

    Transform rightHandAnchor1;
    Transform leftHandAnchor1;
    Transform rightFootdAnchor1;
    Transform leftFootAnchor1;

    [SerializeField]
    Slider _slider_fo;

    [SerializeField]
    GameObject Panel1;

    GameObject slider_yubi;
    Slider _slider_yubi;

    GameObject _Dropdown;
    Dropdown _dropdown;

    GameObject slider_hf;
    Slider _slider_hf;

    /// <summary>
    /// Every lookup is by object name, and a missing or inactive object leaves null, which makes
    /// the following GetComponent throw.
    /// </summary>
    public void Start () {

        VRM = GameObject.Find ("VRM");

        mode_Text = GameObject.Find ("Mode_Text");
        text_ = mode_Text.GetComponent<Text> ();

        pose_Text = GameObject.Find ("Pose_Text");
        text_pose = pose_Text.GetComponent<Text> ();

        sphere_H_L = GameObject.Find ("Sphere_H_L");
        sphere_H_R = GameObject.Find ("Sphere_H_R");
        sphere_F_L = GameObject.Find ("Sphere_F_L");
        sphere_F_R = GameObject.Find ("Sphere_F_R");

        sphere_H1_L = GameObject.Find ("Sphere_H1_L");
        sphere_H1_R = GameObject.Find ("Sphere_H1_R");
        sphere_F1_L = GameObject.Find ("Sphere_F1_L");
        sphere_F1_R = GameObject.Find ("Sphere_F1_R");

        slider_s = GameObject.Find ("Slider_s");
        slider = slider_s.GetComponent<Slider> ();

        slider_head = GameObject.Find ("Slider_head");
        slider_body = GameObject.Find ("Slider_body");
        _slider_head = slider_head.GetComponent<Slider> ();
        _slider_body = slider_body.GetComponent<Slider> ();

        slider_x = GameObject.Find ("Slider_Root_x");
        slider_z = GameObject.Find ("Slider_Root_z");
        _slider_x = slider_x.GetComponent<Slider> ();
        _slider_z = slider_z.GetComponent<Slider> ();

        sphere_target = GameObject.Find ("Sphere_target");
        sphere_Head = GameObject.Find ("Sphere_Head");
        sphere_Spine = GameObject.Find ("Sphere_Spine");
        sphere_lookat = GameObject.Find ("Sphere_lookat");

        slider_yubi = GameObject.Find ("Slider_yubi");
        _slider_yubi = slider_yubi.GetComponent<Slider> ();

        _Dropdown = GameObject.Find ("Dropdown_h_ani");
        _dropdown = _Dropdown.GetComponent<Dropdown> ();

        slider_hf = GameObject.Find ("Slider_hf");
        _slider_hf = slider_hf.GetComponent<Slider> ();

    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Positions of the H1 and F1 spheres go into the lower-arm and lower-leg fields. The H and F
    /// spheres give the hand and foot positions plus their world Euler angles. Root tilt, look-at
    /// weights, hand slider, finger slider and dropdown values are stored next to them.
    /// </summary>
    public void Save () {

        slider.value = 0f;

        rightHandAnchor = sphere_H_R.transform;
        leftHandAnchor = sphere_H_L.transform;
        rightFootdAnchor = sphere_F_R.transform;
        leftFootAnchor = sphere_F_L.transform;

        rightHandAnchor1 = sphere_H1_R.transform;
        leftHandAnchor1 = sphere_H1_L.transform;
        rightFootdAnchor1 = sphere_F1_R.transform;
        leftFootAnchor1 = sphere_F1_L.transform;

        data = new SaveData ();

        data._L_LowerArm = leftHandAnchor1.transform.position;
        data._R_LowerArm = rightHandAnchor1.transform.position;
        data._L_Hand = leftHandAnchor.transform.position;
        data._R_Hand = rightHandAnchor.transform.position;
        data._L_Hand_RO = leftHandAnchor.transform.eulerAngles;
        data._R_Hand_RO = rightHandAnchor.transform.eulerAngles;

        data._L_LowerLeg = leftFootAnchor1.transform.position;
        data._R_LowerLeg = rightFootdAnchor1.transform.position;
        data._L_Foot = leftFootAnchor.transform.position;
        data._R_Foot = rightFootdAnchor.transform.position;
        data._L_Foot_RO = leftFootAnchor.transform.eulerAngles;
        data._R_Foot_RO = rightFootdAnchor.transform.eulerAngles;

        data._Root_x = _slider_x.value;
        data._Root_z = _slider_z.value;

        data.LookAt_head = _slider_head.value;
        data.LookAt_body = _slider_body.value;
        data.slider_h_sel = _slider_hf.value;

        data._sphere_target = sphere_target.transform.position;
        data._sphere_lookat = sphere_lookat.transform.position;
        data.Spine = sphere_Spine.transform.eulerAngles;
        data.Head = sphere_Head.transform.eulerAngles;

        // The finger slider is truncated to an int, so 2.7 is saved as 2.
        data.slider_yubi = (int) _slider_yubi.value;
        data.dropdown_yubi = _dropdown.value;

        string filepath = "";
        // The suggested name carries a timestamp and sits in a pose1 folder beside the data
        // folder; cancelling returns before anything is written.
        filepath = FileDialogForWindows.SaveDialog("ポーズをSave" , Application.dataPath + "/../pose1/VRM1_pose_" + System.DateTime.Now.ToString ("MM-dd_HH-mm-ss") + ".json");

        if (string.IsNullOrEmpty (filepath)) {
            return;
        }

        // The whole pose is one JSON object, written as a single line.
        string jsonstr = JsonUtility.ToJson (data);

        StreamWriter writer;
        writer = new StreamWriter (filepath);
        writer.WriteLine (jsonstr);
        writer.Flush ();
        writer.Close ();
        writer.Dispose ();
    }

    /// <summary>
    /// Opens a file dialog limited to json files, shows the chosen file name and parses the file
    /// into SaveData. It then moves the spheres and sliders to the stored values and tilts the
    /// model root; success or failure is reported in the mode text.
    /// </summary>
    public void Load () {

        string filepath = "";
        filepath = FileDialogForWindows.FileDialog ("ポーズをLoad", new[] { "json" });

        if (string.IsNullOrEmpty (filepath)) {
            return;
        }
        text_pose.text = Path.GetFileName (filepath);

        FileInfo fi;
        fi = new FileInfo (filepath);
        StreamReader reader;
        reader = new StreamReader (fi.OpenRead ());
        string datastr = reader.ReadToEnd ();
        reader.Close ();
        // JsonUtility leaves any field missing from the file at its default, so a partial file
        // loads zeros for those fields. Reading and parsing happen outside the try below, so their
        // exceptions are not handled here.
        SaveData data = JsonUtility.FromJson<SaveData> (datastr);

        // The animator is enabled and the model deactivated while the spheres and sliders are
        // moved; the SetActive(true) at the end runs after both the success and the error path.
        animator = VRM.GetComponent<Animator> ();
        animator.enabled = true;

        VRM.SetActive (false);

        rightHandAnchor = sphere_H_R.transform;
        leftHandAnchor = sphere_H_L.transform;
        rightFootdAnchor = sphere_F_R.transform;
        leftFootAnchor = sphere_F_L.transform;

        rightHandAnchor1 = sphere_H1_R.transform;
        leftHandAnchor1 = sphere_H1_L.transform;
        rightFootdAnchor1 = sphere_F1_R.transform;
        leftFootAnchor1 = sphere_F1_L.transform;

        try {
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

            float root_x = data._Root_x;
            float root_z = data._Root_z;

            _slider_head.value = data.LookAt_head;
            _slider_body.value = data.LookAt_body;

            sphere_target.transform.position = data._sphere_target;
            sphere_lookat.transform.position = data._sphere_lookat;
            sphere_Spine.transform.eulerAngles = data.Spine;
            sphere_Head.transform.eulerAngles = data.Head;

            // Root rotation takes x and z from the file with y forced to 0, so saved values 10 and
            // -5 give (10, 0, -5).
            VRM.transform.localEulerAngles = new Vector3(root_x, 0f, root_z);

            _slider_x.value = data._Root_x;
            _slider_z.value = data._Root_z;

            _dropdown.value = (int)data.dropdown_yubi;
            _slider_yubi.value = data.slider_yubi;
            _slider_hf.value = (int) data.slider_h_sel;

            slider.value = 0.1f;

            sphere_H_L.transform.position = new Vector3 (leftHandAnchor.transform.position.x, leftHandAnchor.transform.position.y, leftHandAnchor.transform.position.z);
            sphere_H_R.transform.position = new Vector3 (rightHandAnchor.transform.position.x, rightHandAnchor.transform.position.y, rightHandAnchor.transform.position.z);
            sphere_F_L.transform.position = new Vector3 (leftFootAnchor.transform.position.x, leftFootAnchor.transform.position.y, leftFootAnchor.transform.position.z);
            sphere_F_R.transform.position = new Vector3 (rightFootdAnchor.transform.position.x, rightFootdAnchor.transform.position.y, rightFootdAnchor.transform.position.z);

            sphere_H1_L.transform.position = new Vector3 (leftHandAnchor1.transform.position.x, leftHandAnchor1.transform.position.y, leftHandAnchor1.transform.position.z);
            sphere_H1_R.transform.position = new Vector3 (rightHandAnchor1.transform.position.x, rightHandAnchor1.transform.position.y, rightHandAnchor1.transform.position.z);
            sphere_F1_L.transform.position = new Vector3 (leftFootAnchor1.transform.position.x, leftFootAnchor1.transform.position.y, leftFootAnchor1.transform.position.z);
            sphere_F1_R.transform.position = new Vector3 (rightFootdAnchor1.transform.position.x, rightFootdAnchor1.transform.position.y, rightFootdAnchor1.transform.position.z);

            // The model is put back at the world origin wherever it stood before.
            VRM.transform.position = new Vector3 (0f, 0f, 0f);
            slider.value = 0f;

            text_.text = "VRM1ポーズ読込完了";

        } catch {
            text_.text = "VRM1ポーズ読込エラー";
            VRM.transform.position = new Vector3 (0f, 0f, 0f);

        }

        GC.Collect ();
        Resources.UnloadUnusedAssets ();

        VRM.SetActive (true);

    }

}
