/*
 * Moves the main camera and a second camera in lockstep around a target object, and scales sets of
 * marker spheres from sliders. A target slider places the target at the origin (0), at half of the
 * "VRM-0" object's position (1), or at that position (2). Update applies this each frame, then
 * orbits the cameras around the target or shifts them along their own axes while button flags are
 * set. The paired on/off methods only set those flags, so motion lasts as long as a button is
 * held. The _1 methods first snap both cameras to a fixed pose, then apply fixed quarter or half
 * turns about the target.
 */
using UnityEngine;

public class Slider_cam : MonoBehaviour
{
    GameObject slider_s;
    UnityEngine.UI.Slider slider;

    GameObject slider_s_1;
    UnityEngine.UI.Slider slider_1;

    GameObject sub_cam;
    Camera cam;
    Camera _sub_cam;

    /// <summary>
    /// Public, but Start replaces it with the object named "GameObject"; its position is the pivot
    /// for every rotation.
    /// </summary>
    public GameObject targetObj;

    /// <summary>
    /// Cached copy of the target's position, refreshed in Update and in cam_rot_reset_1; the _1
    /// snap methods rotate about this cached value.
    /// </summary>
    Vector3 targetPos;

    /// <summary>
    /// Looked up lazily because it may not exist yet when Start runs. While it is missing, target
    /// modes 1 and 2 leave the target where it last was.
    /// </summary>
    GameObject VRM0;

    Vector3 _VRM0;

    /// <summary>
    /// Held-button flags. Each pair of public methods sets one flag true or false, and Update acts
    /// on every true flag in the same frame, so opposite flags cancel out.
    /// </summary>
    bool sw_up, sw_down, sw_left, sw_right, sw_zm_up, sw_zm_down, sw_mov_up, sw_mov_down, sw_mov_left, sw_mov_right;

    /// <summary>
    /// Two parallel sets of markers: the plain names are scaled from Slider_s, and the names ending
    /// in -1 from Slider_s_1.
    /// </summary>
    GameObject sphere_H_L, sphere_H_R, sphere_F_L, sphere_F_R, sphere_H1_L, sphere_H1_R, sphere_F1_L, sphere_F1_R, sphere_target,
        sphere_H_L_1, sphere_H_R_1, sphere_F_L_1, sphere_F_R_1, sphere_H1_L_1, sphere_H1_R_1, sphere_F1_L_1, sphere_F1_R_1, sphere_target_1, sphere_lookat, sphere_lookat_1;

    GameObject slider_target;
    UnityEngine.UI.Slider _slider_target;

    GameObject _Toggle_hand;
    UnityEngine.UI.Toggle _toggle_hand;

    GameObject _Toggle_hand_1;
    UnityEngine.UI.Toggle _toggle_hand_1;

    void Start()
    {
        slider_s = GameObject.Find("Slider_s");
        slider = slider_s.GetComponent<UnityEngine.UI.Slider>();

        slider_s_1 = GameObject.Find("Slider_s_1");
        slider_1 = slider_s_1.GetComponent<UnityEngine.UI.Slider>();

        sphere_H_L = GameObject.Find("Sphere_H_L");
        sphere_H_R = GameObject.Find("Sphere_H_R");
        sphere_F_L = GameObject.Find("Sphere_F_L");
        sphere_F_R = GameObject.Find("Sphere_F_R");
        sphere_H1_L = GameObject.Find("Sphere_H1_L");
        sphere_H1_R = GameObject.Find("Sphere_H1_R");
        sphere_F1_L = GameObject.Find("Sphere_F1_L");
        sphere_F1_R = GameObject.Find("Sphere_F1_R");
        sphere_target = GameObject.Find("Sphere_target");

        sphere_H_L_1 = GameObject.Find("Sphere_H_L-1");
        sphere_H_R_1 = GameObject.Find("Sphere_H_R-1");
        sphere_F_L_1 = GameObject.Find("Sphere_F_L-1");
        sphere_F_R_1 = GameObject.Find("Sphere_F_R-1");
        sphere_H1_L_1 = GameObject.Find("Sphere_H1_L-1");
        sphere_H1_R_1 = GameObject.Find("Sphere_H1_R-1");
        sphere_F1_L_1 = GameObject.Find("Sphere_F1_L-1");
        sphere_F1_R_1 = GameObject.Find("Sphere_F1_R-1");
        sphere_target_1 = GameObject.Find("Sphere_target-1");

        sphere_lookat = GameObject.Find("Sphere_lookat");
        sphere_lookat_1 = GameObject.Find("Sphere_lookat-1");


        // Camera.main gives the enabled camera tagged MainCamera; sub_cam is the second camera,
        // and it receives every move applied to cam.
        cam = Camera.main;

        sub_cam = GameObject.Find("Main Camera (1)");
        _sub_cam = sub_cam.GetComponent<Camera>();

        targetObj = GameObject.Find("GameObject");

        targetPos = targetObj.transform.position;


        slider_target = GameObject.Find("Slider_target");
        _slider_target = slider_target.GetComponent<UnityEngine.UI.Slider>();

        // Only the renderers are cached here; their materials are fetched lazily in Hand_off and
        // Hand_off_1.
        sphere_H_L_renderer = sphere_H_L.GetComponent<Renderer>();
        sphere_H_R_renderer = sphere_H_R.GetComponent<Renderer>();

        sphere_H_L_1_renderer = sphere_H_L_1.GetComponent<Renderer>();
        sphere_H_R_1_renderer = sphere_H_R_1.GetComponent<Renderer>();

    }

    void Update()
    {
        // Searches again each frame until the object is found, then keeps the reference.
        if (VRM0 == null)
        {
            VRM0 = GameObject.Find("VRM-0");
        }

        if (VRM0 != null)
        {
            // Mode 2 makes the target follow the object exactly, every frame.
            if (_slider_target.value == 2)
            {
                _VRM0 = VRM0.transform.position;
                targetObj.transform.position = _VRM0;
            }

            if (_slider_target.value == 1)
            {
                _VRM0 = VRM0.transform.position;

                // Mode 1 halves each coordinate; for example, an object at (2, 1.4, 0) gives a
                // target at (1, 0.7, 0).
                _VRM0.x = _VRM0.x * 0.5f;
                _VRM0.y = _VRM0.y * 0.5f;
                _VRM0.z = _VRM0.z * 0.5f;

                targetObj.transform.position = _VRM0;
            }

        }

        // Mode 0 pins the target at the origin whether or not the VRM object exists.
        if (_slider_target.value == 0)
        {
            targetPos.x = 0;
            targetPos.y = 0;
            targetPos.z = 0;

            targetObj.transform.position = targetPos;
        }



        // Reads the target back after the mode handling, so the rotations below pivot about this
        // frame's target. For any other slider value, the target stays where it last was.
        targetPos = targetObj.transform.position;



        if (sw_up)
        {
            // Tilts about each camera's own right axis at 50 degrees per second, about 0.83
            // degrees per frame at 60 fps. RotateAround moves the camera on a circle around the
            // target and turns it by the same angle, so a camera facing the target keeps facing
            // it.
            cam.transform.RotateAround(targetPos, cam.transform.right, 50 * Time.deltaTime);
            sub_cam.transform.RotateAround(targetPos, sub_cam.transform.right, 50 * Time.deltaTime);
        }

        if (!sw_up)
        {
            cam.transform.RotateAround(targetPos, Vector3.left, 0);
            sub_cam.transform.RotateAround(targetPos, Vector3.left, 0);
        }

        if (sw_down)
        {
            cam.transform.RotateAround(targetPos, cam.transform.right, -50 * Time.deltaTime);
            sub_cam.transform.RotateAround(targetPos, sub_cam.transform.right, -50 * Time.deltaTime);
        }

        if (!sw_down)
        {
            cam.transform.RotateAround(targetPos, Vector3.left, 0);
            sub_cam.transform.RotateAround(targetPos, Vector3.left, 0);
        }

        if (sw_left)
        {
            // Left and right turns use the world up axis, so the orbit stays level whatever the
            // camera's tilt.
            cam.transform.RotateAround(targetPos, Vector3.up, 50 * Time.deltaTime);
            sub_cam.transform.RotateAround(targetPos, Vector3.up, 50 * Time.deltaTime);
        }

        if (!sw_left)
        {
            cam.transform.RotateAround(targetPos, Vector3.up, 0);
            sub_cam.transform.RotateAround(targetPos, Vector3.up, 0);
        }

        if (sw_right)
        {
            cam.transform.RotateAround(targetPos, Vector3.up, -50 * Time.deltaTime);
            sub_cam.transform.RotateAround(targetPos, Vector3.up, -50 * Time.deltaTime);
        }

        if (!sw_right)
        {
            cam.transform.RotateAround(targetPos, Vector3.up, 0);
            sub_cam.transform.RotateAround(targetPos, Vector3.up, 0);
        }

        if (sw_zm_up)
        {
            // Zoom moves along each camera's own forward axis at 0.5 units per second: zm_up moves
            // backwards, away from what the camera faces, and zm_down moves forwards. Nothing
            // limits the distance, so holding zm_down can carry the camera past the target.
            cam.transform.position += cam.transform.forward * -0.5f * Time.deltaTime;
            sub_cam.transform.position += sub_cam.transform.forward * -0.5f * Time.deltaTime;
        }

        if (sw_zm_down)
        {
            cam.transform.position += cam.transform.forward * 0.5f * Time.deltaTime;
            sub_cam.transform.position += sub_cam.transform.forward * 0.5f * Time.deltaTime;
        }

        if (sw_mov_up)
        {
            // Pan moves keep the camera's orientation and shift it along its own up or right axis
            // at 0.5 units per second; mov_up goes along negative up, and mov_right along negative
            // right.
            cam.transform.position += cam.transform.up * -0.5f * Time.deltaTime;
            sub_cam.transform.position += sub_cam.transform.up * -0.5f * Time.deltaTime;
        }

        if (sw_mov_down)
        {
            cam.transform.position += cam.transform.up * 0.5f * Time.deltaTime;
            sub_cam.transform.position += sub_cam.transform.up * 0.5f * Time.deltaTime;
        }

        if (sw_mov_right)
        {
            cam.transform.position += cam.transform.right * -0.5f * Time.deltaTime;
            sub_cam.transform.position += sub_cam.transform.right * -0.5f * Time.deltaTime;
        }

        if (sw_mov_left)
        {
            cam.transform.position += cam.transform.right * 0.5f * Time.deltaTime;
            sub_cam.transform.position += sub_cam.transform.right * 0.5f * Time.deltaTime;
        }


    }

    /// <summary>
    /// Button-down handler; the matching _off method has to be called on release, or Update keeps
    /// rotating.
    /// </summary>
    public void cam_rot_up()
    {
        sw_up = true;
    }
    public void cam_rot_up_off()
    {
        sw_up = false;
    }

    public void cam_rot_down()
    {
        sw_down = true;
    }
    public void cam_rot_down_off()
    {
        sw_down = false;
    }

    public void cam_rot_left()
    {
        sw_left = true;
    }
    public void cam_rot_left_off()
    {
        sw_left = false;
    }

    public void cam_rot_right()
    {
        sw_right = true;
    }
    public void cam_rot_right_off()
    {
        sw_right = false;
    }

    public void cam_zm_up()
    {
        sw_zm_up = true;
    }
    public void cam_zm_up_off()
    {
        sw_zm_up = false;
    }

    public void cam_zm_down()
    {
        sw_zm_down = true;
    }
    public void cam_zm_down_off()
    {
        sw_zm_down = false;
    }

    public void cam_mov_up()
    {
        sw_mov_up = true;
    }
    public void cam_mov_up_off()
    {
        sw_mov_up = false;
    }

    public void cam_mov_down()
    {
        sw_mov_down = true;
    }
    public void cam_mov_down_off()
    {
        sw_mov_down = false;
    }

    public void cam_mov_left()
    {
        sw_mov_left = true;
    }
    public void cam_mov_left_off()
    {
        sw_mov_left = false;
    }

    public void cam_mov_right()
    {
        sw_mov_right = true;
    }
    public void cam_mov_right_off()
    {
        sw_mov_right = false;
    }

    public void cam_rot_reset()
    {
        // Re-finds the cameras only when both are missing. The reset pose is 4 units along +z with
        // a 180 degree yaw, so the camera faces down the negative z axis toward the origin,
        // whatever the target is.
        if (cam == null && sub_cam == null)
        {
            cam = Camera.main;

            sub_cam = GameObject.Find("Main Camera (1)");
            _sub_cam = sub_cam.GetComponent<Camera>();
        }

        cam.transform.localEulerAngles = new Vector3(0, 180, 0);
        cam.transform.position = new Vector3(0, 0, 4);

        sub_cam.transform.localEulerAngles = new Vector3(0, 180, 0);
        sub_cam.transform.position = new Vector3(0, 0, 4);

    }

    public void cam_rot_zm()
    {
        // Uniform scale from the slider; for example, a value of 0.5 gives (0.5, 0.5, 0.5) for all
        // ten markers in the first set.
        float value_zm = slider.value;

        Vector3 _zm = new Vector3(value_zm, value_zm, value_zm);

        sphere_H_R.transform.localScale = _zm;
        sphere_H_L.transform.localScale = _zm;
        sphere_F_R.transform.localScale = _zm;
        sphere_F_L.transform.localScale = _zm;
        sphere_H1_R.transform.localScale = _zm;
        sphere_H1_L.transform.localScale = _zm;
        sphere_F1_R.transform.localScale = _zm;
        sphere_F1_L.transform.localScale = _zm;
        sphere_target.transform.localScale = _zm;
        sphere_lookat.transform.localScale = _zm;
        
    }

    public void cam_rot_zm_1()
    {
        // Same as cam_rot_zm, for the -1 set and the second slider.
        float value_zm = slider_1.value;

        Vector3 _zm = new Vector3(value_zm, value_zm, value_zm);

        sphere_H_R_1.transform.localScale = _zm;
        sphere_H_L_1.transform.localScale = _zm;
        sphere_F_R_1.transform.localScale = _zm;
        sphere_F_L_1.transform.localScale = _zm;
        sphere_H1_R_1.transform.localScale = _zm;
        sphere_H1_L_1.transform.localScale = _zm;
        sphere_F1_R_1.transform.localScale = _zm;
        sphere_F1_L_1.transform.localScale = _zm;
        sphere_target_1.transform.localScale = _zm;
        sphere_lookat_1.transform.localScale = _zm;
    }

    GameObject sphere_hand;

    Renderer sphere_H_L_renderer;
    Renderer sphere_H_R_renderer;
    Material material_sphere_H_L;
    Material material_sphere_H_R;

    Renderer sphere_H_L_1_renderer;
    Renderer sphere_H_R_1_renderer;
    Material material_sphere_H_L_1;
    Material material_sphere_H_R_1;

    Renderer sphere_Hand_renderer;
    Material material_sphere_Hand;

    /// <summary>
    /// Scratch colours reused by both Hand_off methods.
    /// </summary>
    Color _color, _color_hand;

    /// <summary>
    /// Rescales the two H markers and Sphere_hand to Slider_s's value, then recolours them. With
    /// the toggle off, the H markers get red at alpha 0.4 and the hand sphere gets pink (1, 0.58,
    /// 0.58) at alpha 0.4; with the toggle on, all three get red at alpha 0.1. Both _Color and
    /// _ShadeColor are set each time.
    /// </summary>
    public void Hand_off()
    {

        if (slider_s == null)
        {
            slider_s = GameObject.Find("Slider_s");
            slider = slider_s.GetComponent<UnityEngine.UI.Slider>();
        }

        if (sphere_H_L == null && sphere_H_R == null)
        {
            sphere_H_L = GameObject.Find("Sphere_H_L");
            sphere_H_R = GameObject.Find("Sphere_H_R");
        }

        // Renderer.material returns an instance owned by that renderer, so these colour changes
        // affect only this sphere and not other objects sharing the material. The materials are
        // fetched only while both are still unset.
        if (material_sphere_H_L == null && material_sphere_H_R == null)
        {
            sphere_H_L = GameObject.Find("Sphere_H_L");
            sphere_H_R = GameObject.Find("Sphere_H_R");
            sphere_H_L_renderer = sphere_H_L.GetComponent<Renderer>();
            material_sphere_H_L = sphere_H_L_renderer.GetComponent<Renderer>().material;
            sphere_H_R_renderer = sphere_H_R.GetComponent<Renderer>();
            material_sphere_H_R = sphere_H_R_renderer.GetComponent<Renderer>().material;
        }

        // Sphere_hand is shared with Hand_off_1, so whichever method ran last decides its scale
        // and colour.
        if (sphere_hand == null)
        {
            sphere_hand = GameObject.Find("Sphere_hand");
        }

        if (sphere_Hand_renderer == null)
        {
            sphere_hand = GameObject.Find("Sphere_hand");
            sphere_Hand_renderer = sphere_hand.GetComponent<Renderer>();
            material_sphere_Hand = sphere_Hand_renderer.GetComponent<Renderer>().material;
        }



        if (_Toggle_hand == null)
        {
            _Toggle_hand = GameObject.Find("Toggle_hand");
            _toggle_hand = _Toggle_hand.GetComponent<UnityEngine.UI.Toggle>();
        }



        float value_zm = slider.value;

        Vector3 _zm = new Vector3(value_zm, value_zm, value_zm);

        // The two branches set the same scale and differ only in alpha and in the hand sphere's
        // colour.
        if (!_toggle_hand.isOn)
        {
            sphere_H_R.transform.localScale = _zm;
            sphere_H_L.transform.localScale = _zm;
            sphere_hand.transform.localScale = _zm;

            _color = new Color(1, 0, 0, 0.4f);
            _color_hand = new Color(1, 0.58f, 0.58f, 0.4f);
            material_sphere_H_L.SetColor("_Color", _color);
            material_sphere_H_R.SetColor("_Color", _color);

            material_sphere_Hand.SetColor("_Color", _color_hand);

            material_sphere_H_L.SetColor("_ShadeColor", _color);
            material_sphere_H_R.SetColor("_ShadeColor", _color);

            material_sphere_Hand.SetColor("_ShadeColor", _color_hand);
        }


        if (_toggle_hand.isOn)
        {
            sphere_H_R.transform.localScale = _zm;
            sphere_H_L.transform.localScale = _zm;
            sphere_hand.transform.localScale = _zm;

            _color = new Color(1, 0, 0, 0.1f);
            material_sphere_H_L.SetColor("_Color", _color);
            material_sphere_H_R.SetColor("_Color", _color);
            material_sphere_Hand.SetColor("_Color", _color);

            material_sphere_H_L.SetColor("_ShadeColor", _color);
            material_sphere_H_R.SetColor("_ShadeColor", _color);
            material_sphere_Hand.SetColor("_ShadeColor", _color);

        }
    }


    /// <summary>
    /// Same steps as Hand_off, applied to the -1 markers with Slider_s_1 and Toggle_hand_1.
    /// </summary>
    public void Hand_off_1()
    {
        if (slider_s_1 == null)
        {
            slider_s_1 = GameObject.Find("Slider_s_1");
            slider_1 = slider_s_1.GetComponent<UnityEngine.UI.Slider>();
        }

        if (sphere_H_L_1 == null && sphere_H_R_1 == null)
        {
            sphere_H_L_1 = GameObject.Find("Sphere_H_L-1");
            sphere_H_R_1 = GameObject.Find("Sphere_H_R-1");
        }

        if (material_sphere_H_L_1 == null && material_sphere_H_R_1 == null)
        {
            sphere_H_L_1 = GameObject.Find("Sphere_H_L-1");
            sphere_H_R_1 = GameObject.Find("Sphere_H_R-1");
            sphere_H_L_1_renderer = sphere_H_L_1.GetComponent<Renderer>();
            material_sphere_H_L_1 = sphere_H_L_1_renderer.GetComponent<Renderer>().material;
            sphere_H_R_1_renderer = sphere_H_R_1.GetComponent<Renderer>();
            material_sphere_H_R_1 = sphere_H_R_1_renderer.GetComponent<Renderer>().material;
        }

        if (sphere_hand == null)
        {
            sphere_hand = GameObject.Find("Sphere_hand");
        }

        if (sphere_Hand_renderer == null)
        {
            sphere_hand = GameObject.Find("Sphere_hand");
            sphere_Hand_renderer = sphere_hand.GetComponent<Renderer>();
            material_sphere_Hand = sphere_Hand_renderer.GetComponent<Renderer>().material;
        }



        if (_Toggle_hand_1 == null)
        {
            _Toggle_hand_1 = GameObject.Find("Toggle_hand_1");
            _toggle_hand_1 = _Toggle_hand_1.GetComponent<UnityEngine.UI.Toggle>();
        }



        float value_zm = slider_1.value;

        Vector3 _zm = new Vector3(value_zm, value_zm, value_zm);

        if (!_toggle_hand_1.isOn)
        {
            sphere_H_R_1.transform.localScale = _zm;
            sphere_H_L_1.transform.localScale = _zm;
            sphere_hand.transform.localScale = _zm;

            _color = new Color(1, 0, 0, 0.4f);
            _color_hand = new Color(1, 0.58f, 0.58f, 0.4f);
            material_sphere_H_L_1.SetColor("_Color", _color);
            material_sphere_H_R_1.SetColor("_Color", _color);

            material_sphere_Hand.SetColor("_Color", _color_hand);

            material_sphere_H_L_1.SetColor("_ShadeColor", _color);
            material_sphere_H_R_1.SetColor("_ShadeColor", _color);

            material_sphere_Hand.SetColor("_ShadeColor", _color_hand);
        }


        if (_toggle_hand_1.isOn)
        {
            sphere_H_R_1.transform.localScale = _zm;
            sphere_H_L_1.transform.localScale = _zm;
            sphere_hand.transform.localScale = _zm;

            _color = new Color(1, 0, 0, 0.1f);
            material_sphere_H_L_1.SetColor("_Color", _color);
            material_sphere_H_R_1.SetColor("_Color", _color);
            material_sphere_Hand.SetColor("_Color", _color);

            material_sphere_H_L_1.SetColor("_ShadeColor", _color);
            material_sphere_H_R_1.SetColor("_ShadeColor", _color);
            material_sphere_Hand.SetColor("_ShadeColor", _color);

        }

    }

    /// <summary>
    /// Resets first, so the quarter turn is applied to a fixed pose; repeated calls give the same
    /// view instead of adding 90 degrees each time. It rotates about targetPos as refreshed by the
    /// reset.
    /// </summary>
    public void Cam_rot_up_1()
    {
        cam_rot_reset_1();
        cam.transform.RotateAround(targetPos, Vector3.left, 90);
        sub_cam.transform.RotateAround(targetPos, Vector3.left, 90);

    }

    public void Cam_rot_down_1()
    {
        cam_rot_reset_1();
        cam.transform.RotateAround(targetPos, Vector3.left, -90);
        sub_cam.transform.RotateAround(targetPos, Vector3.left, -90);
    }

    /// <summary>
    /// Quarter turn about the world up axis through the target, instead of the horizontal axis.
    /// </summary>
    public void Cam_rot_left_1()
    {
        cam_rot_reset_1();
        cam.transform.RotateAround(targetPos, Vector3.up, 90);
        sub_cam.transform.RotateAround(targetPos, Vector3.up, 90);
    }

    public void Cam_rot_right_1()
    {
        cam_rot_reset_1();
        cam.transform.RotateAround(targetPos, Vector3.up, -90);
        sub_cam.transform.RotateAround(targetPos, Vector3.up, -90);
    }

    float a = 10;

    bool back = true;

    /// <summary>
    /// Alternates on each call: the first call leaves the cameras turned 180 degrees about the
    /// target, the next leaves them at the plain reset pose, and so on. back starts true.
    /// </summary>
    public void Cam_rot_back_1()
    {
        cam_rot_reset_1();

        if (back)
        {
            cam.transform.RotateAround(targetPos, Vector3.up, 180);
            sub_cam.transform.RotateAround(targetPos, Vector3.up, 180);
            back = !back;
        }
        else if (!back)
        {
            cam.transform.RotateAround(targetPos, Vector3.up, 0);
            sub_cam.transform.RotateAround(targetPos, Vector3.up, 0);
            back = !back;
        }
        return;
    }


    /// <summary>
    /// Recomputes the target for the slider mode and puts both cameras 4 units along +z, facing
    /// back along -z. Modes 1 and 2 keep the camera at height 0 and shift only its x to the
    /// target's x; for example, an object at (2, 1.4, 0) in mode 1 puts the camera at (1, 0, 4).
    /// </summary>
    public void cam_rot_reset_1()
    {

        targetPos = targetObj.transform.position;


        if (_slider_target.value == 0)
        {
            targetPos.x = 0;
            targetPos.y = 0;
            targetPos.z = 0;

            targetObj.transform.position = targetPos;

            cam.transform.localEulerAngles = new Vector3(0, 180, 0);
            cam.transform.position = new Vector3(0, 0, 4);

            sub_cam.transform.localEulerAngles = new Vector3(0, 180, 0);
            sub_cam.transform.position = new Vector3(0, 0, 4);
        }


        if (_slider_target.value == 1)
        {
            if (VRM0 == null)
            {
                VRM0 = GameObject.Find("VRM-0");
            }
            // If the object is still missing, the cameras are left where they were, so the
            // caller's turn is applied from the current pose.
            if (VRM0 == null) return;

            _VRM0 = VRM0.transform.position;

            _VRM0.x = _VRM0.x * 0.5f;
            _VRM0.y = _VRM0.y * 0.5f;
            _VRM0.z = _VRM0.z * 0.5f;

            targetObj.transform.position = _VRM0;

            cam.transform.localEulerAngles = new Vector3(0, 180, 0);
            cam.transform.position = new Vector3(_VRM0.x, 0, 4);

            sub_cam.transform.localEulerAngles = new Vector3(0, 180, 0);
            sub_cam.transform.position = new Vector3(_VRM0.x, 0, 4);
        }



        if (_slider_target.value == 2)
        {

            if (VRM0 == null)
            {
                VRM0 = GameObject.Find("VRM-0");
            }
            if (VRM0 == null) return;

            _VRM0 = VRM0.transform.position;

            // Mode 2 copies the position unscaled, so the target sits exactly on the object.
            targetPos.x = _VRM0.x;
            targetPos.y = _VRM0.y;
            targetPos.z = _VRM0.z;

            targetObj.transform.position = targetPos;

            cam.transform.localEulerAngles = new Vector3(0, 180, 0);
            cam.transform.position = new Vector3(_VRM0.x, 0, 4);

            sub_cam.transform.localEulerAngles = new Vector3(0, 180, 0);
            sub_cam.transform.position = new Vector3(_VRM0.x, 0, 4);
        }


        // Final refresh, so the _1 callers rotate about the target that was just placed.
        targetPos = targetObj.transform.position;
    }
}
