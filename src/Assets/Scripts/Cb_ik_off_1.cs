/*
 * Snaps four marker spheres onto bones of a loaded model. Ik_off_1 handles the model "VRM" and the
 * Sphere_H1/F1 markers; Ik_off_2 handles "VRM-0" and the markers with the "-1" suffix. Each call
 * finds the model and its Animator by name and switches the Animator off. It then reads the world
 * positions of the left and right LowerArm and LowerLeg bones through full hierarchy paths, moves
 * the matching spheres there, and switches the Animator back on. Drag_obj calls Ik_off_1 on mouse
 * release; nothing happens while the model is absent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Cb_ik_off_1 : MonoBehaviour
{
    private GameObject _vrm;
    private GameObject _vrm0;
    private Animator animator;
    private Animator animator0;
    
    //--------------

    private GameObject sphere_H_L;//手
    private GameObject sphere_H_R;
    private GameObject sphere_F_L;//足
    private GameObject sphere_F_R;

    private GameObject sphere_H1_L;//手
    private GameObject sphere_H1_R;
    private GameObject sphere_F1_L;//足
    private GameObject sphere_F1_R;
    
       private GameObject sphere_H_L1;//手
    private GameObject sphere_H_R1;
    private GameObject sphere_F_L1;//足
    private GameObject sphere_F_R1;

    private GameObject sphere_H1_L1;//手
    private GameObject sphere_H1_R1;
    private GameObject sphere_F1_L1;//足
    private GameObject sphere_F1_R1;

    private GameObject slider_x;
    private GameObject slider_z;

    private Slider _slider_x;
    private Slider _slider_z;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Ik_off_1()
    {

        if (_vrm == null)
        {
          // The model is cached once found, but its Animator is fetched again on each call.
          _vrm = GameObject.Find("VRM");
        }

        if(_vrm != null){
        animator = _vrm.GetComponent<Animator> ();
        }

        if (sphere_H_L == null)
        {
            // Markers are looked up by exact name; a missing one stays null and surfaces as the
            // exception caught below.
            sphere_H1_L = GameObject.Find("Sphere_H1_L");
            sphere_H1_R = GameObject.Find("Sphere_H1_R");
            sphere_F1_L = GameObject.Find("Sphere_F1_L");
            sphere_F1_R = GameObject.Find("Sphere_F1_R");
        }
        
       if(_vrm != null &&_vrm){
            animator.enabled = false;

        // Hierarchyを検索
        try{
     // Each path must match the hierarchy from the root object named VRM. If a bone is missing,
     // Find returns null and reading .transform throws.
     Vector3 _vrmP_H_L = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder/J_Bip_L_UpperArm/J_Bip_L_LowerArm").transform.position;

     Vector3 _vrmP_H_R = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_R_Shoulder/J_Bip_R_UpperArm/J_Bip_R_LowerArm").transform.position;

     Vector3 _vrmP_F_L = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_L_UpperLeg/J_Bip_L_LowerLeg").transform.position;


     Vector3 _vrmP_F_R = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_R_UpperLeg/J_Bip_R_LowerLeg").transform.position;

     //Handの位置を設定
      sphere_H1_R.transform.position = _vrmP_H_R;
      sphere_H1_L.transform.position = _vrmP_H_L;
      sphere_F1_R.transform.position = _vrmP_F_R;
       sphere_F1_L.transform.position = _vrmP_F_L;
        }
        catch (System.NullReferenceException){
          // On failure the Animator is re-enabled before returning. Spheres assigned before the
          // failing line keep their new positions.
          animator.enabled = true;
          return;
        }
        
        animator.enabled = true;

       }
    }

    public void Ik_off_2()
    {

        if (_vrm0 == null)
        {
            _vrm0 = GameObject.Find("VRM-0");
        }

        if(_vrm0 != null){
        animator0 = _vrm0.GetComponent<Animator> ();
        }

        if (sphere_H_L1 == null)
        {
            sphere_H1_L1 = GameObject.Find("Sphere_H1_L-1");
            sphere_H1_R1 = GameObject.Find("Sphere_H1_R-1");
            sphere_F1_L1 = GameObject.Find("Sphere_F1_L-1");
            sphere_F1_R1 = GameObject.Find("Sphere_F1_R-1");
        }
        
       // These are the same steps as Ik_off_1, with VRM-0 as the root of every bone path.
       if(_vrm0 != null &&_vrm0){
            animator0.enabled = false;

        // Hierarchyを検索
        try{
     Vector3 _vrmP_H_L = GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder/J_Bip_L_UpperArm/J_Bip_L_LowerArm").transform.position;

     Vector3 _vrmP_H_R = GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_R_Shoulder/J_Bip_R_UpperArm/J_Bip_R_LowerArm").transform.position;

     Vector3 _vrmP_F_L = GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_L_UpperLeg/J_Bip_L_LowerLeg").transform.position;


     Vector3 _vrmP_F_R = GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_R_UpperLeg/J_Bip_R_LowerLeg").transform.position;

        //Handの位置を設定
      sphere_H1_R1.transform.position = _vrmP_H_R;
      sphere_H1_L1.transform.position = _vrmP_H_L;
      sphere_F1_R1.transform.position = _vrmP_F_R;
      sphere_F1_L1.transform.position = _vrmP_F_L;
        }
        catch (System.NullReferenceException){
          // As above, the Animator is turned back on before returning.
          animator0.enabled = true;
          return;
        }
        
        animator0.enabled = true;
       }

    }
}
