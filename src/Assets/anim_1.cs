/*
 * Freezes the second model, "VRM-0", on one frame of its current animation state, chosen from
 * Dropdown_h_ani_1 and Slider_yubi_1, and shows the eight spheres whose names end in -1. It
 * follows the same steps as Anim does for "VRM": Start caches the UI and spheres by name, and anim
 * re-finds whatever is still null and configures the Animator once. anim then jumps layer 0 to a
 * fixed normalized time and holds it with speed 0. Unlike Anim, each call first sets Slider_s_1 to
 * 0.1 and tests every pair with a separate if.
 */
using UnityEngine;
using System.Windows.Forms;
using UnityEngine.UI;

using Application = UnityEngine.Application;
using RuntimeAnimatorController = UnityEngine.RuntimeAnimatorController;


using Button = UnityEngine.UI.Button;
using Dropdown = UnityEngine.UI.Dropdown;

public class anim_1 : MonoBehaviour
{
    /// <summary>
    /// Root of "VRM-0", found once and then kept. anim returns early while it cannot be found.
    /// </summary>
    private GameObject targetObj;


    /// <summary>
    /// Animator of that root, configured on the first lookup to run on unscaled time and to animate
    /// while off screen.
    /// </summary>
    private Animator animator1;
    private AnimatorOverrideController overrideController;

    //slider_s_1
    private GameObject slider_s;
    private UnityEngine.UI.Slider slider;

    //slider_yubi_1
    private GameObject slider_yubi;
    private UnityEngine.UI.Slider _slider_yubi;

    private GameObject _Dropdown;
    private UnityEngine.UI.Dropdown _dropdown;

    private GameObject sphere_H_L;
    private GameObject sphere_H_R;
    private GameObject sphere_F_L;
    private GameObject sphere_F_R;

    private GameObject sphere_H1_L;
    private GameObject sphere_H1_R;
    private GameObject sphere_F1_L;
    private GameObject sphere_F1_R;


    /// <summary>
    /// Last normalized time handed to Play, between 0 and 1 and visible in the Inspector. It keeps
    /// its old value when no branch matches.
    /// </summary>
    [SerializeField] private float a = 0f;

    // Start is called before the first frame update
    void Start()
    {
        // Every lookup here expects its object to exist. A missing slider or dropdown makes
        // GetComponent throw, while a missing sphere leaves its field null.
        slider_s = GameObject.Find("Slider_s_1");
        slider = slider_s.GetComponent<UnityEngine.UI.Slider>();

        slider_yubi = GameObject.Find("Slider_yubi_1");
        _slider_yubi = slider_yubi.GetComponent<UnityEngine.UI.Slider>();

        _Dropdown = GameObject.Find("Dropdown_h_ani_1");
        _dropdown = _Dropdown.GetComponent<UnityEngine.UI.Dropdown>();

        sphere_H_L = GameObject.Find("Sphere_H_L-1");
        sphere_H_R = GameObject.Find("Sphere_H_R-1");
        sphere_F_L = GameObject.Find("Sphere_F_L-1");
        sphere_F_R = GameObject.Find("Sphere_F_R-1");

        sphere_H1_L = GameObject.Find("Sphere_H1_L-1");
        sphere_H1_R = GameObject.Find("Sphere_H1_R-1");
        sphere_F1_L = GameObject.Find("Sphere_F1_L-1");
        sphere_F1_R = GameObject.Find("Sphere_F1_R-1");
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void anim()
    {
        if (targetObj == null)
        {
            targetObj = GameObject.Find("VRM-0");
            if (targetObj == null)
            { 
                return;
            }
            if (targetObj != null)
            {
                animator1 = targetObj.GetComponent<Animator>();
                animator1.updateMode = AnimatorUpdateMode.UnscaledTime;
                animator1.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            }
        }


        // These lazy blocks repeat Start's lookups, so the method has its references even when it
        // is invoked before Start.
        if (slider_s == null)
        {
            slider_s = GameObject.Find("Slider_s_1");
            slider = slider_s.GetComponent<UnityEngine.UI.Slider>();
        }

        //Dropdown_hand_animation
        if (_Dropdown == null)
        {
            _Dropdown = GameObject.Find("Dropdown_h_ani_1");
            _dropdown = _Dropdown.GetComponent<UnityEngine.UI.Dropdown>();

            slider_yubi = GameObject.Find("Slider_yubi_1");
            _slider_yubi = slider_yubi.GetComponent<UnityEngine.UI.Slider>();
        }


        //Sphere_Reference_indivisual
        if (sphere_H_L == null)
        {
            sphere_H_L = GameObject.Find("Sphere_H_L-1");
            sphere_H_R = GameObject.Find("Sphere_H_R-1");
            sphere_F_L = GameObject.Find("Sphere_F_L-1");
            sphere_F_R = GameObject.Find("Sphere_F_R-1");

            sphere_H1_L = GameObject.Find("Sphere_H1_L-1");
            sphere_H1_R = GameObject.Find("Sphere_H1_R-1");
            sphere_F1_L = GameObject.Find("Sphere_F1_L-1");
            sphere_F1_R = GameObject.Find("Sphere_F1_R-1");
        }

        // Each call sets the size slider to 0.1, which also raises its onValueChanged event. After
        // this, the slider.value != 0 term in every branch below is true unless the slider's range
        // clamps the value to 0.
        slider.value = 0.1f;
        animator1.enabled = true;

        if (animator1 != null)
        {
            // The state hash is reused for every Play call, so only the position within the
            // current clip changes.
            var currentAnimatorStateInfo = animator1.GetCurrentAnimatorStateInfo(0);

            //Dropdown_hand_animation
            if (_dropdown.value == 1 && slider.value != 0 && _slider_yubi.value == 1)
            {
                a = 0f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 2 && slider.value != 0 && _slider_yubi.value == 1)
            {
                a = 1f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 3 && slider.value != 0 && _slider_yubi.value == 1)
            {
                a = 2f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 4 && slider.value != 0 && _slider_yubi.value == 1)
            {
                a = 9f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 0 && slider.value != 0 && _slider_yubi.value == 1)
            {
                a = 14f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 5 && slider.value != 0 && _slider_yubi.value == 1)
            {
                a = 1f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 1 && slider.value != 0 && _slider_yubi.value == 0)
            {
                a = 6f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 2 && slider.value != 0 && _slider_yubi.value == 0)
            {
                a = 7f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 3 && slider.value != 0 && _slider_yubi.value == 0)
            {
                a = 8f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 4 && slider.value != 0 && _slider_yubi.value == 0)
            {
                a = 11f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 0 && slider.value != 0 && _slider_yubi.value == 0)
            {
                a = 13f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 5 && slider.value != 0 && _slider_yubi.value == 0)
            {
                a = 16f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 1 && slider.value != 0 && _slider_yubi.value == 2)
            {
                a = 3f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 2 && slider.value != 0 && _slider_yubi.value == 2)
            {
                a = 4f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 3 && slider.value != 0 && _slider_yubi.value == 2)
            {
                a = 5f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 4 && slider.value != 0 && _slider_yubi.value == 2)
            {
                a = 10f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 0 && slider.value != 0 && _slider_yubi.value == 2)
            {
                a = 12f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            if (_dropdown.value == 5 && slider.value != 0 && _slider_yubi.value == 2)
            {
                a = 15f / 17f;
                animator1.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }

            // Speed is only zeroed after Play here, so the Animator holds the chosen frame instead
            // of advancing from it.
            animator1.speed = 0;
        }

        // The spheres are shown on every call, whatever the branch outcome, and their scale is
        // left as it is.
        sphere_H_L.SetActive(true);
        sphere_H_R.SetActive(true);
        sphere_F_L.SetActive(true);
        sphere_F_R.SetActive(true);

        sphere_H1_L.SetActive(true);
        sphere_H1_R.SetActive(true);
        sphere_F1_L.SetActive(true);
        sphere_F1_R.SetActive(true);

    }
}
