/*
 * Rotates the object it is attached to by mouse drag, using the same camera-relative roll as
 * Drag_obj_1 but never moving it. OnMouseDown zeroes the local rotation when Toggle_ro_1 is on or
 * LeftShift and Z are held. Each OnMouseDrag frame then turns the object by the mouse axis input.
 */
using UnityEngine;
using UnityEngine.UI;

public class Drag_obj_3 : MonoBehaviour
{
    //ドラッグで移動する
    private Vector3 screenPoint;
    private Vector3 offset;

    //マウス操作で回転する
    [SerializeField] public float RotationSpeed;

    //トグル
    private GameObject _Toggle_m1;
    private Toggle _toggle_m1;
    private GameObject _Toggle_ro_1;
    private Toggle _toggle_ro_1;
    
    void Start()
    {
        //トグル
        _Toggle_ro_1 = GameObject.Find("Toggle_ro_1");
        _toggle_ro_1 = _Toggle_ro_1.GetComponent<Toggle>();
    }


    // Update is called once per frame
    void Update()
    {
    }


   void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(transform.position);

        //マウスポインタ位置のスクリーン座標をワールド座標に変換
        float screen_X = Mathf.Clamp(Input.mousePosition.x, 0, Screen.width); //追加
        float screen_Y = Mathf.Clamp(Input.mousePosition.y, 0, Screen.height); //追加
        offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(screen_X, screen_Y, screenPoint.z));

        //マウスダウンで回転軸をRz:0へセット
        if (_toggle_ro_1.isOn || Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.Z))
        {
            this.transform.localEulerAngles = Vector3.zero;
        }
    }


    void OnMouseDrag()
    {
        OnRotate(new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")));
    }

    //球体ドラッグで回転
    void OnRotate(Vector2 delta)
    {
        // The angle is proportional to mouse speed; no movement returns early.
        float rotationAngle = delta.magnitude * RotationSpeed;
        if (Mathf.Approximately(rotationAngle, 0)) return;
        Transform camTransform = Camera.main.transform;
        // A drag along the camera's right gives an axis along the camera's down vector, as in
        // Drag_obj_1.
        Vector3 axis = Vector3.Cross(camTransform.right * delta.x + camTransform.up * delta.y, camTransform.forward).normalized;
        transform.Rotate(axis, rotationAngle, Space.World);
    }
}
