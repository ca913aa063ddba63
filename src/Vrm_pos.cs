/*
 * Sets the height of the scene object named "Plane" from a slider, placing it at world (0, slider
 * value, 0) when asked.
 */
using UnityEngine;
using UnityEngine.Windows; //デスクトップアプリにするには必須
using UnityEngine.UI; //これがないとInputFieldは使えない

public class Vrm_pos : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        slider = GameObject.Find("Slider");
        _slider = slider.GetComponent<Slider>();

        plane = GameObject.Find("Plane");
    }

    GameObject VRM_pos;

    GameObject plane;

    GameObject slider;
    Slider _slider;

    // Update is called once per frame
    void Update()
    {
    }

    public void Vrm_Pos_st () {
        if (plane == null) {
            plane = GameObject.Find("Plane");
        }
    }

    public void Vrm_Pos() {
        if (plane != null) {
            // x and z are reset to 0 on every call.
            plane.transform.position = new Vector3(0, _slider.value, 0);
        }
    }
}
