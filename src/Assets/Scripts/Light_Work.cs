/*
 * Orbits the object this script sits on around a fixed point while Ctrl and an arrow key are held,
 * and shows its resulting Euler X and Y on the Mode_Text label. Start reads the pivot from the
 * object named "GameObject" only once, so moving that object later does not move the pivot.
 */
using UnityEngine;
using UnityEngine.UI;

public class Light_Work : MonoBehaviour
{
    private GameObject targetObj;
    private Vector3 targetPos;
    private GameObject mode_Text;
    private Text text_;
    private float x;
    private float y;
    // Start is called before the first frame update
    void Start()
    {
        targetObj = GameObject.Find("GameObject");
        targetPos = targetObj.transform.position;
        mode_Text = GameObject.Find("Mode_Text");
        text_ = mode_Text.GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
            {

                // The speed is 30 degrees per second, scaled by frame time, so at 60 fps one frame
                // turns about 0.5 degrees. Left and right spin around world up, with opposite
                // signs.
                var rotateSpeed = 30f;
                transform.RotateAround(targetPos, Vector3.up, rotateSpeed * Time.deltaTime);
                Text_();
            }
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
            {
                var rotateSpeed = -30f;
                transform.RotateAround(targetPos, Vector3.up, rotateSpeed * Time.deltaTime);
                Text_();
            }
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
            {
                var rotateSpeed = 30f;
                // Down and up tilt around the object's own right axis, which turns as the object
                // spins, so the tilt always follows its current facing.
                transform.RotateAround(targetPos, transform.right, rotateSpeed * Time.deltaTime);
                Text_();
            }
        }

        if (Input.GetKey(KeyCode.UpArrow))
        {
            if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
            {
                var rotateSpeed = -30f;
                transform.RotateAround(targetPos, transform.right, rotateSpeed * Time.deltaTime);
                Text_();
            }
        }
    }
    private void Text_()
    {
        // eulerAngles are given in the range 0 to 360, so a tilt of -10 degrees shows as 350, and
        // "f0" rounds, so 29.6 shows as 30.
        x = transform.eulerAngles.x;
        y = transform.eulerAngles.y;
        text_.text = "X " + x.ToString("f0") + " Y " + y.ToString("f0");
    }
}
