/*
 * Picks the skybox material from one slider and sets its "_Rotation" value, but only for slider
 * values 2 and 3. That value can change gradually in Update while a rotate button is held, or be
 * set directly from a second slider in Sky_pos. Slider value 0 keeps the current skybox and only
 * sets both cameras to clear with it.
 */
using UnityEngine;

public class Skybox_sel : MonoBehaviour
{
    GameObject slider;
    UnityEngine.UI.Slider _slider;

    Camera cam_m;
    Camera cam_s;

    /// <summary>
    /// Indexed by slider value minus one, so slider values 1 to 3 use elements 0 to 2 and the array
    /// needs at least three entries.
    /// </summary>
    public Material[] sky;
    private int num;

    GameObject slider1;
    UnityEngine.UI.Slider _slider1;

    /// <summary>
    /// Flags for held rotate buttons; the four sky_rot_ methods set and clear them, and Update acts
    /// on them every frame.
    /// </summary>
    bool sw_left, sw_right;

    [SerializeField]
    private float a;

    void Start()
    {
        slider = GameObject.Find("Slider_skybox");
        _slider = slider.GetComponent<UnityEngine.UI.Slider>();

        cam_m = GameObject.Find("Main Camera").GetComponent<Camera>();
        cam_s = GameObject.Find("Main Camera (1)").GetComponent<Camera>();

        slider1 = GameObject.Find("Slider_skybox_pos");
        _slider1 = slider1.GetComponent<UnityEngine.UI.Slider>();
    }

    void Update()
    {
        // The rotation is read back from the material each frame, so a value written by Sky_pos
        // becomes the starting point for the next step.
        num = (int)_slider.value;
        if (num == 2 || num == 3)
        {
            a = sky[num - 1].GetFloat("_Rotation");
        }

        if (sw_left)
        {
            if (num == 2 || num == 3)
            {
                // At 10 degrees per second and 60 frames per second, a grows about 0.17 per frame;
                // the check comes before the add, so a can end slightly above 360. If both buttons
                // are held, the two steps roughly cancel.
                if (a < 360)
                {
                    a += 10 * Time.deltaTime;
                }
               
                sky[num - 1].SetFloat("_Rotation", a);
            }
        }

        if (sw_right)
        {
            if (num == 2 || num == 3)
            {
                if (a > 0)
                {
                    a -= 10 * Time.deltaTime;
                }
               
                sky[num - 1].SetFloat("_Rotation", a);
            }
        }
    }

    public void Sky_sel()
    {
        // Re-finds the slider in case this UI callback runs before Start has set the fields.
        if (slider == null)
        {
            slider = GameObject.Find("Slider_skybox");
            _slider = slider.GetComponent<UnityEngine.UI.Slider>();
        }

        num = (int)_slider.value;

        // Value 0 leaves RenderSettings.skybox as it was and only changes the clear flags.
        if (num == 0)
        {
            cam_m.clearFlags = CameraClearFlags.Skybox;
            cam_s.clearFlags = CameraClearFlags.Skybox;
        }
        else if (num == 1)
        {
            RenderSettings.skybox = sky[num - 1];

            cam_m.clearFlags = CameraClearFlags.Skybox;
            cam_s.clearFlags = CameraClearFlags.Skybox;
        }
        else if (num == 2)
        {
            RenderSettings.skybox = sky[num - 1];

            cam_m.clearFlags = CameraClearFlags.Skybox;
            cam_s.clearFlags = CameraClearFlags.Skybox;
        }
        else if (num == 3)
        {
            RenderSettings.skybox = sky[num - 1];

            cam_m.clearFlags = CameraClearFlags.Skybox;
            cam_s.clearFlags = CameraClearFlags.Skybox;
        }
    }

    public void Sky_pos()
    {
        if (slider1 == null)
        {
            slider1 = GameObject.Find("Slider_skybox_pos");
            _slider1 = slider1.GetComponent<UnityEngine.UI.Slider>();
        }

        if (slider == null)
        {
            slider = GameObject.Find("Slider_skybox");
            _slider = slider.GetComponent<UnityEngine.UI.Slider>();
        }

        num = (int)_slider.value;


        if (num == 2 || num == 3)
        {
            // Writes the position slider's value straight into _Rotation, which Update then reads
            // as its new starting angle.
            sky[num - 1].SetFloat("_Rotation", _slider1.value);
        }
    }

    public void sky_rot_left()
    {
        sw_left = true;
    }
    public void sky_rot_left_off()
    {
        sw_left = false;
    }

    public void sky_rot_right()
    {
        sw_right = true;
    }
    public void sky_rot_right_off()
    {
        sw_right = false;
    }

}
