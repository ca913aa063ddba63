/*
 * Freezes the model named "VRM" on one frame of its current animation state, chosen from the hand
 * dropdown and the Slider_yubi slider, and makes eight marker spheres visible. Start caches the UI
 * and sphere references by scene name. anim is public and does all the work when invoked: it
 * repeats any lookup that is still missing, so it also works if Start has not yet run. The model
 * and its Animator are looked up once and kept in targetObj and animator. Every later call jumps
 * layer 0 to a fixed normalized time and holds it there with speed 0.
 */
using UnityEngine;
using System.Windows.Forms;
using UnityEngine.UI;

using Application = UnityEngine.Application;
using RuntimeAnimatorController = UnityEngine.RuntimeAnimatorController;


using Button = UnityEngine.UI.Button;
using Dropdown = UnityEngine.UI.Dropdown;

public class Anim : MonoBehaviour
{
    /// <summary>
    /// Root of the model named "VRM". While it is null (never found, or destroyed, which Unity's ==
    /// also reports as null), anim searches again and reconfigures the Animator.
    /// </summary>
    private GameObject targetObj;


    /// <summary>
    /// Animator taken from targetObj on the first successful lookup. anim drives it by jumping to a
    /// normalized time rather than letting the clip play.
    /// </summary>
    private Animator animator;
    private AnimatorOverrideController overrideController;

    //slider
    private GameObject slider_s;
    private UnityEngine.UI.Slider slider;

    //slider-yubi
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
    /// Last normalized time passed to Animator.Play, between 0 and 1. It is serialized so it shows
    /// in the Inspector, and it keeps its previous value when no dropdown/slider pair matches.
    /// </summary>
    [SerializeField] private float a = 0f;

    // Start is called before the first frame update
    void Start()
    {
        // Start expects every named object to exist: a missing Slider_s, Slider_yubi or
        // Dropdown_h_ani makes the GetComponent call throw, while a missing sphere only leaves its
        // field null.
        slider_s = GameObject.Find("Slider_s");
        slider = slider_s.GetComponent<UnityEngine.UI.Slider>();

        slider_yubi = GameObject.Find("Slider_yubi");
        _slider_yubi = slider_yubi.GetComponent<UnityEngine.UI.Slider>();

        _Dropdown = GameObject.Find("Dropdown_h_ani");
        _dropdown = _Dropdown.GetComponent<UnityEngine.UI.Dropdown>();

        sphere_H_L = GameObject.Find("Sphere_H_L");
        sphere_H_R = GameObject.Find("Sphere_H_R");
        sphere_F_L = GameObject.Find("Sphere_F_L");
        sphere_F_R = GameObject.Find("Sphere_F_R");

        sphere_H1_L = GameObject.Find("Sphere_H1_L");
        sphere_H1_R = GameObject.Find("Sphere_H1_R");
        sphere_F1_L = GameObject.Find("Sphere_F1_L");
        sphere_F1_R = GameObject.Find("Sphere_F1_R");
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void anim()
    {
        // The search runs only while no model is cached, so the scene-wide GameObject.Find is paid
        // once per model.
        if (targetObj == null)
        {
            targetObj = GameObject.Find("VRM");
            if (targetObj == null)
            {   
                return;
            }
            if (targetObj != null)
            {
                animator = targetObj.GetComponent<Animator>();
                // Unscaled time makes the Animator ignore Time.timeScale, and AlwaysAnimate keeps
                // it evaluating while off screen, so the frame set below is applied even when the
                // model is not rendered.
                animator.updateMode = AnimatorUpdateMode.UnscaledTime;
                animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            }
        }


        // Each lazy block repeats the matching lookup from Start, so anim still has its references
        // if it is called before Start.
        if (slider_s == null)
        {
            slider_s = GameObject.Find("Slider_s");
            slider = slider_s.GetComponent<UnityEngine.UI.Slider>();
        }

        //DropDown_hand_animation
        if (_Dropdown == null)
        {
            // The dropdown and Slider_yubi are refreshed together, and only _Dropdown being null
            // triggers the refresh.
            _Dropdown = GameObject.Find("Dropdown_h_ani");
            _dropdown = _Dropdown.GetComponent<UnityEngine.UI.Dropdown>();

            slider_yubi = GameObject.Find("Slider_yubi");
            _slider_yubi = slider_yubi.GetComponent<UnityEngine.UI.Slider>();
        }

        //Sphere_Reference_indivisual
        if (sphere_H_L == null)
        {
            sphere_H_L = GameObject.Find("Sphere_H_L");
            sphere_H_R = GameObject.Find("Sphere_H_R");
            sphere_F_L = GameObject.Find("Sphere_F_L");
            sphere_F_R = GameObject.Find("Sphere_F_R");

            sphere_H1_L = GameObject.Find("Sphere_H1_L");
            sphere_H1_R = GameObject.Find("Sphere_H1_R");
            sphere_F1_L = GameObject.Find("Sphere_F1_L");
            sphere_F1_R = GameObject.Find("Sphere_F1_R");
        }

        animator.enabled = true;

        if (animator != null)
        {
            // The current state's nameHash is reused in every Play call below, so only the
            // playback position changes and never the state itself.
            var currentAnimatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
            // Speed 0 stops the clip from advancing on its own, so the position given to Play is
            // the frame that stays shown.
            animator.speed = 0;

            //DropDown_hand_animation
            if (_dropdown.value == 1 && _slider_yubi.value == 1)
            {
                a = 0f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 2 && _slider_yubi.value == 1)
            {
                a = 1f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 3 && _slider_yubi.value == 1)
            {
                a = 2f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 4 && _slider_yubi.value == 1)
            {
                a = 9f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 0 && _slider_yubi.value == 1)
            {
                a = 14f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 5 && _slider_yubi.value == 1)
            {
                a = 1f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 1 && _slider_yubi.value == 0)
            {
                a = 6f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 2 && _slider_yubi.value == 0)
            {
                a = 7f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 3 && _slider_yubi.value == 0)
            {
                a = 8f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 4 && _slider_yubi.value == 0)
            {
                a = 11f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 0 && _slider_yubi.value == 0)
            {
                a = 13f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 5 && _slider_yubi.value == 0)
            {
                a = 16f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 1 && _slider_yubi.value == 2)
            {
                a = 3f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 2 && _slider_yubi.value == 2)
            {
                a = 4f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 3 && _slider_yubi.value == 2)
            {
                a = 5f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 4 && _slider_yubi.value == 2)
            {
                a = 10f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 0 && _slider_yubi.value == 2)
            {
                a = 12f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }
            else if (_dropdown.value == 5 && _slider_yubi.value == 2)
            { 
                a = 15f / 17f;
                animator.Play(currentAnimatorStateInfo.nameHash, 0, a);
            }

            // Speed is set to 0 again after Play so the chosen frame stays held.
            animator.speed = 0;
        }


        // The eight spheres are shown on every call, whether or not a branch matched; their scale
        // is not touched here.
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
