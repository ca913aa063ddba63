/*
 * Sets the shadow mode of the scene's directional light from a three-step slider on the same
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shadow_type : MonoBehaviour {

    private GameObject _Light;
    private Light lt;

    Slider _slider;
    void Start () {
        _Light = GameObject.Find ("Directional Light");
        lt = _Light.GetComponent<Light> ();

        _slider = GetComponent<Slider> ();
    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Slider value 0 turns shadows off, 1 gives soft and 2 gives hard shadows at full strength,
    /// and any other value changes nothing. If Start has not yet set the references, they are
    /// looked up here.
    /// </summary>
    public void Shadow_t () {

        if (_Light == null) {
            _Light = GameObject.Find ("Directional Light");
            lt = _Light.GetComponent<Light> ();

            _slider = GetComponent<Slider> ();
        }

        float slider_t = _slider.value;

        if (slider_t == 0f) {
            lt.shadows = LightShadows.None;

        }

        if (slider_t == 1f) {
            lt.shadows = LightShadows.Soft;
            lt.shadowStrength = 1;
        }
        if (slider_t == 2f) {
            lt.shadows = LightShadows.Hard;
            lt.shadowStrength = 1;

        }
    }
}
