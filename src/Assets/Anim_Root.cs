/*
 * Tilts the "VRM" model about its x and z axes from two root sliders and resizes eight marker
 * spheres to the value of Slider_s. Start caches the sliders and spheres by name. animX and animZ
 * each look the model up lazily, set x and z while keeping the current y angle, then show the
 * spheres and give all of them one uniform scale. The two methods differ only in the space of the
 * rotation: animX writes local Euler angles and animZ writes world Euler angles.
 */
using UnityEngine;
using System.Windows.Forms;
using UnityEngine.UI;

using Application = UnityEngine.Application;
using RuntimeAnimatorController = UnityEngine.RuntimeAnimatorController;


using Button = UnityEngine.UI.Button;
using Dropdown = UnityEngine.UI.Dropdown;

public class Anim_Root : MonoBehaviour
{

    [SerializeField] private AnimationClip animationClip;

    private GameObject slider_x;
    private GameObject slider_z;

    private UnityEngine.UI.Slider _slider_x;
    private UnityEngine.UI.Slider _slider_z;

    /// <summary>
    /// Cached model root. Both handlers search for "VRM" only while it is null, and they return
    /// without changing anything if the search fails.
    /// </summary>
    private GameObject _vrm = null;

    //Animation
    private Animator animator;

    //slider
    private GameObject slider_s;
    private UnityEngine.UI.Slider slider;

    private GameObject sphere_H_L;
    private GameObject sphere_H_R;
    private GameObject sphere_F_L;
    private GameObject sphere_F_R;

    private GameObject sphere_H1_L;
    private GameObject sphere_H1_R;
    private GameObject sphere_F1_L;
    private GameObject sphere_F1_R;

    private Vector3 vrm_ro;


    // Start is called before the first frame update
    void Start()
    {
        slider_x = GameObject.Find("Slider_Root_x");
        slider_z = GameObject.Find("Slider_Root_z");

        _slider_x = slider_x.GetComponent<UnityEngine.UI.Slider>();
        _slider_z = slider_z.GetComponent<UnityEngine.UI.Slider>();

        slider_s = GameObject.Find("Slider_s");
        slider = slider_s.GetComponent<UnityEngine.UI.Slider>();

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

    public void animX()
    {
        if (_vrm == null)
        {
            _vrm = GameObject.Find("VRM");
        }
        if (_vrm == null)
        { 
            return;
        }

        // The size is read from Slider_s. For example, a value of 0.5 gives each sphere a
        // localScale of (0.5, 0.5, 0.5), and 0 shrinks them to nothing.
        float a = slider.value;

        // Angles here are relative to the parent. y is read back from the transform and reused, so
        // only x and z come from the sliders.
        _vrm.transform.localEulerAngles = new Vector3(_slider_x.value, _vrm.transform.localEulerAngles.y, _slider_z.value);

        sphere_H_L.SetActive(true);
        sphere_H_R.SetActive(true);
        sphere_F_L.SetActive(true);
        sphere_F_R.SetActive(true);

        sphere_H1_L.SetActive(true);
        sphere_H1_R.SetActive(true);
        sphere_F1_L.SetActive(true);
        sphere_F1_R.SetActive(true);

        // All eight spheres receive the same vector, so they always stay equal in size after
        // either handler runs.
        Vector3 ef_scale = new Vector3(a, a, a);

        sphere_H_R.transform.localScale = ef_scale;
        sphere_H_L.transform.localScale = ef_scale;
        sphere_F_R.transform.localScale = ef_scale;
        sphere_F_L.transform.localScale = ef_scale;

        sphere_H1_R.transform.localScale = ef_scale;
        sphere_H1_L.transform.localScale = ef_scale;
        sphere_F1_R.transform.localScale = ef_scale;
        sphere_F1_L.transform.localScale = ef_scale;
    }

    public void animZ()
    {
        if (_vrm == null)
        {
            _vrm = GameObject.Find("VRM");
        }
        if (_vrm == null)
        { 
            return;
        }

        float a = slider.value;

        // World-space angles: with no parent this gives the same result as animX. With a parent,
        // the parent's rotation is not combined in.
        Vector3 currentRotation = _vrm.transform.eulerAngles;

        currentRotation.x = _slider_x.value;
        currentRotation.z = _slider_z.value;

        _vrm.transform.eulerAngles = currentRotation;

        sphere_H_L.SetActive(true);
        sphere_H_R.SetActive(true);
        sphere_F_L.SetActive(true);
        sphere_F_R.SetActive(true);

        sphere_H1_L.SetActive(true);
        sphere_H1_R.SetActive(true);
        sphere_F1_L.SetActive(true);
        sphere_F1_R.SetActive(true);

        // The same uniform scale as in animX, taken from the Slider_s value read at the start of
        // the call.
        Vector3 ef_scale = new Vector3(a, a, a);

        sphere_H_R.transform.localScale = ef_scale;
        sphere_H_L.transform.localScale = ef_scale;
        sphere_F_R.transform.localScale = ef_scale;
        sphere_F_L.transform.localScale = ef_scale;

        sphere_H1_R.transform.localScale = ef_scale;
        sphere_H1_L.transform.localScale = ef_scale;
        sphere_F1_R.transform.localScale = ef_scale;
        sphere_F1_L.transform.localScale = ef_scale;
    }

}
