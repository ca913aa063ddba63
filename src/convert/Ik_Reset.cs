/*
 * Puts the IK spheres, the target and look-at spheres, the model named "VRM" and five UI sliders
 * back to a fixed starting pose. Start caches every object by name once. IK_Reset then works on
 * those cached references, so Start must have run before it is called. Only the model and its
 * Animator are looked up lazily, at reset time. XZ_Reset zeroes just the two root sliders and
 * finds them itself if they were never cached.
 */
using UnityEngine;
using UnityEngine.UI;
public class Ik_Reset : MonoBehaviour
{
    
    /// <summary>
    /// These sphere references are cached in Start, and GameObject.Find only returns active
    /// objects, so the spheres must be active when Start runs. Holding the references lets IK_Reset
    /// re-activate them later even if they have since been hidden.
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
    GameObject sphere_Head;
    GameObject sphere_Spine;
    GameObject sphere_lookat;
    GameObject sphere_hand;

    GameObject slider_head;
    GameObject slider_body;
    Slider _slider_head;
    Slider _slider_body;

    GameObject slider_x;
    GameObject slider_z;
    Slider _slider_x;
    Slider _slider_z;

    GameObject slider_s;
    Slider slider;


    /// <summary>
    /// _vrm and animator are filled lazily by IK_Reset. Unity's overloaded == and bool conversion
    /// treat a destroyed object as null, so after the model is replaced the next reset finds the
    /// new "VRM" and fetches its Animator.
    /// </summary>
    GameObject _vrm;
    Animator animator;

    private void Start()
    {


        sphere_H_L = GameObject.Find("Sphere_H_L");
        sphere_H_R = GameObject.Find("Sphere_H_R");
        sphere_F_L = GameObject.Find("Sphere_F_L");
        sphere_F_R = GameObject.Find("Sphere_F_R");

        sphere_H1_L = GameObject.Find("Sphere_H1_L");
        sphere_H1_R = GameObject.Find("Sphere_H1_R");
        sphere_F1_L = GameObject.Find("Sphere_F1_L");
        sphere_F1_R = GameObject.Find("Sphere_F1_R");

        sphere_target = GameObject.Find("Sphere_target");
        sphere_Head = GameObject.Find("Sphere_Head");
        sphere_Spine = GameObject.Find("Sphere_Spine");
        sphere_lookat = GameObject.Find("Sphere_lookat");
        sphere_hand = GameObject.Find("Sphere_hand");

        slider_head = GameObject.Find("Slider_head");
        slider_body = GameObject.Find("Slider_body");
        // GetComponent is called directly on the Find result, so a missing slider object throws
        // here and leaves the later fields unset.
        _slider_head = slider_head.GetComponent<Slider>();
        _slider_body = slider_body.GetComponent<Slider>();

        slider_x = GameObject.Find("Slider_Root_x");
        slider_z = GameObject.Find("Slider_Root_z");
        _slider_x = slider_x.GetComponent<Slider>();
        _slider_z = slider_z.GetComponent<Slider>();

        slider_s = GameObject.Find("Slider_s");
        slider = slider_s.GetComponent<Slider>();


    }

    void Update()
    {

    }


    public void IK_Reset()
    {
        if(_vrm == null)
        {
            _vrm = GameObject.Find("VRM");
        }

        // With no model in the scene the method stops here, and neither spheres nor sliders are
        // reset.
        if (_vrm == null)
        {
            return;
        }
        if (!animator)
        {
            animator = _vrm.GetComponent<Animator>();
        }

        // A model without an Animator skips this step, and the rest of the reset still runs.
        if (animator)
        {
            animator.enabled = true;
        }

        // The spheres are activated before the null check below, so all eight cached references
        // must already be valid at this point.
        sphere_H_L.SetActive(true);
        sphere_H_R.SetActive(true);
        sphere_F_L.SetActive(true);
        sphere_F_R.SetActive(true);

        sphere_H1_L.SetActive(true);
        sphere_H1_R.SetActive(true);
        sphere_F1_L.SetActive(true);
        sphere_F1_R.SetActive(true);


        // Positions are in world space and mirrored in x about 0. For example, Sphere_H_R sits at
        // x 0.65 and Sphere_H_L at -0.65, while the H1 pair sits at ±0.3, all at height 0.3. The F
        // and F1 pairs share x ±0.1 and differ only in height, -1.15 against -0.5.
        if (sphere_H_R && sphere_H_L && sphere_F_R && sphere_F_L && sphere_H1_R && sphere_H1_L && sphere_F1_R && sphere_F1_L)
        {
            sphere_H_R.transform.position = new Vector3(0.65f, 0.3f, 0.0f);
            sphere_H_L.transform.position = new Vector3(-0.65f, 0.3f, 0.0f);
            sphere_F_R.transform.position = new Vector3(0.1f, -1.15f, 0.0f);
            sphere_F_L.transform.position = new Vector3(-0.1f, -1.15f, 0.0f);


            sphere_H1_R.transform.position = new Vector3(0.3f, 0.3f, 0.0f);
            sphere_H1_L.transform.position = new Vector3(-0.3f, 0.3f, 0.0f);
            sphere_F1_R.transform.position = new Vector3(0.1f, -0.5f, 0.0f);
            sphere_F1_L.transform.position = new Vector3(-0.1f, -0.5f, 0.0f);

            // The target and look-at spheres sit at x 0 and z 0.2, at heights 0.8 and 1.0. Head
            // and Spine only have their rotation reset, not their position.
            sphere_target.transform.position = new Vector3(0.0f, 0.8f, 0.2f);
            sphere_target.transform.localEulerAngles = new Vector3(0.0f, 0.0f , 0.0f);
            

            sphere_Head.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);

            sphere_Spine.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);

            sphere_H_R.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            sphere_H_L.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            sphere_F_R.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            sphere_F_L.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);

            sphere_H1_R.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            sphere_H1_L.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            sphere_F1_R.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            sphere_F1_L.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);

            sphere_lookat.transform.position = new Vector3(0.0f, 1.0f, 0.2f);
            sphere_lookat.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            
            // The model root goes back to the origin, which is the point the fixed sphere
            // coordinates above are laid out around.
            _vrm.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
            _vrm.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);

            // Assigning Slider.value invokes onValueChanged whenever the value changes, so any
            // listeners on these sliders run as part of the reset. Slider_s returns to 0.1 rather
            // than 0.
            _slider_head.value = 0;
            _slider_body.value = 0;
            _slider_x.value = 0;
            _slider_z.value = 0;
            slider.value = 0.1f;
        }

    }

    /// <summary>
    /// Only the root x and z sliders are zeroed here. When _slider_x is not yet cached, for example
    /// if Start has not run, both sliders are found by name first.
    /// </summary>
    public void XZ_Reset()
    {
        if(_slider_x == null)
        {
            slider_x = GameObject.Find("Slider_Root_x");
            slider_z = GameObject.Find("Slider_Root_z");
            _slider_x = slider_x.GetComponent<Slider>();
            _slider_z = slider_z.GetComponent<Slider>();
        }

        _slider_x.value = 0;
        _slider_z.value = 0;

    }
}
