/*
 * Turns the object named "Directional Light" around a pivot while on-screen buttons are held. Each
 * L_rot_* method sets a flag and its _off partner clears it. Update then turns the light at 30
 * degrees per second for each held direction and refreshes the angle readout in Mode_Text. Up and
 * down pitch about the light's own right axis, while left and right yaw about world up.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_Light_Work : MonoBehaviour
{
    //ライトの回転 

    private GameObject targetObj;
　　 private Vector3 targetPos;

    private GameObject mode_Text;
    private Text text_;
    float x;
    float y;

    // ボタンが押されているかどうかを管理するフラグ
    bool sw_up;
    bool sw_down;
    bool sw_left;
    bool sw_right;    
    GameObject _Light;

    // Use this for initialization
    void Start()
    {
        targetObj = GameObject.Find("GameObject");
        // The pivot is captured once, so later moves of that object do not change it.
        targetPos = targetObj.transform.position;

        mode_Text = GameObject.Find("Mode_Text");
        text_ = mode_Text.GetComponent<Text>();
        _Light = GameObject.Find("Directional Light"); //追加20221125 104634
    }

    void Update()
    {
        // Each flag is checked on its own, so several held directions combine in one frame, and up
        // with down cancel out.
        if (sw_up == true)
        {
            float LW_v = -30f;
            // Scaling by Time.deltaTime makes the rate per second. At 60 frames per second each
            // frame turns 0.5 degrees.
            _Light.transform.RotateAround(targetPos, _Light.transform.right, LW_v * Time.deltaTime);
            Text_();
        }
        else if (sw_up == false)
        {
            // A zero angle leaves the light unchanged.
            float LW_v = 0f;
            _Light.transform.RotateAround(targetPos, _Light.transform.right, LW_v * Time.deltaTime);
        }

        if (sw_down == true)
        {
            float LW_v = 30f;
            _Light.transform.RotateAround(targetPos, _Light.transform.right, LW_v * Time.deltaTime);
            Text_();
        }
        else if (sw_down == false)
        {
            float LW_v = 0f;
            _Light.transform.RotateAround(targetPos, _Light.transform.right, LW_v * Time.deltaTime);
        }

        if (sw_left == true)
        {
            float LW_v = 30f;
            _Light.transform.RotateAround(targetPos, Vector3.up, LW_v * Time.deltaTime);
            Text_();
        }
        else if (sw_left == false)
        {
            float LW_v = 0f;
            _Light.transform.RotateAround(targetPos, Vector3.up, LW_v * Time.deltaTime);
        }

        if (sw_right == true)
        {
            float LW_v = -30f;
            _Light.transform.RotateAround(targetPos, Vector3.up, LW_v * Time.deltaTime);
            Text_();
        }
        else if (sw_right == false)
        {
            float LW_v = 0f;
            _Light.transform.RotateAround(targetPos, Vector3.up, LW_v * Time.deltaTime);
        }
    }

    void Text_()
    {
        x = _Light.transform.eulerAngles.x;
        y = _Light.transform.eulerAngles.y;
        // "f0" rounds to whole degrees. eulerAngles lie in 0 to 360, so a small upward tilt of 10
        // degrees shows as 350.
        text_.text = "X " + x.ToString("f0") + " Y " + y.ToString("f0");
    }

    public void L_rot_up()
    {
        sw_up = true;
    }
    public void L_rot_up_off()
    {
        sw_up = false;
    }
    public void L_rot_down()
    {
        sw_down = true;
    }
    public void L_rot_down_off()
    {
        sw_down = false;
    }
    public void L_rot_left()
    {
        sw_left = true;
    }
    public void L_rot_left_off()
    {
        sw_left = false;
    }
    public void L_rot_right()
    {
        sw_right = true;
    }
    public void L_rot_right_off()
    {
        sw_right = false;
    }

    public void L_rot_reset()
    {
        // RotateAround also moves the light around the pivot. This reset restores only the local
        // rotation, not the position.
        _Light.transform.localEulerAngles = new Vector3(120f, 0f, 0f);
        Text_();
    }
}
