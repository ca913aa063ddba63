/*
 * Drives a VRM 1.0 avatar found in the scene by name. Update reads the blink weights each frame
 * and, while the toggle is on and both eyes are below 0.3, fires a Blink at a random 2 to 3.5
 * second interval. Public handlers set one chosen expression weight from a slider and dropdown,
 * set spring-bone gravity, shift hand collider offsets and adjust joints whose names contain
 * "Bust". Scene objects such as "VRM", "VRM-0", "Slider0", "Dropdown", "Slider_bone",
 * "Slider_oppai" and "Sphere_hand" are looked up with GameObject.Find and cached in fields. Each
 * handler fills any missing reference before touching the avatar, and a reference found by one
 * handler is reused by the others.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UniGLTF;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Windows.Forms;
using UniVRM10;


public class BlendShape_0 : MonoBehaviour
{
    /// <summary>
    /// _VRM is the scene object named "VRM" and _VRM_0 the one named "VRM-0". Both are found lazily
    /// and stay null while no such object exists.
    /// </summary>
    private GameObject _VRM = default!;
    private GameObject _VRM_0 = default!;
    /// <summary>
    /// Cached components that Update refreshes every frame once _VRM exists. Shape and Shape_ALL
    /// depend on vrmRuntimeExpression having been set here or in B_S_proxy.
    /// </summary>
    private Vrm10Instance vrmInstance;
    private Vrm10RuntimeExpression vrmRuntimeExpression;

    private VRM10SpringBoneJoint bone;

    private GameObject _secondary = default!;
    private GameObject _secondary_0 = default!;
    private VRM10SpringBoneJoint[] vRMSpringBones = default!;
    private VRM10SpringBoneJoint[] vRMSpringBones_0 = default!;
    private VRM10SpringBoneJoint[] vRMSpringBones_1 = default!;
    private VRM10SpringBoneColliderGroup[] vRMSpringBoneColliderGroup = default!;
    private VRM10SpringBoneColliderGroup[] vRMSpringBoneColliderGroup_0 = default!;
    private GameObject slider0 = default!;
    private Slider _slider0 = default!;
    
    private GameObject _Dropdown = default!;
    private Dropdown _dropdown= default!;
    private int _dropdown_value = default!;

    private int ary = default!;
    
    private GameObject b_slider = default!;
    private Slider _slider = default!;

    private int ary_a = default!;
    private int ary_b = default!;

    private GameObject slider_oppai;
    private Slider _slider_oppai;
    /// <summary>
    /// Starts at -1, and the counting loops leave it at Length - 1. It therefore stays -1 only when
    /// a joint array is empty before any call has reset it to 0.
    /// </summary>
    private int c_len = -1;
    private int c_len_1 = -1;

    /// <summary>
    /// Assigned in the Inspector, and Update reads isOn every frame, so unticking it pauses
    /// automatic blinking at once.
    /// </summary>
    [SerializeField] Toggle toggle_mabataki = default!;
    /// <summary>
    /// Last BlinkLeft and BlinkRight weights read in Update.
    /// </summary>
    float R_eye = 0, L_eye = 0;
    float R_eye_0 = 0, L_eye_0 = 0;
    /// <summary>
    /// mabataki holds the current random interval in seconds, and cou counts the seconds since the
    /// last blink.
    /// </summary>
    float mabataki = 0;
    float cou = 0;
    float mabataki_0 = 0;
    float cou_0 = 0;

    GameObject L_hand = default!;
    GameObject R_hand = default!;
    GameObject L_hand_0 = default!;
    GameObject R_hand_0 = default!;

    GameObject bust_L =default!;
    GameObject bust_R =default!;
    GameObject bust_L_0 =default!;
    GameObject bust_R_0 =default!;

    GameObject sphere_hand;

    /// <summary>
    /// Set when a joint name contains "Bust", and cleared again at the end of Bone_bust.
    /// </summary>
    bool bust =false;
    bool bust_0 =false;
    void Start()
    {
        slider0 = GameObject.Find("Slider0");
        _slider0 = slider0.GetComponent<Slider>();

        _Dropdown = GameObject.Find("Dropdown");
        _dropdown = _Dropdown.GetComponent<Dropdown>();
    }

    void Update()
    {
        // Find repeats every frame until an object named "VRM" appears, then the cached object is
        // reused.
        if (_VRM == null) _VRM = GameObject.Find("VRM");   
        if (_VRM != null)
        {
            vrmInstance = _VRM.GetComponent<Vrm10Instance>();
            vrmRuntimeExpression = vrmInstance.Runtime.Expression;      
        }
        if (vrmRuntimeExpression != null)
        {
            L_eye = vrmRuntimeExpression.GetWeight(ExpressionKey.BlinkLeft);
            R_eye = vrmRuntimeExpression.GetWeight(ExpressionKey.BlinkRight);
        }
        // While BlinkLeft or BlinkRight sits at 0.3 or more, for example after dropdown 5 or 6 in
        // B_S_proxy, cou stops advancing, so the timer pauses.
        if (vrmRuntimeExpression != null && toggle_mabataki.isOn == true && L_eye < 0.3f && R_eye < 0.3f)
        {
            // cou is 0 at start and right after each blink, so this branch picks a new interval
            // and sets Blink to 0, reopening the eyes. The 0.5 write is replaced by 0 within the
            // same call.
            if (cou <= 0)
            {
                mabataki = UnityEngine.Random.Range(2.0f,3.5f);
                vrmRuntimeExpression.SetWeight(ExpressionKey.Blink, 0.5f);
                vrmRuntimeExpression.SetWeight(ExpressionKey.Blink, 0f);
            }
            // Example: at 60 fps deltaTime is about 0.0167, so with mabataki = 2.5 the blink fires
            // after roughly 150 frames.
            cou += 1 * Time.deltaTime;     
            
            // Closes the eyes with Blink at 1 and resets both counters. On the next frame cou is 0
            // again and Blink goes back to 0, so the weight stays at 1 for a single frame.
            if (cou >= mabataki)
            {
                vrmRuntimeExpression.SetWeight(ExpressionKey.Blink, 0.5f);
                vrmRuntimeExpression.SetWeight(ExpressionKey.Blink, 1f);
                cou = 0;
                mabataki = 0;
            }
        }
    }

    /// <summary>
    /// Writes the Slider_bone value as gravity power into every VRM10SpringBoneJoint under the
    /// avatar, with the direction fixed straight up. A slider value of 0.5 therefore pulls each
    /// joint upward with power 0.5. ReconstructSpringBone then rebuilds the runtime from the edited
    /// joints.
    /// </summary>
    public void Gravity()
    {
        if (_VRM ==null)
        {
            _VRM = GameObject.Find("VRM");
            if (_VRM == null)
            {
                return;
            }
        }

        if (b_slider ==null)
        {
            b_slider = GameObject.Find("Slider_bone");
            _slider = b_slider.GetComponent<Slider>();
        }
          
        vrmInstance = _VRM.GetComponent<Vrm10Instance>();
        var springs = vrmInstance.Runtime.SpringBone;

        foreach ( var spri in vrmInstance.GetComponentsInChildren<VRM10SpringBoneJoint>())
        {
            // Joints are re-enabled before their values are written, so disabled joints also
            // receive the new gravity.
            spri.enabled = true;
            spri.m_gravityPower = _slider.value;
            spri.m_gravityDir = new Vector3(0, 1, 0);
        }

        vrmInstance.Runtime.ReconstructSpringBone();

    }
    /// <summary>
    /// Only moves Slider_bone to 0. It does not touch the joints itself.
    /// </summary>
    public void Gravity_reset()
    {
        if (b_slider ==null)
        {
            b_slider = GameObject.Find("Slider_bone");
            _slider = b_slider.GetComponent<Slider>();
        }
        _slider.value = 0.0f;
    }

    /// <summary>
    /// Maps the dropdown index to an expression key. Indexes 0 to 4 are the vowels Aa, Ih, Ou, Ee
    /// and Oh. Indexes 5 and 6 are BlinkLeft and BlinkRight. Indexes 7 to 11 are Happy, Angry, Sad,
    /// Relaxed and Surprised. Index 13 is Neutral and 14 is Blink. Each of these first clears the
    /// vowels through Shape. Index 12 only clears them, 15 clears every key through Shape_ALL, and
    /// any other index sets nothing.
    /// </summary>
    public void B_S_proxy()
    {     
        if (_VRM ==null)
        {
            _VRM = GameObject.Find("VRM");
        }
        if (_VRM == null)
        {
            return;
        }
        if (_slider0 == null)
        {
            slider0 = GameObject.Find("Slider0");
            _slider0 = slider0.GetComponent<Slider>();
        }
        if (_Dropdown == null)
        {
            _Dropdown = GameObject.Find("Dropdown");
            _dropdown = _Dropdown.GetComponent<Dropdown>();
        }
              
        vrmInstance = _VRM.GetComponent<Vrm10Instance>();
        vrmRuntimeExpression = vrmInstance.Runtime.Expression;
        // The int index becomes a float, and the equality tests below stay exact for indexes this
        // small.
        float dropdown_num =_dropdown.value;

        if (dropdown_num == 0)
        {
            Shape();         
            vrmRuntimeExpression.SetWeight(ExpressionKey.Aa, _slider0.value);
        }
        if (dropdown_num == 1)
        {
            Shape();         
            vrmRuntimeExpression.SetWeight(ExpressionKey.Ih, _slider0.value);
        }
        if (dropdown_num == 2)
        {
            Shape();         
            vrmRuntimeExpression.SetWeight(ExpressionKey.Ou, _slider0.value);
        }
        if (dropdown_num == 3)
        {
            Shape();         
            vrmRuntimeExpression.SetWeight(ExpressionKey.Ee, _slider0.value);
        }
        if (dropdown_num == 4)
        {
            Shape();         
            vrmRuntimeExpression.SetWeight(ExpressionKey.Oh, _slider0.value);
        }  
        if (dropdown_num == 5)
        {
            Shape();         
            vrmRuntimeExpression.SetWeight(ExpressionKey.BlinkLeft, _slider0.value);
        }
        if (dropdown_num == 6)
        {
            Shape();         
            vrmRuntimeExpression.SetWeight(ExpressionKey.BlinkRight, _slider0.value);
        }
        if (dropdown_num == 7)
        {
            Shape();         
            // Non-vowel weights are not cleared, so choosing Happy at 0.8 and then Sad at 0.5
            // leaves both set until index 15 runs.
            vrmRuntimeExpression.SetWeight(ExpressionKey.Happy, _slider0.value);
        }
        if (dropdown_num == 8)
        {
            Shape();         
            vrmRuntimeExpression.SetWeight(ExpressionKey.Angry, _slider0.value);
        }
        if (dropdown_num == 9)
        {
            Shape();         
            vrmRuntimeExpression.SetWeight(ExpressionKey.Sad, _slider0.value);
        }
         if (dropdown_num == 10)
        {
            Shape();         
            vrmRuntimeExpression.SetWeight(ExpressionKey.Relaxed, _slider0.value);
        }
         if (dropdown_num == 11)
        {
            Shape();         
            vrmRuntimeExpression.SetWeight(ExpressionKey.Surprised, _slider0.value);
        }
        if (dropdown_num == 12)
        {
            Shape();    
        }
        if (dropdown_num == 13)
        {
            Shape();         
            vrmRuntimeExpression.SetWeight(ExpressionKey.Neutral, _slider0.value);
        }
        if (dropdown_num == 14)
        {
            Shape();         
            vrmRuntimeExpression.SetWeight(ExpressionKey.Blink, _slider0.value);
        }
        if (dropdown_num == 15)
        {
            Shape_ALL();
        }
    }

    /// <summary>
    /// Zeroes only the five mouth vowels, so at most one vowel ends up non-zero after B_S_proxy.
    /// Emotion and blink weights keep their values.
    /// </summary>
    private void Shape()
    {
        vrmRuntimeExpression.SetWeight(ExpressionKey.Aa,0f);
        vrmRuntimeExpression.SetWeight(ExpressionKey.Ih,0f);
        vrmRuntimeExpression.SetWeight(ExpressionKey.Ou,0f);
        vrmRuntimeExpression.SetWeight(ExpressionKey.Ee,0f);
        vrmRuntimeExpression.SetWeight(ExpressionKey.Oh,0f);
    }
    
    /// <summary>
    /// Zeroes the fourteen preset keys that B_S_proxy can set. It expects vrmRuntimeExpression to
    /// be assigned already.
    /// </summary>
    public void Shape_ALL()
    {
        vrmRuntimeExpression.SetWeight(ExpressionKey.Aa,0f);
        vrmRuntimeExpression.SetWeight(ExpressionKey.Ih,0f);
        vrmRuntimeExpression.SetWeight(ExpressionKey.Ou,0f);
        vrmRuntimeExpression.SetWeight(ExpressionKey.Ee,0f);
        vrmRuntimeExpression.SetWeight(ExpressionKey.Oh,0f); 
        vrmRuntimeExpression.SetWeight(ExpressionKey.BlinkLeft,0f);
        vrmRuntimeExpression.SetWeight(ExpressionKey.BlinkRight,0f);
        vrmRuntimeExpression.SetWeight(ExpressionKey.Happy,0f);
        vrmRuntimeExpression.SetWeight(ExpressionKey.Angry,0f);
        vrmRuntimeExpression.SetWeight(ExpressionKey.Sad,0f);
        vrmRuntimeExpression.SetWeight(ExpressionKey.Relaxed,0f);
        vrmRuntimeExpression.SetWeight(ExpressionKey.Surprised,0f); 
        vrmRuntimeExpression.SetWeight(ExpressionKey.Blink,0f); 
        vrmRuntimeExpression.SetWeight(ExpressionKey.Neutral,0f);             
    }

    /// <summary>
    /// Finds each model's hand bones by full hierarchy path and moves the first collider of the
    /// first collider group on each hand: x -0.05 on the left hand and +0.05 on the right. The two
    /// models are handled independently, so either one can be absent. A path lookup succeeds only
    /// when every name in the chain matches exactly.
    /// </summary>
    public void Hand_offset()
    {
        if (_VRM == null)
        {
            _VRM = GameObject.Find("VRM");
        }
        if (_VRM != null)
        {
            L_hand = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder/J_Bip_L_UpperArm/J_Bip_L_LowerArm/J_Bip_L_Hand");
            if (L_hand != null)
            {
                vRMSpringBoneColliderGroup = L_hand.GetComponents<VRM10SpringBoneColliderGroup>();
                if (vRMSpringBoneColliderGroup.Length > 0) vRMSpringBoneColliderGroup[0].Colliders[0].Offset.x = -0.05f;
            }
        }

        if (_VRM != null)
        {
            R_hand = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_R_Shoulder/J_Bip_R_UpperArm/J_Bip_R_LowerArm/J_Bip_R_Hand");
            if (R_hand != null)
            {
                // The same array field is reused, so afterwards it holds the right-hand groups.
                vRMSpringBoneColliderGroup = R_hand.GetComponents<VRM10SpringBoneColliderGroup>();
                if (vRMSpringBoneColliderGroup.Length > 0) vRMSpringBoneColliderGroup[0].Colliders[0].Offset.x = 0.05f;
            }
        }

        if (_VRM_0 == null)
        {
            _VRM_0 = GameObject.Find("VRM-0");
        }
        if (_VRM_0 != null)
        {
            L_hand_0 = GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_L_Shoulder/J_Bip_L_UpperArm/J_Bip_L_LowerArm/J_Bip_L_Hand");
            if (L_hand_0 != null)
            {
                vRMSpringBoneColliderGroup_0 = L_hand_0.GetComponents<VRM10SpringBoneColliderGroup>();
                if (vRMSpringBoneColliderGroup_0.Length > 0) vRMSpringBoneColliderGroup_0[0].Colliders[0].Offset.x = -0.05f;
            }
        }

        if (_VRM_0 != null)
        {
            R_hand_0 = GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Bip_R_Shoulder/J_Bip_R_UpperArm/J_Bip_R_LowerArm/J_Bip_R_Hand");
            if (R_hand_0 != null)
            {
                vRMSpringBoneColliderGroup_0 = R_hand_0.GetComponents<VRM10SpringBoneColliderGroup>();
                if (vRMSpringBoneColliderGroup_0.Length > 0) vRMSpringBoneColliderGroup_0[0].Colliders[0].Offset.x = 0.05f;
            }
        }
        
    }

    /// <summary>
    /// Caches the slider and both models, then collects each model's spring joints. Any joint name
    /// containing "Bust" sets the slider to 0.055. For VRM-0 it also sets that joint's
    /// m_jointRadius to 0.055. A final pass repeats the VRM-0 write when both joint arrays exist.
    /// </summary>
    public void Bone_bust()
    {
        if (slider_oppai == null)
        {
            slider_oppai = GameObject.Find("Slider_oppai");
            _slider_oppai = slider_oppai.GetComponent<Slider>();
        }
        if (_VRM == null)
        {
            _VRM = GameObject.Find("VRM");
        }
        if (_VRM_0 == null)
        {
            _VRM_0 = GameObject.Find("VRM-0");
        }

        // _secondary gates the collection. Once "VRM/secondary" is found the array is kept, but
        // while that object is missing the joints are collected again on every call.
        if (_VRM != null && _secondary == null) 
        {
            _secondary = GameObject.Find("VRM/secondary");
            vRMSpringBones = _VRM.GetComponentsInChildren<VRM10SpringBoneJoint>();
        }

        if (vRMSpringBones != null)
        {
            ary_a = vRMSpringBones.Length;
            // The loop only records the last index. For example, 12 joints leave c_len at 11.
            for(int a = 0; a < ary_a; a++)
            {             
                c_len = a;
            }

            // An empty VRM joint list ends the method here unless a VRM-0 model is also present.
            if (c_len == -1 && _VRM_0 == null)
            {
                return;
            }
            
            for(int b = 0; b < ary_a; b++)
            {
                // For VRM only the slider moves here, and the joint radii are left unchanged.
                if(vRMSpringBones[b].name.Contains("Bust"))
                {
                    _slider_oppai.value = 0.055f;
                    bust = true;
                }              
            }
        }

        if (sphere_hand == null)
        {
            sphere_hand = GameObject.Find("Sphere_hand");
        }

        if (sphere_hand!= null && _VRM != null && bust == true)
        {
            vRMSpringBones_1 = sphere_hand.GetComponents<VRM10SpringBoneJoint>();
        }

        if (_VRM_0 != null && _secondary_0 == null) 
        {
            _secondary_0 = GameObject.Find("VRM-0/secondary");
            vRMSpringBones_0 = _VRM_0.GetComponentsInChildren<VRM10SpringBoneJoint>();
        }

        if (vRMSpringBones_0 != null)
        {
            ary_b = vRMSpringBones_0.Length;
            for(int c = 0; c < ary_b; c++)
            {             
                c_len = c;
            }

            // c_len is shared with the VRM loop above. An empty VRM-0 list therefore returns here
            // only when c_len was still -1 from before.
            if (c_len == -1)
            {
                return;
            }
            
            for(int d = 0; d < ary_b; d++)
            {
                if(vRMSpringBones_0[d].name.Contains("Bust"))
                {
                    vRMSpringBones_0[d].m_jointRadius = 0.055f;
                    _slider_oppai.value = 0.055f;
                    bust_0 = true;
                }              
            }
        }

        if (sphere_hand!= null  && _VRM_0 != null && bust_0 == true) 
        {
            vRMSpringBones_1 = sphere_hand.GetComponents<VRM10SpringBoneJoint>();
        }
        // The counters and flags are reset here, so bust and bust_0 describe only the current
        // call.
        c_len = 0;
        c_len_1 = 0;
        bust = false;
        bust_0 = false;

        if (vRMSpringBones != null && vRMSpringBones_0 != null)
        {
            ary_a = vRMSpringBones.Length;
            ary_b = vRMSpringBones_0.Length;

            for(int a = 0; a < ary_b; a++)
            {             
                c_len = a;
            }

            // c_len_1 ends at the VRM joint count minus 1. With a single VRM joint it stays 0 and
            // the writes below are skipped. With two or more joints they run.
            for(int b = 0; b < ary_a; b++)
            {             
                c_len_1 = b;
            }

            for(int d = 0; d < ary_b; d++)
            {
                if(vRMSpringBones_0[d].name.Contains("Bust") && c_len_1 != 0)
                {
                    vRMSpringBones_0[d].m_jointRadius = 0.055f;
                     _slider_oppai.value = 0.055f;
                }              
            }

        }

        
    }

    /// <summary>
    /// Only refreshes the cached models, the slider and the joint counts ary_a and ary_b. It writes
    /// no joint values and does not read the slider value.
    /// </summary>
    public void Bone_bust_slider()
    {
        if (_VRM == null)
        {
            _VRM = GameObject.Find("VRM");
        }
        if (_VRM != null && _secondary == null) 
        {
            _secondary = GameObject.Find("VRM/secondary");
            vRMSpringBones = _VRM.GetComponentsInChildren<VRM10SpringBoneJoint>();
        }
        if (slider_oppai == null)
        {
            slider_oppai = GameObject.Find("Slider_oppai");
            _slider_oppai = slider_oppai.GetComponent<Slider>();
        }
        if (vRMSpringBones != null)
        {
            ary_a = vRMSpringBones.Length;
        }

        if (_VRM_0 == null)
        {
            _VRM_0 = GameObject.Find("VRM-0");
        }
        if (_VRM_0 != null && _secondary_0 == null) 
        {
            _secondary_0 = GameObject.Find("VRM-0/secondary");
            vRMSpringBones_0 = _VRM_0.GetComponentsInChildren<VRM10SpringBoneJoint>();
        }

        if (vRMSpringBones_0 != null)
        {
            ary_b = vRMSpringBones_0.Length;
        }
    }

    /// <summary>
    /// Copies the world position of VRM's J_Sec_L_Bust2 bone onto Sphere_hand. This is a one-time
    /// move per call, so the sphere does not follow the bone afterwards.
    /// </summary>
    public void Bust_move_L_1()
    {
        if (bust_L == null)
        {
            bust_L = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Sec_L_Bust1/J_Sec_L_Bust2");
        }

        if (sphere_hand == null)
        {
            sphere_hand = GameObject.Find("Sphere_hand");
        }

        if (bust_L != null && sphere_hand != null)
        {
            sphere_hand.transform.position = bust_L.transform.position;
        }
    }

     /// <summary>
     /// Same move as Bust_move_L_1, but onto the left bone of the "VRM-0" model.
     /// </summary>
     public void Bust_move_L_2()
    {
        if (bust_L_0 == null)
        {
            bust_L_0 = GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Sec_L_Bust1/J_Sec_L_Bust2");
        }

        if (sphere_hand == null)
        {
            sphere_hand = GameObject.Find("Sphere_hand");
        }

        if (bust_L_0 != null && sphere_hand != null)
        {
            sphere_hand.transform.position = bust_L_0.transform.position;
        }
        
    } 

    /// <summary>
    /// Same move onto VRM's right J_Sec_R_Bust2 bone.
    /// </summary>
    public void Bust_move_R_1()
    {
        if (bust_R == null)
        {
            bust_R = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Sec_R_Bust1/J_Sec_R_Bust2");
        }

        if (sphere_hand == null)
        {
            sphere_hand = GameObject.Find("Sphere_hand");
        }

        if (bust_R != null && sphere_hand != null)
        {
            sphere_hand.transform.position = bust_R.transform.position;
        }
        
    }

    /// <summary>
    /// Same move onto the right bone of the "VRM-0" model.
    /// </summary>
    public void Bust_move_R_2()
    {
        if (bust_R_0 == null)
        {
            bust_R_0 = GameObject.Find("VRM-0/Root/J_Bip_C_Hips/J_Bip_C_Spine/J_Bip_C_Chest/J_Bip_C_UpperChest/J_Sec_R_Bust1/J_Sec_R_Bust2");
        }

        if (sphere_hand == null)
        {
            sphere_hand = GameObject.Find("Sphere_hand");
        }

        if (bust_R_0 != null && sphere_hand != null)
        {
            sphere_hand.transform.position = bust_R_0.transform.position;
        }
    }    
   
}
