/*
 * Moves and rotates the object named "VRM-2" every frame while direction flags are set, at a speed
 * read each frame from the slider "Slider_v2_sp". Each on method sets one flag, which stays set
 * until its matching off method clears it, so the motion is continuous between the two calls.
 * Several flags may be set at once, and their steps add up within the same frame. Two reset
 * methods snap the rotation or the position back to fixed values.
 */
using UnityEngine;
using UnityEngine.UI;

public class vrm_2_move : MonoBehaviour
{
    /// <summary>
    /// Each flag enables one motion in Update; the names do not always match the world direction
    /// the motion takes.
    /// </summary>
    private bool sw_up = false;
    private bool sw_down = false;
    private bool sw_left = false;
    private bool sw_right = false;
    private bool sw_forward = false;
    private bool sw_back = false;
    private bool sw_cw = false;
    private bool sw_ccw = false;
    private bool sw_cw_x = false;
    private bool sw_ccw_x = false;

    private GameObject slider_v2_sp;
    private Slider _slider_v2_sp;
    /// <summary>
    /// The slider value, reread every frame, in units per second for movement; rotation uses 50
    /// times this value in degrees per second.
    /// </summary>
    private float sp;

    private GameObject vrm_2;

    Vector3 targetPos;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The lookup repeats each frame until the object exists; until then Update does nothing.
        if(vrm_2 == null)
            {
                vrm_2 = GameObject.Find("VRM-2");

                
            }
        if(vrm_2 == null)
        {
            return;
        }

        if(slider_v2_sp == null)
        {
            slider_v2_sp = GameObject.Find("Slider_v2_sp");
            _slider_v2_sp = slider_v2_sp.GetComponent<Slider>();

        }

        sp = _slider_v2_sp.value;

        float vrm2_y = vrm_2.transform.eulerAngles.y;

        if(sw_up)
        {
            // The rotation is zeroed before the move, so transform.up, forward and right equal the
            // world axes, and the step follows world axes whatever way the model faces; the saved
            // angles are then restored.
            Vector3 angles = vrm_2.transform.eulerAngles;
            vrm_2.transform.eulerAngles = new Vector3(0, 0, 0);
            // This case moves toward negative world Y; for example, sp = 2 at a deltaTime of 0.02
            // gives a step of 0.04 units in that frame.
            vrm_2.transform.position += vrm_2.transform.up * (-sp) * Time.deltaTime;
            vrm_2.transform.eulerAngles = new Vector3(0, vrm2_y, 0);

            vrm_2.transform.eulerAngles = angles;
        }

        if(sw_down)
        {
            Vector3 angles = vrm_2.transform.eulerAngles;
            vrm_2.transform.eulerAngles = new Vector3(0, 0, 0);
            vrm_2.transform.position += vrm_2.transform.up * sp * Time.deltaTime;
            vrm_2.transform.eulerAngles = new Vector3(0, vrm2_y, 0);

            vrm_2.transform.eulerAngles = angles;
        }

        if(sw_forward)
        {
            Vector3 angles = vrm_2.transform.eulerAngles;
            vrm_2.transform.eulerAngles = new Vector3(0, 0, 0);
            // Forward moves toward world -Z and back toward +Z.
            vrm_2.transform.position += vrm_2.transform.forward * (-sp) * Time.deltaTime;
            vrm_2.transform.eulerAngles = new Vector3(0, vrm2_y, 0);

            vrm_2.transform.eulerAngles = angles;
        }

        if (sw_back)
        {
            Vector3 angles = vrm_2.transform.eulerAngles;
            vrm_2.transform.eulerAngles = new Vector3(0, 0, 0);
            vrm_2.transform.position += vrm_2.transform.forward * (sp) * Time.deltaTime;
            vrm_2.transform.eulerAngles = new Vector3(0, vrm2_y, 0);

            vrm_2.transform.eulerAngles = angles;
        }

        if(sw_left)
        {
            Vector3 angles = vrm_2.transform.eulerAngles;
            vrm_2.transform.eulerAngles = new Vector3(0, 0, 0);
            // Left moves toward world +X and right toward -X.
            vrm_2.transform.position += vrm_2.transform.right * (sp) * Time.deltaTime;
            vrm_2.transform.eulerAngles = new Vector3(0, vrm2_y, 0);

            vrm_2.transform.eulerAngles = angles;
        }

        if (sw_right)
        {
            Vector3 angles = vrm_2.transform.eulerAngles;
            vrm_2.transform.eulerAngles = new Vector3(0, 0, 0);
            vrm_2.transform.position += vrm_2.transform.right * (-sp) * Time.deltaTime;
            vrm_2.transform.eulerAngles = new Vector3(0, vrm2_y, 0);

            vrm_2.transform.eulerAngles = angles;
        }


        if(sw_cw)
        {
            // The rotation is about world Y; for example, sp = 2 gives 100 degrees per second,
            // which is 2 degrees in a frame of 0.02 seconds.
            vrm_2.transform.Rotate(0, sp*50 * Time.deltaTime, 0, Space.World);
        }

        if (sw_ccw)
        {
            vrm_2.transform.Rotate(0, (-sp*50) * Time.deltaTime, 0, Space.World);
        }


        if(sw_cw_x)
        {
            // This spin is about the world X axis and uses the same rate of 50 times sp.
            vrm_2.transform.Rotate((sp*50) * Time.deltaTime, 0, 0, Space.World);
        }

        if (sw_ccw_x)
        {
            vrm_2.transform.Rotate((-sp*50) * Time.deltaTime, 0, 0, Space.World);
        }





    }

    /// <summary>
    /// Clears every rotation back to facing along world axes.
    /// </summary>
    public void Vrm_2_rot_re()
    {
        if (vrm_2 == null)
        {
            vrm_2 = GameObject.Find("VRM-2");

            if (vrm_2 == null)
            {
                return;
            }
        }

        vrm_2.transform.eulerAngles = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Places the model at the same height, Y = -1, that the VRMA loader uses.
    /// </summary>
    public void Vrm_2_po_re()
    {
        if (vrm_2 == null)
        {
            vrm_2 = GameObject.Find("VRM-2");

            if (vrm_2 == null)
            {
                return;
            }

        }

        vrm_2.transform.position = new Vector3(0, -1, 0);
    }



    public void Vrm_2_up()
    {
        sw_up = true;
    }

    public void Vrm_2_up_off()
    {
        sw_up = false;
    }
    public void Vrm_2_down()
    {
        sw_down = true;
    }

    public void Vrm_2_down_off()
    {
        sw_down = false;
    }

    public void Vrm_2_left()
    {
        sw_left = true;
    }

    public void Vrm_2_left_off()
    {
        sw_left = false;
    }

    public void Vrm_2_right()
    {
        sw_right = true;

    }

    public void Vrm_2_right_off()
    {
        sw_right = false;
    }

    public void Vrm_2_forward()
    {
        sw_forward = true;
    }

    public void Vrm_2_forwad_off()
    {
        sw_forward = false;
    }

    public void Vrm_2_back()
    {
        sw_back = true;

    }

    public void Vrm_2_back_off()
    {
        sw_back = false;
    }

    public void Vrm_2_cw()
    {
        sw_cw = true;
    }

    public void Vrm_2_cw_off()
    {
        sw_cw = false;
    }

    public void Vrm_2_ccw()
    {
        sw_ccw = true;
    }

    public void Vrm_2_ccw_off()
    {
        sw_ccw = false;
    }

    //x軸

    public void Vrm_2_cw_x()
    {
        sw_cw_x = true;
    }

    public void Vrm_2_cw_off_x()
    {
        sw_cw_x = false;
    }

    public void Vrm_2_ccw_x()
    {
        sw_ccw_x = true;
    }

    public void Vrm_2_ccw_off_x()
    {
        sw_ccw_x = false;
    }



}
