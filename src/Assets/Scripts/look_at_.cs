/*
 * Sets where the eyes of up to two loaded VRM models look, based on Slider_lookat: 0 means the
 * main camera, 1 means a sphere and 2 means no target. look_at_sw handles the model named "VRM"
 * with Sphere_lookat, then the model named "VRM-0" with Sphere_lookat-1, and writes the chosen
 * mode to Mode_Text.
 */
using UnityEngine;
using UnityEngine.UI;
using VRM;
using UnityEngine.Animations;
using UniGLTF;
using UniVRM10;

public class look_at_ : MonoBehaviour
{
    private GameObject _targetObj;
    private GameObject _targetObj_1;
    private GameObject mode_Text;
    private Text text_;
    private GameObject slider_lookat;
    private Slider _slider_lookat;
    private GameObject sphere_lookat;
    private GameObject sphere_lookat_1;
    private Vrm10Instance _vrm10Instance;
    private Vrm10Instance _vrm10Instance1;

    [SerializeField] private Transform look_eye;

    // Start is called before the first frame update
    void Start()
    {
        _targetObj = GameObject.Find("VRM");
        _targetObj_1 = GameObject.Find("VRM-0");
        mode_Text = GameObject.Find("Mode_Text");
        text_ = mode_Text.GetComponent<Text>();
        slider_lookat = GameObject.Find("Slider_lookat");
        _slider_lookat = slider_lookat.GetComponent<Slider>();
        sphere_lookat = GameObject.Find("Sphere_lookat");
        sphere_lookat_1 = GameObject.Find("Sphere_lookat-1");

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void look_at_sw()
    {
        // This lookup runs on each call, so a model loaded after Start is picked up.
        _targetObj = GameObject.Find("VRM");
        if (_targetObj != null)
        {
            _vrm10Instance = _targetObj.GetComponent<Vrm10Instance>();
        }



        // These are exact float comparisons, so only slider values of exactly 0, 1 or 2 match. Any
        // other value, such as 0.5, leaves the look targets unchanged.
        if ((_targetObj != null) && (sphere_lookat != null)&& (_slider_lookat.value == 0))
        {
            text_.text = "目線 カメラ";
            _vrm10Instance.LookAtTarget = Camera.main.transform;
        }

        if ((_targetObj != null) && (sphere_lookat != null) && (_slider_lookat.value == 1))
        {
            text_.text = "目線　白球";
            _vrm10Instance.LookAtTarget = sphere_lookat.transform;
        }

        if ((_targetObj != null) && (sphere_lookat != null) && (_slider_lookat.value == 2))
        {
            text_.text = "目線 無効";
            // With the target cleared, yaw and pitch are set to 0 so the eyes face straight ahead.
            _vrm10Instance.LookAtTarget = null;
            _vrm10Instance.Runtime.LookAt.SetLookAtYawPitch(0, 0);
        }






        // The instance is cached after the first successful lookup. Unity's == null is true for a
        // destroyed object, so after a new load replaces "VRM-0", the instance is looked up again
        // here.
        if (_vrm10Instance1 == null)
        {
            _targetObj_1 = GameObject.Find("VRM-0");
            if (_targetObj_1 != null)
            {
                _vrm10Instance1 = _targetObj_1.GetComponent<Vrm10Instance>();
            }
        }

        // When both models exist, this block runs after the first one and writes the same mode
        // text again.
        if ((_targetObj_1 != null) && (sphere_lookat_1 != null) && (_slider_lookat.value == 0))
        {
            text_.text = "目線 カメラ";
            _vrm10Instance1.LookAtTarget = Camera.main.transform;
        }

        if ((_targetObj_1 != null) && (sphere_lookat_1 != null) && (_slider_lookat.value == 1))
        {
            text_.text = "目線　白球";
            _vrm10Instance1.LookAtTarget = sphere_lookat_1.transform;
        }

        if ((_targetObj_1 != null) && (sphere_lookat_1 != null) && (_slider_lookat.value == 2))
        {
            text_.text = "目線 無効";
            _vrm10Instance1.LookAtTarget = null;
            _vrm10Instance1.Runtime.LookAt.SetLookAtYawPitch(0, 0);
        }

    }

}
