/*
 * Lets the mouse drag a scene object, either moving it at a fixed depth from the main camera or
 * spinning it about a camera-relative axis. OnMouseDown stores the object's screen depth and the
 * grab offset. OnMouseDrag then chooses between moving and rotating from LeftShift and the
 * Toggle_ro_2 toggle. When Toggle_m2 is on and the object is one of the named left spheres, its
 * pose is mirrored onto its right partner across the x of the object named VRM-0. Releasing the
 * mouse over the object calls Ik_off_2 on the Cb_ik_off_1 component of the object named
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Drag_obj_1 : MonoBehaviour
{
    //ドラッグで移動する
    private Vector3 screenPoint;
    /// <summary>
    /// World-space vector from the cursor point at the object's depth to the object's position.
    /// Adding it back while dragging keeps the grabbed point under the cursor instead of snapping
    /// the object's centre to it.
    /// </summary>
    private Vector3 offset;
    //マウス操作で回転する
    [SerializeField] public float RotationSpeed;
    private GameObject _GameObject;
    /// <summary>
    /// Used only in OnMouseUpAsButton.
    /// </summary>
    private Cb_ik_off_1 script;
    //球体
    private GameObject sphere_H_L;
    /// <summary>
    /// The *_L spheres are read and the *_R spheres written by the mirroring blocks in OnMouseDrag.
    /// </summary>
    private GameObject sphere_H_R;
    private GameObject sphere_F_L;
    private GameObject sphere_F_R;
    private GameObject sphere_H1_L;
    private GameObject sphere_H1_R;
    private GameObject sphere_F1_L;
    private GameObject sphere_F1_R;

    //トグル
    private GameObject _Toggle_m2;
    private Toggle _toggle_m2;
    private GameObject _Toggle_ro_2;
    private Toggle _toggle_ro_2;
 
    void Start()
    {
        // Every lookup uses an exact name and its result is dereferenced at once, so these objects
        // must be active when Start runs, because GameObject.Find skips inactive objects.
        _GameObject = GameObject.Find("GameObject");
        script = _GameObject.GetComponent<Cb_ik_off_1>();

        //球体をゲームシーン上にある球体と変数保持する
        sphere_H_L = GameObject.Find("Sphere_H_L-1");
        sphere_H_R = GameObject.Find("Sphere_H_R-1");
        sphere_F_L = GameObject.Find("Sphere_F_L-1");
        sphere_F_R = GameObject.Find("Sphere_F_R-1");
        sphere_H1_L = GameObject.Find("Sphere_H1_L-1");
        sphere_H1_R = GameObject.Find("Sphere_H1_R-1");
        sphere_F1_L = GameObject.Find("Sphere_F1_L-1");
        sphere_F1_R = GameObject.Find("Sphere_F1_R-1");

        //トグル
        _Toggle_m2 = GameObject.Find("Toggle_m2");
        _toggle_m2 = _Toggle_m2.GetComponent<Toggle>();
        _Toggle_ro_2 = GameObject.Find("Toggle_ro_2");
        _toggle_ro_2 = _Toggle_ro_2.GetComponent<Toggle>();
    }


   void OnMouseDown()
    {
        // Only z is kept for later use. It is the object's distance from the camera and serves as
        // the depth for each ScreenToWorldPoint call during this drag.
        screenPoint = Camera.main.WorldToScreenPoint(transform.position);

        //マウスポインタ位置のスクリーン座標をワールド座標に変換
        float screen_X = Mathf.Clamp(Input.mousePosition.x, 0, Screen.width);
        float screen_Y = Mathf.Clamp(Input.mousePosition.y, 0, Screen.height);
        offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(screen_X, screen_Y, screenPoint.z));

        //マウスダウンで回転軸をRz:0へセット
        if (_toggle_ro_2.isOn || Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.Z))
        {
            this.transform.localEulerAngles = Vector3.zero;
        }
    }


    void OnMouseDrag()
    {
        // Its x is the mirror plane for the right-hand spheres. It is looked up again on every
        // drag frame, so moving that object shifts the plane.
        float hf_start_vrm00X = GameObject.Find("VRM-0").transform.position.x;
        // Move branch: only when LeftShift is up and the rotate toggle is off.
        if (Input.GetKey(KeyCode.LeftShift) == false && _toggle_ro_2.isOn == false)
        {
            //マウスポインタ位置のスクリーン座標をワールド座標に変換する
            float screen_X = Mathf.Clamp(Input.mousePosition.x, 0, Screen.width);
            float screen_Y = Mathf.Clamp(Input.mousePosition.y, 0, Screen.height);
            var targetScreenPos = new Vector3(screen_X, screen_Y, screenPoint.z);
            var targetPos = Camera.main.ScreenToWorldPoint(targetScreenPos) + offset;

            //m2(th2原点)か否か.球体が移動する
            if (Input.GetKey(KeyCode.LeftShift) == false && _toggle_m2.isOn == true)
            {
                string Obj_m2_name = gameObject.name;
                // The left sphere is the dragged object itself. These blocks read
                // transform.position before it is set to targetPos below, so the partner follows
                // the position from the previous drag frame.
                if (Obj_m2_name == "Sphere_H_L-1")
                {
                    Vector3 sphere_hl = sphere_H_L.transform.position;
                    sphere_hl.x = transform.position.x;
                    sphere_hl.y = transform.position.y;
                    sphere_hl.z = transform.position.z;
                    sphere_H_L.transform.position = sphere_hl;

                    Vector3 sphere_hr = sphere_H_R.transform.position;
                    // Equals 2*hf - x, a reflection across x = hf. For example, with VRM-0 at x
                    // 0.5 and this sphere at 0.8, the partner goes to 0.2, keeping y and z.
                    sphere_hr.x = -1 * (transform.position.x - hf_start_vrm00X * 2);
                    sphere_hr.y = transform.position.y;
                    sphere_hr.z = transform.position.z;
                    sphere_H_R.transform.position = sphere_hr;
                }
                if (Obj_m2_name == "Sphere_H1_L-1")
                {
                    Vector3 sphere_h1l = sphere_H1_L.transform.position;
                    sphere_h1l.x = transform.position.x;
                    sphere_h1l.y = transform.position.y;
                    sphere_h1l.z = transform.position.z;
                    sphere_H1_L.transform.position = sphere_h1l;

                    Vector3 sphere_h1r = sphere_H1_R.transform.position;
                    sphere_h1r.x = -1 * (transform.position.x - hf_start_vrm00X * 2);
                    sphere_h1r.y = transform.position.y;
                    sphere_h1r.z = transform.position.z;
                    sphere_H1_R.transform.position = sphere_h1r;
                }
                if (Obj_m2_name == "Sphere_F_L-1")
                {
                    Vector3 sphere_fl = sphere_F_L.transform.position;
                    sphere_fl.x = transform.position.x;
                    sphere_fl.y = transform.position.y;
                    sphere_fl.z = transform.position.z;
                    sphere_F_L.transform.position = sphere_fl;

                    Vector3 sphere_fr = sphere_F_R.transform.position;
                    sphere_fr.x = -1 * (transform.position.x - hf_start_vrm00X * 2);
                    sphere_fr.y = transform.position.y;
                    sphere_fr.z = transform.position.z;
                    sphere_F_R.transform.position = sphere_fr;
                }
                if (Obj_m2_name == "Sphere_F1_L-1")
                {
                    Vector3 sphere_f1l = sphere_F1_L.transform.position;
                    sphere_f1l.x = transform.position.x;
                    sphere_f1l.y = transform.position.y;
                    sphere_f1l.z = transform.position.z;
                    sphere_F1_L.transform.position = sphere_f1l;

                    Vector3 sphere_f1r = sphere_F1_R.transform.position;
                    sphere_f1r.x = -1 * (transform.position.x - hf_start_vrm00X * 2);
                    sphere_f1r.y = transform.position.y;
                    sphere_f1r.z = transform.position.z;
                    sphere_F1_R.transform.position = sphere_f1r;
                }
            }
            // When the cursor is over a UI element the object does not move this frame, though the
            // mirroring above has already run.
            if (EventSystem.current.IsPointerOverGameObject())
                    {
                        return;
                    }

            //位置更新
            transform.position = targetPos;
        }
        else if ((Input.GetKey(KeyCode.LeftShift) || _toggle_ro_2.isOn) && !_toggle_m2.isOn)
        {
            //回転実行
            OnRotate(new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")));
        }

        //m2(th2原点)か否か.球体回転
        if(_toggle_m2.isOn)
        {
            // Rotations of the head and foot spheres are mirrored by keeping x and negating y and
            // z. For example, euler (10, 30, 20) gives the partner (10, -30, -20), which Unity
            // stores as (10, 330, 340).
            string Obj_m2_name = gameObject.name;
            if (Obj_m2_name == "Sphere_H_L-1")
            {
                Vector3 sphere_hl = sphere_H_L.transform.eulerAngles;
                sphere_hl.x = transform.eulerAngles.x;
                sphere_hl.y = transform.eulerAngles.y;
                sphere_hl.z = transform.eulerAngles.z;
                sphere_H_L.transform.eulerAngles = sphere_hl;

                Vector3 sphere_hr = sphere_H_R.transform.eulerAngles;
                sphere_hr.x = transform.eulerAngles.x;
                sphere_hr.y = -1 * transform.eulerAngles.y;
                sphere_hr.z = -1 * transform.eulerAngles.z;
                sphere_H_R.transform.eulerAngles = sphere_hr;
            }
            if (Obj_m2_name == "Sphere_F_L-1")
            {
                Vector3 sphere_fl = sphere_F_L.transform.eulerAngles;
                sphere_fl.x = transform.eulerAngles.x;
                sphere_fl.y = transform.eulerAngles.y;
                sphere_fl.z = transform.eulerAngles.z;
                sphere_F_L.transform.eulerAngles = sphere_fl;

                Vector3 sphere_fr = sphere_F_R.transform.eulerAngles;
                sphere_fr.x = transform.eulerAngles.x;
                sphere_fr.y = -1 * transform.eulerAngles.y;
                sphere_fr.z = -1 * transform.eulerAngles.z;
                sphere_F_R.transform.eulerAngles = sphere_fr;
            }
            // In mirror mode this rotation is applied after the copy above, so the partner again
            // lags by one frame.
            if (Input.GetKey(KeyCode.LeftShift) || _toggle_ro_2.isOn) OnRotate(new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")));
        }
    }

    //球体ドラッグで回転
    void OnRotate(Vector2 delta)
    {
        // The angle grows with mouse speed. For example, axis input (3, 4) with RotationSpeed 5
        // gives 25 degrees.
        float rotationAngle = delta.magnitude * RotationSpeed;
        // Without mouse movement the axis below would have zero length, so nothing is rotated.
        if (Mathf.Approximately(rotationAngle, 0)) return;
        Transform camTransform = Camera.main.transform;
        // The axis lies in the view plane at right angles to the drag direction, so the object
        // turns as if rolled by the cursor. A purely rightward drag gives right × forward, which
        // is the camera's down vector.
        Vector3 axis = Vector3.Cross(camTransform.right * delta.x + camTransform.up * delta.y, camTransform.forward).normalized;
        transform.Rotate(axis, rotationAngle, Space.World);
    }

    void OnMouseUpAsButton()
    {
        script.Ik_off_2(); //ドラッグ移動終了
    }

    public void Hf_off1()
    {
        // Finds the toggle again instead of trusting the cached field. Setting isOn through the
        // property also notifies the toggle's value-changed listeners.
        _Toggle_ro_2 = GameObject.Find("Toggle_ro_2");
        _toggle_ro_2 = _Toggle_ro_2.GetComponent<Toggle>();
        _toggle_ro_2.isOn = false;
    }
}
