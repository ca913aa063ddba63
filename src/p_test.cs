/*
 * Saves and restores a pose of the model object named VRM as a JSON file, using Windows Forms file
 * dialogs. Start looks up the bones, the marker spheres, the sliders and the two status texts by
 * name, so it has to run before Save or Load. Save copies the local rotations of forearms, hands,
 * shins and feet, the slider values and the target sphere position into a SaveData, then writes it
 * with JsonUtility. Load reads such a file back, reapplies the rotations and sliders, and moves
 * the eight spheres onto the posed joints.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Windows.Forms;
using Application = UnityEngine.Application;

public class p_test : MonoBehaviour
{
    /// <summary>
    /// Status line that Load uses to report progress, success or error.
    /// </summary>
    Text text_;
    /// <summary>
    /// Shows the file name of the pose that was last saved or picked for loading.
    /// </summary>
    Text text_pose;
    private GameObject mode_Text;
    private GameObject pose_Text;


    /// <summary>
    /// Bone objects of the model, filled in by Start: body bones by their full path under VRM/Root,
    /// finger bones by bare name.
    /// </summary>
    [Header("オブジェクト　アサインとか")]
    private GameObject j_Bip_C_Head;
    private GameObject j_Bip_C_Neck;
    private GameObject j_Bip_C_UpperChest;
    private GameObject j_Bip_C_Chest;
    private GameObject j_Bip_C_Spine;
    private GameObject j_Bip_L_Shoulder;
    private GameObject j_Bip_R_Shoulder;
    private GameObject j_Bip_L_UpperArm;
    private GameObject j_Bip_R_UpperArm;
    private GameObject j_Bip_L_LowerArm;
    private GameObject j_Bip_R_LowerArm;
    private GameObject j_Bip_L_Hand;
    private GameObject j_Bip_R_Hand;
    private GameObject j_Bip_C_Hips;
    private GameObject j_Bip_L_UpperLeg;
    private GameObject j_Bip_R_UpperLeg;
    private GameObject j_Bip_L_LowerLeg;
    private GameObject j_Bip_R_LowerLeg;
    private GameObject j_Bip_L_Foot;
    private GameObject j_Bip_R_Foot;
    private GameObject j_Bip_L_ToeBase;
    private GameObject j_Bip_R_ToeBase;
    private GameObject j_Bip_L_Thumb1;
    private GameObject j_Bip_L_Thumb2;
    private GameObject j_Bip_L_Thumb3;
    private GameObject j_Bip_L_Index1;
    private GameObject j_Bip_L_Index2;
    private GameObject j_Bip_L_Index3;
    private GameObject j_Bip_L_Middle1;
    private GameObject j_Bip_L_Middle2;
    private GameObject j_Bip_L_Middle3;
    private GameObject j_Bip_L_Ring1;
    private GameObject j_Bip_L_Ring2;
    private GameObject j_Bip_L_Ring3;
    private GameObject j_Bip_L_Little1;
    private GameObject j_Bip_L_Little2;
    private GameObject j_Bip_L_Little3;
    private GameObject j_Bip_R_Thumb1;
    private GameObject j_Bip_R_Thumb2;
    private GameObject j_Bip_R_Thumb3;
    private GameObject j_Bip_R_Index1;
    private GameObject j_Bip_R_Index2;
    private GameObject j_Bip_R_Index3;
    private GameObject j_Bip_R_Middle1;
    private GameObject j_Bip_R_Middle2;
    private GameObject j_Bip_R_Middle3;
    private GameObject j_Bip_R_Ring1;
    private GameObject j_Bip_R_Ring2;
    private GameObject j_Bip_R_Ring3;
    private GameObject j_Bip_R_Little1;
    private GameObject j_Bip_R_Little2;
    private GameObject j_Bip_R_Little3;


    [Header("オブジェクト トランスフォームぽい")]
    private Vector3 Neck;
    private Vector3 Head;
    private Vector3 UpperChest;
    private Vector3 Chest;
    private Vector3 Spine;
    private Vector3 L_Shoulder;
    private Vector3 R_Shoulder;
    private Vector3 L_UpperArm;
    private Vector3 R_UpperArm;
    private Vector3 L_LowerArm;
    private Vector3 R_LowerArm;
    private Vector3 L_Hand;
    private Vector3 R_Hand;
    private Vector3 Hips;
    private Vector3 L_UpperLeg;
    private Vector3 R_UpperLeg;
    private Vector3 L_LowerLeg;
    private Vector3 R_LowerLeg;
    private Vector3 L_Foot;
    private Vector3 R_Foot;
    private Vector3 L_ToeBase;
    private Vector3 R_ToeBase;

    private GameObject mainCamObj;

    string filePath;

    /// <summary>
    /// Holds the SaveData that Save builds most recently. Load reads into its own local of the same
    /// name, so this field is not changed by a load.
    /// </summary>
    SaveData data;
    Animator animator;


    /// <summary>
    /// Marker spheres that Load places on joints: H and F go on hands and feet, H1 and F1 go on
    /// forearms and shins.
    /// </summary>
    [Header("IKで固定してるやつたち")]
    private GameObject sphere_H_L;
    private GameObject sphere_H_R;
    private GameObject sphere_F_L;
    private GameObject sphere_F_R;
    private GameObject sphere_H1_L;
    private GameObject sphere_H1_R;
    private GameObject sphere_F1_L;
    private GameObject sphere_F1_R;
    /// <summary>
    /// Slider_s and the sliders for head look-at, body look-at and root X and Z tilt. Save and Load
    /// read and write their values.
    /// </summary>
    private GameObject slider_s;
    private Slider slider;
    Slider _slider_head;
    Slider _slider_body;
    Slider _slider_x;
    Slider _slider_z;


    [Header("顔回り")]
    private GameObject slider_head;
    private GameObject slider_body;
    private GameObject slider_x;
    private GameObject slider_z;
    private GameObject sphere_target;
    private GameObject sphere_lookat;
    private GameObject VRM;
    private GameObject VRM0;

    /// <summary>
    /// Load points these at the transforms of the matching spheres, in both its success path and
    /// its error path.
    /// </summary>
    Transform rightHandAnchor;
    Transform leftHandAnchor;
    Transform rightFootdAnchor;
    Transform leftFootAnchor;

    Transform rightHandAnchor1;
    Transform leftHandAnchor1;
    Transform rightFootdAnchor1;
    Transform leftFootAnchor1;

    // Start is called before the first frame update
    public void Start()
    {
        // GameObject.Find returns null for objects that are missing or inactive, and the
        // GetComponent calls on these results would then throw. These objects must be present and
        // active when Start runs.
        VRM = GameObject.Find("VRM");
        mode_Text = GameObject.Find("Mode_Text");
        text_ = mode_Text.GetComponent<Text>();
        pose_Text = GameObject.Find("Pose_Text");
        text_pose = pose_Text.GetComponent<Text>();

        // A path containing slashes is matched against the hierarchy below the root object VRM, so
        // these lookups depend on that exact bone nesting.
        j_Bip_C_Head = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_C_Neck/J_Bip_C_Head");
        j_Bip_C_Neck = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_C_Neck");
        j_Bip_C_UpperChest = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest");
        j_Bip_C_Chest = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest");
        j_Bip_C_Spine = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine");
        j_Bip_L_Shoulder = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder");
        j_Bip_R_Shoulder = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_R_Shoulder");
        j_Bip_L_UpperArm = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder/J_Bip_L_UpperArm");
        j_Bip_R_UpperArm = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_R_Shoulder/J_Bip_R_UpperArm");
        j_Bip_L_LowerArm = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder/J_Bip_L_UpperArm/J_Bip_L_LowerArm");
        j_Bip_R_LowerArm = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_R_Shoulder/J_Bip_R_UpperArm/J_Bip_R_LowerArm");
        j_Bip_L_Hand = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder/J_Bip_L_UpperArm/J_Bip_L_LowerArm/J_Bip_L_Hand");
        j_Bip_R_Hand = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_R_Shoulder/J_Bip_R_UpperArm/J_Bip_R_LowerArm/J_Bip_R_Hand");
        j_Bip_C_Hips = GameObject.Find("VRM/Root/J_Bip_C_Hips");
        j_Bip_L_UpperLeg = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_L_UpperLeg");
        j_Bip_R_UpperLeg = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_R_UpperLeg");
        j_Bip_L_LowerLeg = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_L_UpperLeg/J_Bip_L_LowerLeg");
        j_Bip_R_LowerLeg = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_R_UpperLeg/J_Bip_R_LowerLeg");
        j_Bip_L_Foot = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_L_UpperLeg/J_Bip_L_LowerLeg/J_Bip_L_Foot");
        j_Bip_R_Foot = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_R_UpperLeg/J_Bip_R_LowerLeg/J_Bip_R_Foot");
        j_Bip_L_ToeBase = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_L_UpperLeg/J_Bip_L_LowerLeg/J_Bip_L_Foot/J_Bip_L_ToeBase");
        j_Bip_R_ToeBase = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_R_UpperLeg/J_Bip_R_LowerLeg/J_Bip_R_Foot/J_Bip_R_ToeBase");
        // Finger bones are found by bare name. Find returns the first active object it meets with
        // that name, wherever it sits in the scene.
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
        
        mainCamObj = GameObject.Find("Main Camera");

        // Animator taken from the same GameObject this script sits on.
        animator = GetComponent<Animator>();

        sphere_H_L = GameObject.Find("Sphere_H_L");
        sphere_H_R = GameObject.Find("Sphere_H_R");
        sphere_F_L = GameObject.Find("Sphere_F_L");
        sphere_F_R = GameObject.Find("Sphere_F_R");

        sphere_H1_L = GameObject.Find("Sphere_H1_L");
        sphere_H1_R = GameObject.Find("Sphere_H1_R");
        sphere_F1_L = GameObject.Find("Sphere_F1_L");
        sphere_F1_R = GameObject.Find("Sphere_F1_R");
        slider_s = GameObject.Find("Slider_s");
        // Slider_s is the slider that Save sets to 0 and Load sets to 0.1.
        slider = slider_s.GetComponent<Slider>();
        slider_head = GameObject.Find("Slider_head");
        slider_body = GameObject.Find("Slider_body");
        _slider_head = slider_head.GetComponent<Slider>();
        _slider_body = slider_body.GetComponent<Slider>();

        slider_x = GameObject.Find("Slider_Root_x");
        slider_z = GameObject.Find("Slider_Root_z");
        _slider_x = slider_x.GetComponent<Slider>();
        _slider_z = slider_z.GetComponent<Slider>();

        sphere_target = GameObject.Find("Sphere_target");
        sphere_lookat = GameObject.Find("Sphere_lookat");
    }

    // Update is called once per frame
    void Update()
    {

    }

    
    public void Save()
    {
        // This reset runs before the dialog opens, so it takes effect even when the user cancels.
        slider.value = 0;


        // Only the distal limb bones are captured, as localEulerAngles, meaning degrees relative
        // to each bone's parent. Upper arms, upper legs, spine and head are not stored here.
        data = new SaveData();
        data._L_LowerArm = j_Bip_L_LowerArm.transform.localEulerAngles;
        data._R_LowerArm = j_Bip_R_LowerArm.transform.localEulerAngles;
        data._L_Hand = j_Bip_L_Hand.transform.localEulerAngles;
        data._R_Hand = j_Bip_R_Hand.transform.localEulerAngles;

        data._L_LowerLeg = j_Bip_L_LowerLeg.transform.localEulerAngles;
        data._R_LowerLeg = j_Bip_R_LowerLeg.transform.localEulerAngles;
        data._L_Foot = j_Bip_L_Foot.transform.localEulerAngles;
        data._R_Foot = j_Bip_R_Foot.transform.localEulerAngles;
        
        // The root tilt sliders are stored as plain floats. Load applies them directly as the
        // model's X and Z Euler angles.
        data._Root_x = _slider_x.value;
        data._Root_z = _slider_z.value;

        data.LookAt_head = _slider_head.value;
        data.LookAt_body = _slider_body.value;

        // World-space position. Load writes it back as a world position.
        data._sphere_target = sphere_target.transform.position;


        SaveFileDialog sfd = new SaveFileDialog();
        sfd.Filter = "json|*.json";
        sfd.Title = "ポーズをSave";
        sfd.InitialDirectory = "pose/";
        // The default name is built from month, day, hour and minute (format MMdd_HHmm), so two
        // saves within the same minute suggest the same name.
        sfd.FileName = "pose" + System.DateTime.Now.ToString("MMdd_HHmm");
        string path = "";


        // Cancelling returns before anything is written. The SaveData built above stays in the
        // field anyway.
        if (sfd.ShowDialog() == DialogResult.OK)
        {
            path = sfd.FileName;
            text_pose.text = System.IO.Path.GetFileName(path);            //保存
        }
        else
        {
            return;
        }
        
        // JsonUtility serializes the public fields of SaveData. WriteLine adds a trailing newline
        // after the JSON.
        string json = JsonUtility.ToJson(data);
        // If the chosen path cannot be opened, the StreamWriter constructor throws out of Save,
        // after the pose text has already been updated.
        StreamWriter w = new StreamWriter(path);
        w.WriteLine(json);
        w.Flush();
        w.Close();
        w.Dispose();
        

    }

    public void Load()
    {
        OpenFileDialog ofd = new OpenFileDialog();
        ofd.Filter = "json|*.json";
        ofd.Title = "旧ポーズをLoad";
        ofd.InitialDirectory = "pose/";
        string path = "";


        // On cancel, Load returns before touching either text or the model.
        if (ofd.ShowDialog() == DialogResult.OK)
        {
            text_.text = "ポーズ読込中・・";
            path = ofd.FileName;
            text_pose.text = System.IO.Path.GetFileName(path);
        }
        else
        {
            return;
        }

        // The file is read outside the try block. A read failure therefore throws out of Load
        // while the status still shows the in-progress message, and before VRM is deactivated.
        FileInfo fi = new FileInfo(path);
        StreamReader r = new StreamReader(fi.OpenRead());

        string json = r.ReadToEnd();
        r.Close();
        // This local shadows the data field, so restoring a pose leaves the last saved data
        // untouched.
        SaveData data = JsonUtility.FromJson<SaveData>(json);
        // The model stays inactive while it is being reposed. Setting transforms on inactive
        // objects still moves them.
        VRM.SetActive(false);

        
        try
        {
            // The model is placed at x = -1.4 while the joint positions are taken. It is moved
            // back to the origin further down.
            VRM.transform.position = new Vector3(-1.4f, 0, 0);

            // Rotations are written back in the same local space they were read from in Save.
            j_Bip_L_LowerArm.transform.localEulerAngles = data._L_LowerArm;
            j_Bip_R_LowerArm.transform.localEulerAngles = data._R_LowerArm;
            j_Bip_L_Hand.transform.localEulerAngles = data._L_Hand;
            j_Bip_R_Hand.transform.localEulerAngles = data._R_Hand;
            j_Bip_L_LowerLeg.transform.localEulerAngles = data._L_LowerLeg;
            j_Bip_R_LowerLeg.transform.localEulerAngles = data._R_LowerLeg;
            j_Bip_L_Foot.transform.localEulerAngles = data._L_Foot;
            j_Bip_R_Foot.transform.localEulerAngles = data._R_Foot;
            float x = data._Root_x;
            float z = data._Root_z;
            // Setting Slider.value from code raises onValueChanged whenever the value actually
            // changes, so any listeners on these sliders run at this point.
            _slider_head.value = data.LookAt_head;
            _slider_body.value = data.LookAt_body;
            sphere_target.transform.position = data._sphere_target;
            // The root tilt values become the model's X and Z local angles. Its Y angle is forced
            // to 0.
            VRM.transform.localEulerAngles = new Vector3(x, 0, z);
            _slider_x.value = data._Root_x;
            _slider_z.value = data._Root_z;
            slider.value = 0.1f;

            // Each sphere is set to the world position of its joint. This is read only after all
            // rotations and the root tilt are applied, so it reflects the loaded pose.
            sphere_H_L.transform.position = new Vector3(j_Bip_L_Hand.transform.position.x, j_Bip_L_Hand.transform.position.y, j_Bip_L_Hand.transform.position.z);
            sphere_H_R.transform.position = new Vector3(j_Bip_R_Hand.transform.position.x, j_Bip_R_Hand.transform.position.y, j_Bip_R_Hand.transform.position.z);
            sphere_F_L.transform.position = new Vector3(j_Bip_L_Foot.transform.position.x, j_Bip_L_Foot.transform.position.y, j_Bip_L_Foot.transform.position.z);
            sphere_F_R.transform.position = new Vector3(j_Bip_R_Foot.transform.position.x, j_Bip_R_Foot.transform.position.y, j_Bip_R_Foot.transform.position.z);
            sphere_H1_L.transform.position = new Vector3(j_Bip_L_LowerArm.transform.position.x, j_Bip_L_LowerArm.transform.position.y, j_Bip_L_LowerArm.transform.position.z);
            sphere_H1_R.transform.position = new Vector3(j_Bip_R_LowerArm.transform.position.x, j_Bip_R_LowerArm.transform.position.y, j_Bip_R_LowerArm.transform.position.z);
            sphere_F1_L.transform.position = new Vector3(j_Bip_L_LowerLeg.transform.position.x, j_Bip_L_LowerLeg.transform.position.y, j_Bip_L_LowerLeg.transform.position.z);
            sphere_F1_R.transform.position = new Vector3(j_Bip_R_LowerLeg.transform.position.x, j_Bip_R_LowerLeg.transform.position.y, j_Bip_R_LowerLeg.transform.position.z);

            // The look-at sphere is reset to zero rotation at (0, 1, 0.2) on every load, whatever
            // the file holds.
            sphere_lookat.transform.localEulerAngles = new Vector3(0,0,0);
            sphere_lookat.transform.position = new Vector3(0, 1, 0.2f);
           
            // Moving the root by +1.4 in world X moves every joint by the same +1.4. The spheres
            // are not children of the model, so they stay behind unless shifted.
            VRM.transform.position = new Vector3(0, 0, 0);

            // Each sphere gets the same +1.4 so it lands back on its joint. Example: a hand at
            // world x = -1.0 while the model sits at -1.4 is at x = 0.4 after the move, and the
            // sphere goes from -1.0 to 0.4 with it.
            Vector3 pos = sphere_H_L.transform.position;
            pos.x += 1.4f;
            sphere_H_L.transform.position = pos;
            pos = sphere_H_R.transform.position;
            pos.x += 1.4f;
            sphere_H_R.transform.position = pos;
            pos = sphere_F_L.transform.position;
            pos.x += 1.4f;
            sphere_F_L.transform.position = pos;
            pos = sphere_F_R.transform.position;
            pos.x += 1.4f;
            sphere_F_R.transform.position = pos;
            pos = sphere_H1_L.transform.position;
            pos.x += 1.4f;
            sphere_H1_L.transform.position = pos;
            pos = sphere_H1_R.transform.position;
            pos.x += 1.4f;
            sphere_H1_R.transform.position = pos;
            pos = sphere_F1_L.transform.position;
            pos.x += 1.4f;
            sphere_F1_L.transform.position = pos;
            pos = sphere_F1_R.transform.position;
            pos.x += 1.4f;
            sphere_F1_R.transform.position = pos;

            rightHandAnchor = sphere_H_R.transform;
            leftHandAnchor = sphere_H_L.transform;
            rightFootdAnchor = sphere_F_R.transform;
            leftFootAnchor = sphere_F_L.transform;
            rightHandAnchor1 = sphere_H1_R.transform;
            leftHandAnchor1 = sphere_H1_L.transform;
            rightFootdAnchor1 = sphere_F1_R.transform;
            leftFootAnchor1 = sphere_F1_L.transform;

            // Reached only when every step in the try block succeeded.
            text_.text = "VRM1ポーズ読込完了";

        }
        catch
        {
            // Any exception in the try block lands here, for example a bone or sphere that Start
            // did not find. Rotations and slider values set before the failure are kept. Only the
            // root position and the right-hand sphere are reset to the origin.
            text_.text = "VRM1ポーズ読込エラー";

            VRM.transform.position = new Vector3(0, 0, 0);

            sphere_H_R.transform.position = new Vector3(0, 0, 0);
            rightHandAnchor = sphere_H_R.transform;
            leftHandAnchor = sphere_H_L.transform;
            rightFootdAnchor = sphere_F_R.transform;
            leftFootAnchor = sphere_F_L.transform;
            rightHandAnchor1 = sphere_H1_R.transform;
            leftHandAnchor1 = sphere_H1_L.transform;
            rightFootdAnchor1 = sphere_F1_R.transform;
            leftFootAnchor1 = sphere_F1_L.transform;
            // The model is reactivated here and again at the end of Load, so it is active after
            // either path.
            VRM.SetActive(true);
        }

        // Runs after both the success and the error path. It forces a garbage collection and
        // unloads assets no longer referenced before the model is shown again.
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
        VRM.SetActive(true);
    }
}

/// <summary>
/// Flat record that JsonUtility turns into and out of JSON. Only public fields of a class marked
/// Serializable are written, and each field keeps its default zero value when Save does not set it.
/// </summary>
[System.Serializable]
public class SaveData
{
    /// <summary>
    /// Local Euler angles in degrees, as read from the bone transforms.
    /// </summary>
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


    /// <summary>
    /// Root tilt slider values. Load uses them as the model's X and Z Euler angles in degrees.
    /// </summary>
    public float _Root_x;
    public float _Root_z;

    /// <summary>
    /// Values of the head and body look-at sliders.
    /// </summary>
    public float LookAt_head;
    public float LookAt_body;

    /// <summary>
    /// World position of the target sphere.
    /// </summary>
    public Vector3 _sphere_target;
    public Vector3 _sphere_lookat;

    public Vector3 _sphere_target_rot;
    public Vector3 _sphere_lookat_rot;

    public float slider_yubi;
    public float dropdown_yubi;
    public Vector3 Head;
    public Vector3 Spine;

    public float slider_h_sel;
}
