/*
 * Poses a humanoid Animator from scene objects. Spheres supply the hand and foot IK goals, the
 * elbow and knee hints, a look-at point, and head and spine rotations, while UI sliders and a
 * dropdown set the weights and modes. Start gets the Animator, gives it its own copy of a
 * controller from Resources, finds the scene objects by name and binds the eight sphere transforms
 * to the anchor fields. Update caches the look-at position and the head and spine spheres' Euler
 * angles, which OnAnimatorIK then reads. OnAnimatorIK may first hold the current layer-0 state at
 * a normalized time picked from the dropdown and yubi slider, then applies goals and hints, and
 * then look-at or direct bone rotation depending on the hf, head and body slider values.
 */
using UnityEngine;
using UnityEngine.UI;

public class IKController : MonoBehaviour
{
    /// <summary>
    /// Their transforms become the hand and foot IK goals, for both position and rotation.
    /// </summary>
    private GameObject sphere_H_L;
    private GameObject sphere_H_R;
    private GameObject sphere_F_L;
    private GameObject sphere_F_R;

    /// <summary>
    /// Their positions are used as elbow and knee hints, which pull the bend of each limb toward
    /// them.
    /// </summary>
    private GameObject sphere_H1_L;
    private GameObject sphere_H1_R;
    private GameObject sphere_F1_L;
    private GameObject sphere_F1_R;

    /// <summary>
    /// sphere_target's position is the look-at point, and sphere_Head and sphere_Spine give the
    /// Euler angles used for direct bone rotation.
    /// </summary>
    private GameObject sphere_target;
    private GameObject sphere_lookat;
    private GameObject sphere_Head;
    private GameObject sphere_Spine;

    /// <summary>
    /// Besides acting as look-at weights, each slider decides through a 0.1 threshold whether its
    /// bone is driven by look-at or set straight from its sphere.
    /// </summary>
    private GameObject slider_head;
    private GameObject slider_body;

    private Slider _slider_head;
    private Slider _slider_body;

    /// <summary>
    /// These are serialized for the Inspector, but Start and every OnAnimatorIK call overwrite them
    /// with sphere transforms whenever all eight spheres are found.
    /// </summary>
    [SerializeField] public Transform  rightHandAnchor;
    [SerializeField] public Transform leftHandAnchor;
    [SerializeField] public Transform  rightFootdAnchor;
    [SerializeField] public Transform  leftFootAnchor;

    [SerializeField] public Transform rightHandAnchor1;
    [SerializeField] public Transform leftHandAnchor1;
    [SerializeField] public Transform rightFootdAnchor1;
    [SerializeField] public Transform leftFootAnchor1;

    /// <summary>
    /// Written by Update and used by OnAnimatorIK as the look-at position.
    /// </summary>
    private Vector3 _sphere_target;
    private Vector3 _sphere_target1;

    private Animator animator;

    /// <summary>
    /// Looked up lazily in OnAnimatorIK rather than in Start, so these UI objects can appear after
    /// this component starts.
    /// </summary>
    private GameObject _Dropdown;
    private Dropdown _dropdown;
    private GameObject slider_yubi;
    private Slider _slider_yubi;

    private float a;


    /// <summary>
    /// Its value serves both as the rotation weight of all four IK goals and as a mode switch:
    /// exactly 0 enables look-at, and exactly 1 sets head and spine straight from their spheres.
    /// </summary>
    private GameObject slider_hf;
    private Slider _slider_hf;
    /// <summary>
    /// Euler angles cached by Update and later turned into local bone rotations through
    /// Quaternion.Euler.
    /// </summary>
    private Vector3 _sphere_target_rot_head;
    private Vector3 _sphere_target_rot_body;



    /// <summary>
    /// Start needs an Animator on this GameObject and needs the head, body and hf sliders to be
    /// active, because GameObject.Find returns null for a missing or inactive object and
    /// GetComponent is then called on that result with no check.
    /// </summary>
    void Start()
    {
    

        animator = GetComponent<Animator>();
        // AnimatePhysics updates the animator in step with the physics loop instead of with every
        // rendered frame.
        animator.updateMode = AnimatorUpdateMode.AnimatePhysics;

        // Instantiate makes a private copy of the loaded controller for this Animator, and the
        // as-cast yields null if the resource is not a RuntimeAnimatorController.
        animator.runtimeAnimatorController = Instantiate(Resources.Load("Animator_con")) as RuntimeAnimatorController;


        // Find objects in the scene for IK goals and look at target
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
        sphere_Head = GameObject.Find("Sphere_Head");
        sphere_Spine = GameObject.Find("Sphere_Spine");

        slider_head = GameObject.Find("Slider_head");
        slider_body = GameObject.Find("Slider_body");

        _slider_head = slider_head.GetComponent<Slider>();
        _slider_body = slider_body.GetComponent<Slider>();

        slider_hf = GameObject.Find("Slider_hf");
        _slider_hf = slider_hf.GetComponent<Slider>();

        // The anchors are replaced only when all eight spheres were found, and if any one is
        // missing, every anchor keeps its Inspector value.
        if (sphere_H_R && sphere_H_L && sphere_F_R && sphere_F_L && sphere_H1_R && sphere_H1_L && sphere_F1_R && sphere_F1_L)
        {
            rightHandAnchor = sphere_H_R.transform;
            leftHandAnchor = sphere_H_L.transform;
            rightFootdAnchor = sphere_F_R.transform;
            leftFootAnchor = sphere_F_L.transform;

            rightHandAnchor1 = sphere_H1_R.transform;
            leftHandAnchor1 = sphere_H1_L.transform;
            rightFootdAnchor1 = sphere_F1_R.transform;
            leftFootAnchor1 = sphere_F1_L.transform;
        }

    }

    /// <summary>
    /// Update needs sphere_target, sphere_Head and sphere_Spine to have been found once the
    /// Animator exists, since their transforms are read with no null check.
    /// </summary>
    void Update()
    {
        if (animator)
        {
            // Acquire Sphere locations only once per Update, to save run time
            _sphere_target = sphere_target.transform.position;

            // Because eulerAngles are taken from the world rotation, OnAnimatorIK applies those
            // world angles as the bones' local rotations.
            _sphere_target_rot_head = sphere_Head.transform.eulerAngles;
            _sphere_target_rot_body = sphere_Spine.transform.eulerAngles;

        }
    }

    /// <summary>
    /// Unity calls this during the IK pass of each Animator layer that has IK Pass enabled, and the
    /// IK, hint and look-at setters below only take effect when called from here.
    /// </summary>
    void OnAnimatorIK()
    {
        if (!animator) return;

        //[0]レイヤーの現在のステートを取得
        AnimatorStateInfo currentState = animator.GetCurrentAnimatorStateInfo(0);


        //_Dropdownが見つからないとき
        if (_Dropdown == null)
        {
            // Until the dropdown is found, the search repeats on each IK pass. If the dropdown is
            // later destroyed it compares equal to null and is looked up again.
            _Dropdown = GameObject.Find("Dropdown_h_ani");

            //_Dropdownのdropdownを取得
            if (_Dropdown != null) _dropdown = _Dropdown.GetComponent<Dropdown>();
        }

        //slider_yubiが見つからないとき
        if (slider_yubi == null)
        {
            slider_yubi = GameObject.Find("Slider_yubi");

            //slider_yubiのsliderを取得
            if (slider_yubi != null) _slider_yubi = slider_yubi.GetComponent<Slider>();
        }


        //ドロップダウンとスライダーがnullじゃないとき
        if (_slider_yubi != null && _dropdown != null)
        {
            //スライダーの値が1ドロップダウンが1の時
            if (_dropdown.value == 1 && _slider_yubi.value == 1)
            {
                // Each of the three chains handles one slider_yubi value (1, 0 or 2) and maps
                // dropdown values 0 to 5 to a normalized time. The slider holds one value at a
                // time, so at most one chain calls Play. That Play restarts the current layer-0
                // state at the chosen time on every IK pass, which holds the pose there rather
                // than letting it advance. A slider value other than exactly 0, 1 or 2, or a
                // dropdown value outside 0 to 5, matches nothing, and the state plays on normally.
                a = 0.0f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が1ドロップダウンが2の時
            else if (_dropdown.value == 2 && _slider_yubi.value == 1)
            {
                a = 0.05882353f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が1ドロップダウンが3の時
            else if (_dropdown.value == 3 && _slider_yubi.value == 1)
            {
                a = 0.11764706f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が1ドロップダウンが4の時
            else if (_dropdown.value == 4 && _slider_yubi.value == 1)
            {
                a = 0.5294118f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が1ドロップダウンが0の時
            else if (_dropdown.value == 0 && _slider_yubi.value == 1)
            {
                a = 0.8235294f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が1ドロップダウンが5の時
            else if (_dropdown.value == 5 && _slider_yubi.value == 1)
            {
                // A normalized time of 1.0 puts the state at its end, and the 0.0 above puts it at
                // its start.
                a = 1.0f;
                animator.Play(currentState.nameHash, 0, a);
            }


            //スライダーの値が0ドロップダウンが1の時
            if (_dropdown.value == 1 && _slider_yubi.value == 0)
            {
                // For example, dropdown 2 with slider 0 skips the first chain, hits the second
                // branch here and plays the state at normalized time 0.4117647.
                a = 0.3529412f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が0ドロップダウンが2の時
            else if (_dropdown.value == 2 && _slider_yubi.value == 0)
            {
                a = 0.4117647f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が0ドロップダウンが3の時
            else if (_dropdown.value == 3 && _slider_yubi.value == 0)
            {
                a = 0.47058824f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が0ドロップダウンが4の時
            else if (_dropdown.value == 4 && _slider_yubi.value == 0)
            {
                a = 0.64705884f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が0ドロップダウンが0の時
            else if (_dropdown.value == 0 && _slider_yubi.value == 0)
            {
                a = 0.7647059f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が0ドロップダウンが5の時
            else if (_dropdown.value == 5 && _slider_yubi.value == 0)
            {
                a = 0.9411765f;
                animator.Play(currentState.nameHash, 0, a);
            }


            //スライダーの値が2ドロップダウンが1の時
            if (_dropdown.value == 1 && _slider_yubi.value == 2)
            {
                a = 0.1764706f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が2ドロップダウンが2の時
            else if (_dropdown.value == 2 && _slider_yubi.value == 2)
            {
                a = 0.23529412f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が2ドロップダウンが3の時
            else if (_dropdown.value == 3 && _slider_yubi.value == 2)
            {
                a = 0.29411766f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が2ドロップダウンが4の時
            else if (_dropdown.value == 4 && _slider_yubi.value == 2)
            {
                a = 0.5882353f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が2ドロップダウンが0の時
            else if (_dropdown.value == 0 && _slider_yubi.value == 2)
            {
                a = 0.7058824f;
                animator.Play(currentState.nameHash, 0, a);
            }
            //スライダーの値が2ドロップダウンが5の時
            else if (_dropdown.value == 5 && _slider_yubi.value == 2)
            {
                a = 0.88235295f;
                animator.Play(currentState.nameHash, 0, a);
            }
        }




        //OFFのときに
        if (slider_head == null && slider_body == null)
        {
            // This runs only when both sliders compare equal to null, which for Unity objects
            // includes destroyed ones. If only one is gone, no new search is made.
            slider_head = GameObject.Find("Slider_head");
            slider_body = GameObject.Find("Slider_body");

            _slider_head = slider_head.GetComponent<Slider>();
            _slider_body = slider_body.GetComponent<Slider>();
        }


        //RightHand Position
        if (rightHandAnchor != null)
        {
            // The position weight is fixed at 1, so the hand always reaches the sphere. The
            // rotation weight follows hf: 0 keeps the animated rotation, 1 takes the sphere's
            // rotation, and 0.5 blends halfway.
            animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1);
            animator.SetIKRotationWeight(AvatarIKGoal.RightHand, _slider_hf.value);

            animator.SetIKPosition(AvatarIKGoal.RightHand, rightHandAnchor.position);
            animator.SetIKRotation(AvatarIKGoal.RightHand, rightHandAnchor.rotation);

        }


        //leftHandAnchor Position
        if (leftHandAnchor != null)
        {
            animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 1);
            animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, _slider_hf.value);

            animator.SetIKPosition(AvatarIKGoal.LeftHand, leftHandAnchor.position);
            animator.SetIKRotation(AvatarIKGoal.LeftHand, leftHandAnchor.rotation);

        }

        //rightFootdAnchor Position
        if (rightFootdAnchor != null)
        {
            animator.SetIKPositionWeight(AvatarIKGoal.RightFoot, 1);
            animator.SetIKRotationWeight(AvatarIKGoal.RightFoot, _slider_hf.value);

            animator.SetIKPosition(AvatarIKGoal.RightFoot, rightFootdAnchor.position);
            animator.SetIKRotation(AvatarIKGoal.RightFoot, rightFootdAnchor.rotation);

        }


        //leftFootAnchor Position
        if (leftFootAnchor != null)
        {
            animator.SetIKPositionWeight(AvatarIKGoal.LeftFoot, 1);
            animator.SetIKRotationWeight(AvatarIKGoal.LeftFoot, _slider_hf.value);

            animator.SetIKPosition(AvatarIKGoal.LeftFoot, leftFootAnchor.position);
            animator.SetIKRotation(AvatarIKGoal.LeftFoot, leftFootAnchor.rotation);

        }



        //rightHandAnchor Hint Position
        if (rightHandAnchor1 != null)
        {
            // A hint weight of 1 applies the H1 sphere in full as the bend target of the right
            // elbow while the hand goal is solved.
            animator.SetIKHintPositionWeight(AvatarIKHint.RightElbow, 1f);
            animator.SetIKHintPosition(AvatarIKHint.RightElbow, rightHandAnchor1.position);
        }

        //leftHandAnchor 1 Position
        if (leftHandAnchor1 != null)
        {
            animator.SetIKHintPositionWeight(AvatarIKHint.LeftElbow, 1f);
            animator.SetIKHintPosition(AvatarIKHint.LeftElbow, leftHandAnchor1.position);
        }

        //rightFootdAnchor 1 Position
        if (rightFootdAnchor1 != null)
        {
            // The knees take their hints from the F1 spheres with full weight, the same way the
            // elbows take theirs from the H1 spheres.
            animator.SetIKHintPositionWeight(AvatarIKHint.RightKnee, 1f);
            animator.SetIKHintPosition(AvatarIKHint.RightKnee, rightFootdAnchor1.position);
        }


        //leftFootAnchor 1 Position
        if (leftFootAnchor1 != null)
        {
            animator.SetIKHintPositionWeight(AvatarIKHint.LeftKnee, 1f);
            animator.SetIKHintPosition(AvatarIKHint.LeftKnee, leftFootAnchor1.position);
        }


        //head track
        if (_slider_hf.value == 0 && _slider_body.value >= 0.1f)
        {
            // This branch is reached only when hf is exactly 0 and body is at least 0.1. The
            // arguments are overall weight 1, body weight, head weight, eyes weight 0 and clamp
            // weight 0.2.
            animator.SetLookAtWeight(1f, _slider_body.value, _slider_head.value, 0f, 0.2f);       // set the look at position, if can

            animator.SetLookAtPosition(_sphere_target);
        }
        else if (_slider_hf.value == 0 && _slider_body.value < 0.1f)
        {
            // When the body slider is below 0.1, the spine is posed from its sphere instead. The
            // head block below is independent: for example, hf 0, body 0.05 and head 0.5 give a
            // sphere-driven spine plus a look-at with body weight 0.05 and head weight 0.5.
            animator.SetBoneLocalRotation(HumanBodyBones.Spine, Quaternion.Euler(_sphere_target_rot_body.x, _sphere_target_rot_body.y, _sphere_target_rot_body.z));
        }



        if (_slider_hf.value == 0 && _slider_head.value >= 0.1f)
        {
            // If both sliders are at least 0.1, this repeats the same look-at call with the same
            // values.
            animator.SetLookAtWeight(1f, _slider_body.value, _slider_head.value, 0f, 0.2f);       // set the look at position, if can

            animator.SetLookAtPosition(_sphere_target);
        }
        else if (_slider_hf.value == 0 && _slider_head.value < 0.1f)
        {
            animator.SetBoneLocalRotation(HumanBodyBones.Head, Quaternion.Euler(_sphere_target_rot_head.x, _sphere_target_rot_head.y, _sphere_target_rot_head.z));
        }



        // When hf is exactly 1, look-at is skipped and both bones are set from their spheres. An
        // in-between hf such as 0.5 matches none of the three blocks, so head and spine keep their
        // animated pose and only the IK goals act.
        if (_slider_hf.value == 1)
        {

            animator.SetBoneLocalRotation(HumanBodyBones.Head, Quaternion.Euler(_sphere_target_rot_head.x, _sphere_target_rot_head.y, _sphere_target_rot_head.z));
            animator.SetBoneLocalRotation(HumanBodyBones.Spine, Quaternion.Euler(_sphere_target_rot_body.x, _sphere_target_rot_body.y, _sphere_target_rot_body.z));
        }

        //ヒューマノイド切り替えのときにIKターゲットをつなぎ直す
        if (sphere_H_R && sphere_H_L && sphere_F_R && sphere_F_L && sphere_H1_R && sphere_H1_L && sphere_F1_R && sphere_F1_L)
        {
            // Because this runs on every IK pass, it overwrites anchors set from elsewhere
            // whenever all eight spheres exist. If a sphere is destroyed, the anchors keep their
            // last values, and an anchor whose object was destroyed compares null, so its goal or
            // hint is skipped on later passes.
            rightHandAnchor = sphere_H_R.transform;
            leftHandAnchor = sphere_H_L.transform;
            rightFootdAnchor = sphere_F_R.transform;
            leftFootAnchor = sphere_F_L.transform;

            rightHandAnchor1 = sphere_H1_R.transform;
            leftHandAnchor1 = sphere_H1_L.transform;
            rightFootdAnchor1 = sphere_F1_R.transform;
            leftFootAnchor1 = sphere_F1_L.transform;
        }





    }
}
