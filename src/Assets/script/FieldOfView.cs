/*
 * Copies the Slider value on this object into the field of view of the main camera and the camera
 * named "Main Camera (1)", and shows it rounded in the Text_cam_p label. fieldOfView is public for
 * the slider's change event.
 */
using UnityEngine;
using UnityEngine.UI;

public class FieldOfView : MonoBehaviour
{
    private Camera _sub_cam;
    private GameObject sub_cam;
    private Slider slider;
    private Text text;
    private GameObject Text;
    void Start()
    {
        sub_cam = GameObject.Find("Main Camera (1)");
        _sub_cam = sub_cam.GetComponent<Camera>();
        slider = GetComponent<Slider>();
        Text = GameObject.Find("Text_cam_p");
        text = Text.GetComponent<Text>();
    }

    void Update()
    {
    }

    public void fieldOfView()
    {
        Camera.main.fieldOfView = slider.value;
        _sub_cam.fieldOfView = slider.value;
  
        float roundNumber = Mathf.Round(slider.value);
        text.text = roundNumber.ToString();
    }
}
