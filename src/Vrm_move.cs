/*
 * Moves and turns a model named "VRM-0" together with eight marker spheres whose names end in
 * "-1", driven by flags that the public press and release handlers set and clear. Each frame,
 * Update reads the speed slider and applies every held translation along world axes. It then
 * restores the spheres' orientations and applies any held yaw turn. A second model named "VRM" and
 * its unsuffixed spheres turn along only while the rotation toggle is on. Sphere_rot separately
 * tilts the eight spheres from two root sliders, and Update does nothing until both models exist
 * in the scene.
 */
using UnityEngine;
using UnityEngine.Windows; //デスクトップアプリにするには必須
using UnityEngine.UI; //これがないとInputFieldは使えない
using System; //追加
using System.Windows.Forms;
using UniVRM10;
using System.Net.Sockets;

public class Vrm_move : MonoBehaviour
{
    /// <summary>
    /// Marker spheres with the "-1" suffix. Update moves them with vrm and swings them around it,
    /// and Sphere_rot tilts them. The target and lookat spheres only take the straight-line moves.
    /// </summary>
    GameObject sphere_H_L_1;
    GameObject sphere_H_R_1 ;
    GameObject sphere_F_L_1;
    GameObject sphere_F_R_1;
    GameObject sphere_H1_L_1;
    GameObject sphere_H1_R_1;
    GameObject sphere_F1_L_1;
    GameObject sphere_F1_R_1;
    GameObject sphere_target_1;
    GameObject sphere_lookat_1;

    /// <summary>
    /// Unsuffixed spheres. This component only swings them around vrm_m, and only while the
    /// rotation toggle is on. It never moves them in a straight line.
    /// </summary>
    GameObject sphere_H_L;
    GameObject sphere_H_R;
    GameObject sphere_F_L;
    GameObject sphere_F_R;
    GameObject sphere_H1_L;
    GameObject sphere_H1_R;
    GameObject sphere_F1_L;
    GameObject sphere_F1_R;
    GameObject sphere_target;
    GameObject sphere_lookat;

    // Use this for initialization
    void Start()
    {
        // Every lookup is by exact scene name, and GameObject.Find gives null for a missing or
        // inactive object. Update reads the transforms of all these spheres, so each one must be
        // present.
        sphere_H_L_1 = GameObject.Find("Sphere_H_L-1");
        sphere_H_R_1 = GameObject.Find("Sphere_H_R-1");
        sphere_F_L_1 = GameObject.Find("Sphere_F_L-1");
        sphere_F_R_1 = GameObject.Find("Sphere_F_R-1");
        sphere_H1_L_1 = GameObject.Find("Sphere_H1_L-1");
        sphere_H1_R_1 = GameObject.Find("Sphere_H1_R-1");
        sphere_F1_L_1 = GameObject.Find("Sphere_F1_L-1");
        sphere_F1_R_1 = GameObject.Find("Sphere_F1_R-1");
        sphere_target_1 = GameObject.Find("Sphere_target-1");
        sphere_lookat_1 = GameObject.Find("Sphere_lookat-1");

        sphere_H_L = GameObject.Find("Sphere_H_L");
        sphere_H_R = GameObject.Find("Sphere_H_R");
        sphere_F_L = GameObject.Find("Sphere_F_L");
        sphere_F_R = GameObject.Find("Sphere_F_R");
        sphere_H1_L = GameObject.Find("Sphere_H1_L");
        sphere_H1_R = GameObject.Find("Sphere_H1_R");
        sphere_F1_L = GameObject.Find("Sphere_F1_L");
        sphere_F1_R = GameObject.Find("Sphere_F1_R");
        sphere_target = GameObject.Find("Sphere_target");
        sphere_lookat = GameObject.Find("Sphere_lookat");

        // The toggle and the speed slider are used right after their lookups, so both must exist
        // in the scene when Start runs.
        _Toggle_vrm_rot = GameObject.Find("Toggle_vrm_rot");
        _toggle_vrm_rot = _Toggle_vrm_rot.GetComponent<Toggle>();

        slider_v1_sp = GameObject.Find("Slider_v1_sp");
        _slider_v1_sp = slider_v1_sp.GetComponent<Slider>();
    }

    /// <summary>
    /// Held-button flags. Each stays true from its press handler until its matching _off handler
    /// runs, and Update applies that motion on every frame in between. Opposite flags can both be
    /// true, and their steps then cancel.
    /// </summary>
    bool sw_up = false ;
    bool sw_down = false ;

    bool sw_left = false ;
    bool sw_right = false ;
    
    bool sw_forward = false ;
    bool sw_back = false ;

    bool sw_cw = false ;
    bool sw_ccw = false ;

    /// <summary>
    /// Pivot points for the RotateAround calls. Each is refreshed from its model's position just
    /// before it is used in a turning block.
    /// </summary>
    Vector3 targetPos;
    Vector3 targetPos_m;
    
    /// <summary>
    /// vrm is looked up as "VRM-0" and vrm_m as "VRM". Update resolves both lazily, so they can be
    /// created after Start runs.
    /// </summary>
    GameObject vrm;
    GameObject vrm_m;

    /// <summary>
    /// Root-bone sliders read by Sphere_rot. They are looked up on its first call, not in Start.
    /// </summary>
    GameObject slider_x;
    GameObject slider_z;
    Slider _slider_x;
    Slider _slider_z;

    GameObject _Toggle_vrm_rot;
    Toggle _toggle_vrm_rot;

    GameObject slider_v1_sp;
    Slider _slider_v1_sp;
    /// <summary>
    /// Speed from the speed slider. It is used as units per second for moves, and is multiplied by
    /// 50 to give degrees per second for turns.
    /// </summary>
    float sp;

    GameObject slider_hf;
    Slider _slider_hf;
    GameObject slider_hf_1;
    Slider _slider_hf_1;

    // Update is called once per frame
    void Update()
    {
        // Each lookup is retried every frame until it succeeds. The early return keeps the code
        // below, which uses both vrm and vrm_m, from running before both exist.
        if (vrm == null) {
            vrm = GameObject.Find("VRM-0");
        }
        if (vrm == null) {
            return;
        }

        if (vrm_m == null) {
            vrm_m = GameObject.Find("VRM");
        }
        if (vrm_m == null) {
            return;
        }

        // Looked up only while the field is still null, so GetComponent runs once for each
        // successful lookup.
        if (slider_hf == null) {
            slider_hf = GameObject.Find("Slider_hf");
            _slider_hf = slider_hf.GetComponent<Slider>();
        }
        if (slider_hf_1 == null) {
            slider_hf_1 = GameObject.Find("Slider_hf_1");
            _slider_hf_1 = slider_hf_1.GetComponent<Slider>();
        }

        if (slider_v1_sp == null) {
            slider_v1_sp = GameObject.Find("Slider_v1_sp");
            _slider_v1_sp = slider_v1_sp.GetComponent<Slider>();
        }

        // Read once here, so every motion in this frame uses the same speed.
        sp = _slider_v1_sp.value;

        float cur_rotY = vrm.transform.eulerAngles.y;
        // Only the eight limb spheres are captured. Target and lookat are not in this list, so
        // their orientation is never saved or restored here.
        GameObject[] spheres_1 = { sphere_H_L_1, sphere_H_R_1, sphere_F_L_1, sphere_F_R_1, sphere_H1_L_1, sphere_H1_R_1, sphere_F1_L_1, sphere_F1_R_1 };
        // The move blocks zero these spheres' rotations so that their local axes match the world
        // axes. These saved world rotations are written back after all the move blocks have run.
        Quaternion[] rots_1 = Array.ConvertAll(spheres_1, s => s.transform.rotation); //移動の後で球の向きを戻す

        if (sw_up) {
            // Setting the world rotation to zero makes vrm.transform.up equal to world up, so the
            // step follows world Y whatever the model's yaw or tilt. temp holds the original
            // rotation so it can be put back afterwards.
            Vector3 temp = vrm.transform.eulerAngles;
            vrm.transform.eulerAngles = new Vector3(0,0,0);

            sphere_H_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H1_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H1_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F1_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F1_R_1.transform.eulerAngles = new Vector3(0,0,0);

            // The step length is sp times the frame time: with sp = 2 and deltaTime = 0.02, the
            // step is 0.04 units. The sign here is negative, so this flag moves everything along
            // negative world Y.
            vrm.transform.position += vrm.transform.up * -sp * Time.deltaTime;

            sphere_H_L_1.transform.position += sphere_H_L_1.transform.up * -sp * Time.deltaTime;
            sphere_H_R_1.transform.position += sphere_H_R_1.transform.up * -sp * Time.deltaTime;
            sphere_F_L_1.transform.position += sphere_F_L_1.transform.up * -sp * Time.deltaTime;
            sphere_F_R_1.transform.position += sphere_F_R_1.transform.up * -sp * Time.deltaTime;
            sphere_H1_L_1.transform.position += sphere_H1_L_1.transform.up * -sp * Time.deltaTime;
            sphere_H1_R_1.transform.position += sphere_H1_R_1.transform.up * -sp * Time.deltaTime;
            sphere_F1_L_1.transform.position += sphere_F1_L_1.transform.up * -sp * Time.deltaTime;
            sphere_F1_R_1.transform.position += sphere_F1_R_1.transform.up * -sp * Time.deltaTime;
            // Target and lookat use sphere_F1_R_1's axis, which equals the world axis after the
            // zeroing above, so they shift by the same vector as the rest.
            sphere_target_1.transform.position += sphere_F1_R_1.transform.up * -sp * Time.deltaTime;
            sphere_lookat_1.transform.position += sphere_F1_R_1.transform.up * -sp * Time.deltaTime;

            // The last assignment sets the rotation to temp, so vrm ends the step with the
            // orientation it had before it.
            vrm.transform.eulerAngles = new Vector3(0,cur_rotY,0);
            vrm.transform.eulerAngles = temp;
        }

        if (sw_down) {
            Vector3 temp = vrm.transform.eulerAngles;
            vrm.transform.eulerAngles = new Vector3(0,0,0);

            sphere_H_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H1_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H1_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F1_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F1_R_1.transform.eulerAngles = new Vector3(0,0,0);

            // Positive sign, so this flag moves everything along positive world Y.
            vrm.transform.position += vrm.transform.up * sp * Time.deltaTime;

            sphere_H_L_1.transform.position += sphere_H_L_1.transform.up * sp * Time.deltaTime;
            sphere_H_R_1.transform.position += sphere_H_R_1.transform.up * sp * Time.deltaTime;
            sphere_F_L_1.transform.position += sphere_F_L_1.transform.up * sp * Time.deltaTime;
            sphere_F_R_1.transform.position += sphere_F_R_1.transform.up * sp * Time.deltaTime;
            sphere_H1_L_1.transform.position += sphere_H1_L_1.transform.up * sp * Time.deltaTime;
            sphere_H1_R_1.transform.position += sphere_H1_R_1.transform.up * sp * Time.deltaTime;
            sphere_F1_L_1.transform.position += sphere_F1_L_1.transform.up * sp * Time.deltaTime;
            sphere_F1_R_1.transform.position += sphere_F1_R_1.transform.up * sp * Time.deltaTime;
            sphere_target_1.transform.position += sphere_F1_R_1.transform.up * sp * Time.deltaTime;
            sphere_lookat_1.transform.position += sphere_F1_R_1.transform.up * sp * Time.deltaTime;

            vrm.transform.eulerAngles = new Vector3(0,cur_rotY,0);
            vrm.transform.eulerAngles = temp;
        }

        if (sw_forward) {
            Vector3 temp = vrm.transform.eulerAngles;
            vrm.transform.eulerAngles = new Vector3(0,0,0);

            sphere_H_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H1_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H1_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F1_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F1_R_1.transform.eulerAngles = new Vector3(0,0,0);
            
            // Negative sign along world forward, so this flag moves everything along negative
            // world Z.
            vrm.transform.position += vrm.transform.forward * -sp * Time.deltaTime;

            sphere_H_L_1.transform.position += sphere_H_L_1.transform.forward * -sp * Time.deltaTime;
            sphere_H_R_1.transform.position += sphere_H_R_1.transform.forward * -sp * Time.deltaTime;
            sphere_F_L_1.transform.position += sphere_F_L_1.transform.forward * -sp * Time.deltaTime;
            sphere_F_R_1.transform.position += sphere_F_R_1.transform.forward * -sp * Time.deltaTime;
            sphere_H1_L_1.transform.position += sphere_H1_L_1.transform.forward * -sp * Time.deltaTime;
            sphere_H1_R_1.transform.position += sphere_H1_R_1.transform.forward * -sp * Time.deltaTime;
            sphere_F1_L_1.transform.position += sphere_F1_L_1.transform.forward * -sp * Time.deltaTime;
            sphere_F1_R_1.transform.position += sphere_F1_R_1.transform.forward * -sp * Time.deltaTime;
            sphere_target_1.transform.position += sphere_F1_R_1.transform.forward * -sp * Time.deltaTime;
            sphere_lookat_1.transform.position += sphere_F1_R_1.transform.forward * -sp * Time.deltaTime;

            vrm.transform.eulerAngles = new Vector3(0,cur_rotY,0);
            vrm.transform.eulerAngles = temp;
        }

        if (sw_back) {
            Vector3 temp = vrm.transform.eulerAngles;
            vrm.transform.eulerAngles = new Vector3(0,0,0);

            sphere_H_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H1_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H1_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F1_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F1_R_1.transform.eulerAngles = new Vector3(0,0,0);

            // Positive sign, so this flag moves everything along positive world Z.
            vrm.transform.position += vrm.transform.forward * sp * Time.deltaTime;

            sphere_H_L_1.transform.position += sphere_H_L_1.transform.forward * sp * Time.deltaTime;
            sphere_H_R_1.transform.position += sphere_H_R_1.transform.forward * sp * Time.deltaTime;
            sphere_F_L_1.transform.position += sphere_F_L_1.transform.forward * sp * Time.deltaTime;
            sphere_F_R_1.transform.position += sphere_F_R_1.transform.forward * sp * Time.deltaTime;
            sphere_H1_L_1.transform.position += sphere_H1_L_1.transform.forward * sp * Time.deltaTime;
            sphere_H1_R_1.transform.position += sphere_H1_R_1.transform.forward * sp * Time.deltaTime;
            sphere_F1_L_1.transform.position += sphere_F1_L_1.transform.forward * sp * Time.deltaTime;
            sphere_F1_R_1.transform.position += sphere_F1_R_1.transform.forward * sp * Time.deltaTime;
            sphere_target_1.transform.position += sphere_F1_R_1.transform.forward * sp * Time.deltaTime;
            sphere_lookat_1.transform.position += sphere_F1_R_1.transform.forward * sp * Time.deltaTime;

            vrm.transform.eulerAngles = new Vector3(0,cur_rotY,0);
            vrm.transform.eulerAngles = temp;
        }

        if (sw_left) {
            Vector3 temp = vrm.transform.eulerAngles;
            vrm.transform.eulerAngles = new Vector3(0,0,0);

            sphere_H_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H1_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H1_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F1_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F1_R_1.transform.eulerAngles = new Vector3(0,0,0);

            // Positive sign along world right, so this flag moves everything along positive world
            // X.
            vrm.transform.position += vrm.transform.right * sp * Time.deltaTime;

            sphere_H_L_1.transform.position += sphere_H_L_1.transform.right * sp * Time.deltaTime;
            sphere_H_R_1.transform.position += sphere_H_R_1.transform.right * sp * Time.deltaTime;
            sphere_F_L_1.transform.position += sphere_F_L_1.transform.right * sp * Time.deltaTime;
            sphere_F_R_1.transform.position += sphere_F_R_1.transform.right * sp * Time.deltaTime;
            sphere_H1_L_1.transform.position += sphere_H1_L_1.transform.right * sp * Time.deltaTime;
            sphere_H1_R_1.transform.position += sphere_H1_R_1.transform.right * sp * Time.deltaTime;
            sphere_F1_L_1.transform.position += sphere_F1_L_1.transform.right * sp * Time.deltaTime;
            sphere_F1_R_1.transform.position += sphere_F1_R_1.transform.right * sp * Time.deltaTime;
            sphere_target_1.transform.position += sphere_F1_R_1.transform.right * sp * Time.deltaTime;
            sphere_lookat_1.transform.position += sphere_F1_R_1.transform.right * sp * Time.deltaTime;

            vrm.transform.eulerAngles = new Vector3(0,cur_rotY,0);
            vrm.transform.eulerAngles = temp;
        }

        if (sw_right) {
            Vector3 temp = vrm.transform.eulerAngles;
            vrm.transform.eulerAngles = new Vector3(0,0,0);

            sphere_H_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H1_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_H1_R_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F1_L_1.transform.eulerAngles = new Vector3(0,0,0);
            sphere_F1_R_1.transform.eulerAngles = new Vector3(0,0,0);

            // Negative sign, so this flag moves everything along negative world X.
            vrm.transform.position += vrm.transform.right * -sp * Time.deltaTime;

            sphere_H_L_1.transform.position += sphere_H_L_1.transform.right * -sp * Time.deltaTime;
            sphere_H_R_1.transform.position += sphere_H_R_1.transform.right * -sp * Time.deltaTime;
            sphere_F_L_1.transform.position += sphere_F_L_1.transform.right * -sp * Time.deltaTime;
            sphere_F_R_1.transform.position += sphere_F_R_1.transform.right * -sp * Time.deltaTime;
            sphere_H1_L_1.transform.position += sphere_H1_L_1.transform.right * -sp * Time.deltaTime;
            sphere_H1_R_1.transform.position += sphere_H1_R_1.transform.right * -sp * Time.deltaTime;
            sphere_F1_L_1.transform.position += sphere_F1_L_1.transform.right * -sp * Time.deltaTime;
            sphere_F1_R_1.transform.position += sphere_F1_R_1.transform.right * -sp * Time.deltaTime;
            sphere_target_1.transform.position += sphere_F1_R_1.transform.right * -sp * Time.deltaTime;
            sphere_lookat_1.transform.position += sphere_F1_R_1.transform.right * -sp * Time.deltaTime;

            vrm.transform.eulerAngles = new Vector3(0,cur_rotY,0);
            vrm.transform.eulerAngles = temp;
        }

        // This runs once, after all the move blocks, so several flags held together all see zeroed
        // axes. When no flag is held, it writes back rotations that did not change. It comes
        // before the turning code so the orientation change that RotateAround gives the spheres is
        // not overwritten.
        for (int i = 0; i < spheres_1.Length; i++) spheres_1[i].transform.rotation = rots_1[i];

        // The turn rate is sp * 50 degrees per second. With sp = 1 and deltaTime = 0.02, the model
        // turns 1 degree this frame. The angle is positive about world Y.
        if (sw_cw) {
            // The model spins in place about world Y. Its position is read afterwards to serve as
            // the centre the spheres swing around.
            vrm.transform.Rotate(0, sp * 50 * Time.deltaTime, 0, Space.World); // vrm
            targetPos = vrm.transform.position;   
            
            // RotateAround moves each sphere's position around the model and turns its orientation
            // by the same angle. The axis is the up vector of the object that carries this
            // component, not vrm's own up. The target and lookat spheres stay where they are.
            sphere_H_L_1.transform.RotateAround(targetPos, transform.up, sp * 50 * Time.deltaTime);
            sphere_H_R_1.transform.RotateAround(targetPos, transform.up, sp * 50 * Time.deltaTime);
            sphere_F_L_1.transform.RotateAround(targetPos, transform.up, sp * 50 * Time.deltaTime);
            sphere_F_R_1.transform.RotateAround(targetPos, transform.up, sp * 50 * Time.deltaTime);
            sphere_H1_L_1.transform.RotateAround(targetPos, transform.up, sp * 50 * Time.deltaTime);
            sphere_H1_R_1.transform.RotateAround(targetPos, transform.up, sp * 50 * Time.deltaTime);
            sphere_F1_L_1.transform.RotateAround(targetPos, transform.up, sp * 50 * Time.deltaTime);
            sphere_F1_R_1.transform.RotateAround(targetPos, transform.up, sp * 50 * Time.deltaTime);
            // The toggle is read every frame, so switching it during a turn starts or stops the
            // second model from the next frame on.
            if (_toggle_vrm_rot.isOn) {
                // vrm_m turns by the same angle as vrm, so the two stay in step while the toggle
                // is on. Its own spheres swing around vrm_m's position, not around vrm's.
                vrm_m.transform.Rotate(0, sp * 50 * Time.deltaTime, 0, Space.World); // vrm
                targetPos_m = vrm_m.transform.position;            
                sphere_H_L.transform.RotateAround(targetPos_m, transform.up, sp * 50 * Time.deltaTime);
                sphere_H_R.transform.RotateAround(targetPos_m, transform.up, sp * 50 * Time.deltaTime);
                sphere_F_L.transform.RotateAround(targetPos_m, transform.up, sp * 50 * Time.deltaTime);
                sphere_F_R.transform.RotateAround(targetPos_m, transform.up, sp * 50 * Time.deltaTime);
                sphere_H1_L.transform.RotateAround(targetPos_m, transform.up, sp * 50 * Time.deltaTime);
                sphere_H1_R.transform.RotateAround(targetPos_m, transform.up, sp * 50 * Time.deltaTime);
                sphere_F1_L.transform.RotateAround(targetPos_m, transform.up, sp * 50 * Time.deltaTime);
                sphere_F1_R.transform.RotateAround(targetPos_m, transform.up, sp * 50 * Time.deltaTime);
            }
        }
        if (sw_ccw) {
            // Same steps as the block above, with the angle negated.
            vrm.transform.Rotate(0, -(sp * 50) * Time.deltaTime, 0, Space.World); // vrm
            targetPos = vrm.transform.position;   
            
            sphere_H_L_1.transform.RotateAround(targetPos, transform.up, -(sp * 50) * Time.deltaTime);
            sphere_H_R_1.transform.RotateAround(targetPos, transform.up, -(sp * 50) * Time.deltaTime);
            sphere_F_L_1.transform.RotateAround(targetPos, transform.up, -(sp * 50) * Time.deltaTime);
            sphere_F_R_1.transform.RotateAround(targetPos, transform.up, -(sp * 50) * Time.deltaTime);
            sphere_H1_L_1.transform.RotateAround(targetPos, transform.up, -(sp * 50) * Time.deltaTime);
            sphere_H1_R_1.transform.RotateAround(targetPos, transform.up, -(sp * 50) * Time.deltaTime);
            sphere_F1_L_1.transform.RotateAround(targetPos, transform.up, -(sp * 50) * Time.deltaTime);
            sphere_F1_R_1.transform.RotateAround(targetPos, transform.up, -(sp * 50) * Time.deltaTime);
            if (_toggle_vrm_rot.isOn) {
                vrm_m.transform.Rotate(0, -(sp * 50) * Time.deltaTime, 0, Space.World); // vrm
                targetPos_m = vrm_m.transform.position;              
                sphere_H_L.transform.RotateAround(targetPos_m, transform.up, -(sp * 50) * Time.deltaTime);
                sphere_H_R.transform.RotateAround(targetPos_m, transform.up, -(sp * 50) * Time.deltaTime);
                sphere_F_L.transform.RotateAround(targetPos_m, transform.up, -(sp * 50) * Time.deltaTime);
                sphere_F_R.transform.RotateAround(targetPos_m, transform.up, -(sp * 50) * Time.deltaTime);
                sphere_H1_L.transform.RotateAround(targetPos_m, transform.up, -(sp * 50) * Time.deltaTime);
                sphere_H1_R.transform.RotateAround(targetPos_m, transform.up, -(sp * 50) * Time.deltaTime);
                sphere_F1_L.transform.RotateAround(targetPos_m, transform.up, -(sp * 50) * Time.deltaTime);
                sphere_F1_R.transform.RotateAround(targetPos_m, transform.up, -(sp * 50) * Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// Tilts the eight limb spheres to the root sliders' x and z angles while each sphere keeps its
    /// own yaw.
    /// </summary>
    public void Sphere_rot () {
        // The lookups run only while both slider fields are null, which is on the first call. The
        // sphere fields are looked up again at the same time.
        if ((slider_x == null) && (slider_z == null)) {
            slider_x = GameObject.Find("Slider_Root_x_1"); // ルートbone：モデル左右
            slider_z = GameObject.Find("Slider_Root_z_1"); // ルートbone：モデル前後        
            _slider_x = slider_x.GetComponent<Slider>();
            _slider_z = slider_z.GetComponent<Slider>();

            sphere_H_L_1 = GameObject.Find("Sphere_H_L-1");
            sphere_H_R_1 = GameObject.Find("Sphere_H_R-1");
            sphere_F_L_1 = GameObject.Find("Sphere_F_L-1");
            sphere_F_R_1 = GameObject.Find("Sphere_F_R-1");
            sphere_H1_L_1 = GameObject.Find("Sphere_H1_L-1");
            sphere_H1_R_1 = GameObject.Find("Sphere_H1_R-1");
            sphere_F1_L_1 = GameObject.Find("Sphere_F1_L-1");
            sphere_F1_R_1 = GameObject.Find("Sphere_F1_R-1");
        }

        // The world Euler angles are read, x and z are replaced with the slider values in degrees,
        // and y is kept. For example, a sphere at yaw 90 with sliders x = 10 and z = -5 becomes
        // (10, 90, -5). Update saves and restores these rotations around its moves, so the tilt
        // survives movement.
        Vector3 tar = sphere_H_L_1.transform.eulerAngles;
        tar.x = _slider_x.value;
        tar.z = _slider_z.value;
        sphere_H_L_1.transform.eulerAngles = tar;

        tar = sphere_H_R_1.transform.eulerAngles;
        tar.x = _slider_x.value;
        tar.z = _slider_z.value;
        sphere_H_R_1.transform.eulerAngles = tar;  

        tar = sphere_F_L_1.transform.eulerAngles;
        tar.x = _slider_x.value;
        tar.z = _slider_z.value;
        sphere_F_L_1.transform.eulerAngles = tar;

        tar = sphere_F_R_1.transform.eulerAngles;
        tar.x = _slider_x.value;
        tar.z = _slider_z.value;
        sphere_F_R_1.transform.eulerAngles = tar;

        tar = sphere_H1_L_1.transform.eulerAngles;
        tar.x = _slider_x.value;
        tar.z = _slider_z.value;
        sphere_H1_L_1.transform.eulerAngles = tar;

        tar = sphere_H1_R_1.transform.eulerAngles;
        tar.x = _slider_x.value;
        tar.z = _slider_z.value;
        sphere_H1_R_1.transform.eulerAngles = tar;

        tar = sphere_F1_L_1.transform.eulerAngles;
        tar.x = _slider_x.value;
        tar.z = _slider_z.value;
        sphere_F1_L_1.transform.eulerAngles = tar;

        tar = sphere_F1_R_1.transform.eulerAngles;
        tar.x = _slider_x.value;
        tar.z = _slider_z.value;
        sphere_F1_R_1.transform.eulerAngles = tar;
    }

    /// <summary>
    /// Press and release handlers come in pairs. Each one only sets or clears one flag, and Update
    /// does the moving.
    /// </summary>
    public void Vrm_up () {
        sw_up = true;
    }
    public void Vrm_up_off () {
        sw_up = false;
    }

    public void Vrm_down () {
        sw_down = true;
    }
    public void Vrm_down_off () {
        sw_down = false;
    }

    public void Vrm_left () {
        sw_left = true;
    }
    public void Vrm_left_off () {
        sw_left = false;
    }

    public void Vrm_right () {
        sw_right = true;
    }
    public void Vrm_right_off () {
        sw_right = false;
    }

    public void Vrm_forward () {
        sw_forward = true;
    }
    /// <summary>
    /// Clears sw_forward; the matching press handler is Vrm_forward.
    /// </summary>
    public void Vrm_forwad_off () {
        sw_forward = false;
    }

    public void Vrm_back () {
        sw_back = true;
    }
    public void Vrm_back_off () {
        sw_back = false;
    }

    /// <summary>
    /// Clearing sw_cw stops further turning, but the angle already applied stays.
    /// </summary>
    public void Vrm_cw () {
        sw_cw = true;
    }
    public void Vrm_cw_off () {
        sw_cw = false;
    }

    public void Vrm_ccw () {
        sw_ccw = true;
    }
    public void Vrm_ccw_off () {
        sw_ccw = false;
    }
}
