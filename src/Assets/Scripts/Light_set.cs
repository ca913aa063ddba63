/*
 * Keeps a directional light and fourteen UI sliders in step. Start looks up the light, the
 * sliders, two toggles, the label and a second camera by name, and every later method relies on
 * those references. Ctrl+E and Light_color push one fixed preset into the sliders. Light_ copies
 * slider 6 into the light's intensity and sliders 7 to 9 into its RGB colour. L_rot_reset_toon
 * applies a second rotation and intensity preset. Text_ writes the light's X and Y angles to
 * Mode_Text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
 
public class Light_set : MonoBehaviour
{
    private Light lt;
    private Renderer _Light_renderer;
    private GameObject _Light;
    private GameObject slider1;
    private GameObject slider2;
    private GameObject slider3;
    private GameObject slider4;
    private GameObject slider5;
    private GameObject slider6;
    private GameObject slider7;
    private GameObject slider8;
    private GameObject slider9;
    private GameObject slider10;
    private GameObject slider11;
    private GameObject slider12;
    private GameObject slider13;
    private GameObject slider14;
    /// <summary>
    /// These fields are public, but Start overwrites any Inspector assignment with the Slider found
    /// on each named object.
    /// </summary>
    public Slider _slider1;
    public Slider _slider2;
    public Slider _slider3;
    public Slider _slider4;
    public Slider _slider5;
    public Slider _slider6;
    public Slider _slider7;
    public Slider _slider8;
    public Slider _slider9;
    public Slider _slider10;
    public Slider _slider11;
    public Slider _slider12;
    public Slider _slider13;
    public Slider _slider14;
    private GameObject mode_Text;
    private Text text_;
    private float x;
    private float y;

    private GameObject _Toggle_cc;
    private Toggle _toggle_cc ;
    private ColorCorrectionCurves _ColorCorrectionCurves;

    private GameObject sub_cam;
    private Camera _sub_cam;

    private GameObject _Toggle_color;
    private Toggle _toggle_color;



    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find returns only active objects, so if any named object is missing or
        // inactive when Start runs, the GetComponent call that follows throws.
        _Light = GameObject.Find("Directional Light");
        lt = _Light.GetComponent<Light>();

        slider1 = GameObject.Find("Slider_face_meido");
        slider2 = GameObject.Find("Slider2");
        slider3 = GameObject.Find("Slider_hair");
        slider4 = GameObject.Find("Slider4");
        slider5 = GameObject.Find("Slider5");
        slider6 = GameObject.Find("Slider6");
        slider7 = GameObject.Find("Slider7");
        slider8 = GameObject.Find("Slider8");
        slider9 = GameObject.Find("Slider9");
        slider10 = GameObject.Find("Slider10");
        slider11 = GameObject.Find("Slider11");
        slider12 = GameObject.Find("Slider12");
        slider13 = GameObject.Find("Slider13");
        slider14 = GameObject.Find("Slider_ss_f");

        mode_Text = GameObject.Find("Mode_Text");
        text_ = mode_Text.GetComponent<Text>();


        _slider1 = slider1.GetComponent<Slider>();
        _slider2 = slider2.GetComponent<Slider>();
        _slider3 = slider3.GetComponent<Slider>();
        _slider4 = slider4.GetComponent<Slider>();
        _slider5 = slider5.GetComponent<Slider>();
        _slider6 = slider6.GetComponent<Slider>();
        _slider7 = slider7.GetComponent<Slider>();
        _slider8 = slider8.GetComponent<Slider>();
        _slider9 = slider9.GetComponent<Slider>();
        _slider10 = slider10.GetComponent<Slider>();
        _slider11 = slider11.GetComponent<Slider>();
        _slider12 = slider12.GetComponent<Slider>();
        _slider13 = slider13.GetComponent<Slider>();
        _slider14 = slider14.GetComponent<Slider>();

        _Toggle_cc = GameObject.Find("Toggle_cc");
        _toggle_cc = _Toggle_cc.GetComponent<Toggle>();
        _ColorCorrectionCurves = Camera.main.GetComponent<ColorCorrectionCurves>();

        sub_cam = GameObject.Find("Main Camera (1)");
        _ColorCorrectionCurves = sub_cam.GetComponent<ColorCorrectionCurves>();

        _Toggle_color = GameObject.Find("Toggle_color");
        _toggle_color = _Toggle_color.GetComponent<Toggle>();
    }

    // Update is called once per frame
    void Update()
    {

        // GetKeyDown fires once per press of E, while Ctrl only has to be held, so holding both
        // does not repeat the reset every frame.
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
            {
                _Light.transform.localEulerAngles = new Vector3(120, 0, 0);
                Text_();


                // Intensity is set directly to 1.06 and also through slider 6 with the same value,
                // so the light is correct even when nothing listens to that slider.
                lt.intensity = 1.06f;
                // Assigning Slider.value raises onValueChanged only when the value actually
                // changes, so handlers wired to a slider run only for sliders that were not
                // already at the preset.
                _slider1.value = 1.0f;
                _slider2.value = 0.5f;
                _slider3.value = 0.3f;
                _slider4.value = 0.5f;
                _slider5.value = 0.3f;
                _slider6.value = 1.06f;
                _slider7.value = 1.0f;
                _slider8.value = 1.0f;
                _slider9.value = 1.0f;
                _slider10.value = 0.97f;
                _slider11.value = 0.81f;
                _slider12.value = 0.86f;
                _slider13.value = 0.5f;
                _slider14.value = 0.3f;
            }
        }

    }
    public void Light_()
    {
        // The values come from the UI, not from stored state. For example, sliders 7 to 9 at 1,
        // 0.5 and 0.5 give a pink light with alpha 1, and slider 6 at 1.06 gives intensity 1.06.
        lt.intensity = _slider6.value;

        lt.color = new Color(_slider7.value, _slider8.value, _slider9.value);
    }
    private void Text_() {
        x = _Light.transform.eulerAngles.x;
        y = _Light.transform.eulerAngles.y;

        text_.text = "X " + x.ToString("f0") + " Y " + y.ToString("f0");
    }
    public void Light_color()
    {


        // Setting isOn to false raises the toggle's change event only if the toggle was on.
        _toggle_color.isOn = false;
                _slider1.value = 1.0f;
        _slider2.value = 0.5f;
        _slider3.value = 0.3f;
        _slider4.value = 0.5f;
        _slider5.value = 0.3f;
        _slider6.value = 1.06f;
        _slider7.value = 1.0f;
        _slider8.value = 1.0f;
        _slider9.value = 1.0f;
        _slider10.value = 0.97f;
        _slider11.value = 0.81f;
        _slider12.value = 0.86f;
        _slider13.value = 0.5f;
        _slider14.value = 0.3f;

        _toggle_cc.isOn = false;

        // Both cameras are queried on each call. If either camera has no ColorCorrectionCurves
        // component, GetComponent returns null and this line throws.
        Camera.main.GetComponent<ColorCorrectionCurves>().enabled = false;
        sub_cam.GetComponent<ColorCorrectionCurves>().enabled = false;
    }
    public void L_rot_reset_toon()
    {
        // Unlike the Ctrl+E preset, this sets only slider 6 and not lt.intensity, so the 1.28
        // reaches the light only through that slider's listeners.
        _Light.transform.localEulerAngles = new Vector3(180, 0, 0);
        Text_();

        _slider6.value = 1.28f;
    }
}
