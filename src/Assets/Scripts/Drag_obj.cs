/*
 * Lets the user move and rotate a marker sphere with the mouse. OnMouseDown records the sphere's
 * screen depth and its offset to the pointer. OnMouseDrag then either moves the sphere in the
 * camera plane at that depth or, with left Shift or Toggle_ro_1, rotates it through OnRotate. With
 * Toggle_m1 on, dragging a left-side sphere also mirrors it onto its right partner across the x =
 * 0 plane. Releasing the mouse on the sphere asks the Cb_ik_off_1 on "GameObject" to resnap the
 * H1/F1 markers.
 */
using UnityEngine;
using UnityEngine.UI;

public class Drag_obj : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;

     /// <summary>
     /// Degrees of rotation per unit of mouse axis movement in OnRotate.
     /// </summary>
     [SerializeField] public float RotationSpeed;

    private GameObject _GameObject;
    private Cb_ik_off_1 script;

    private GameObject sphere_H_L;//手:ユニティ用
    private GameObject sphere_H_R;
    private GameObject sphere_F_L;//足
    private GameObject sphere_F_R;

    private GameObject sphere_H1_L;//手:VRMのバージョン1
    private GameObject sphere_H1_R;
    private GameObject sphere_F1_L;//足
    private GameObject sphere_F1_R;

    private GameObject _Toggle_m1;
    private Toggle _toggle_m1;

    private GameObject _Toggle_ro_1;
    private Toggle _toggle_ro_1;

    // Start is called before the first frame update
    void Start()
    {
        _GameObject = GameObject.Find("GameObject");
        script = _GameObject.GetComponent<Cb_ik_off_1>();

        sphere_H_L = GameObject.Find("Sphere_H_L");//手
        sphere_H_R = GameObject.Find("Sphere_H_R");
        sphere_F_L = GameObject.Find("Sphere_F_L");//足
        sphere_F_R = GameObject.Find("Sphere_F_R");

        sphere_H1_L = GameObject.Find("Sphere_H1_L");//手
        sphere_H1_R = GameObject.Find("Sphere_H1_R");
        sphere_F1_L = GameObject.Find("Sphere_F1_L");//足
        sphere_F1_R = GameObject.Find("Sphere_F1_R");

        _Toggle_m1 = GameObject.Find("Toggle_m1");
        _toggle_m1 = _Toggle_m1.GetComponent<Toggle>();

        _Toggle_ro_1 = GameObject.Find("Toggle_ro_1");
        _toggle_ro_1 = _Toggle_ro_1.GetComponent<Toggle>();
    }
     void OnMouseDown()
    {
        // The z of this screen point is the distance from the camera. OnMouseDrag reuses it so the
        // sphere stays at that depth while dragged.
        screenPoint = Camera.main.WorldToScreenPoint(transform.position);
// ドラッグ開始時にマウスポインタの位置を取得
        var mousePos = Input.mousePosition;
        // The pointer is clamped to the screen, so a cursor outside the window maps to the nearest
        // edge. The offset keeps the grab point from jumping to the sphere's centre.
        var screen = new Vector3(
            Mathf.Clamp( mousePos.x, 0, Screen.width),
            Mathf.Clamp(mousePos.y, 0, Screen.height),
            screenPoint.z);

        // ドラッグ開始時のオブジェクトの座標とマウスポインタの座標の差分を更新
        offset = transform.position - Camera.main.ScreenToWorldPoint( screen);

         // && binds tighter than ||, so this reads: rotation toggle on, or left Shift and Z held
         // together. Either one zeroes the local rotation.
         if(_toggle_ro_1.isOn||Input.GetKey("left shift")&&Input.GetKey("z")){
            transform.localEulerAngles = Vector3.zero;
        }

    }
 
    void OnMouseDrag()
    {
        
        if(!Input.GetKey("left shift")&&!_toggle_ro_1.isOn){
        // マウスポインタの座標を取得
        var mousePos = Input.mousePosition;

        var screen = new Vector3(
                Mathf.Clamp( mousePos.x, 0, Screen.width),
                Mathf.Clamp(mousePos.y, 0, Screen.height),
                screenPoint.z);

        // The target is the pointer's world point at the grab depth plus the grab offset. The move
        // is skipped while the pointer is over UI, though the mirror step below still runs.
        var curScreenPoint = Camera.main.ScreenToWorldPoint(screen) + offset;

        // Mirroring copies this sphere's position from before this frame's move, so the partner
        // trails by one frame. The right partner gets x negated with y and z unchanged, and only
        // the left-side spheres drive a partner.
        if(!Input.GetKey("left shift")&&_toggle_m1.isOn){
        string name=this.gameObject.name;
        if(name=="Sphere_H_L"){
        Vector3 sphere_H_L_t = sphere_H_L.transform.position;
        
        sphere_H_L_t.x = transform.position.x;
        sphere_H_L_t.y = transform.position.y;
        sphere_H_L_t.z = transform.position.z;
        sphere_H_L.transform.position = sphere_H_L_t;

        Vector3 sphere_H_R_t = sphere_H_R.transform.position;
        sphere_H_R_t.x = -transform.position.x;
        sphere_H_R_t.y = transform.position.y;
        sphere_H_R_t.z = transform.position.z;
        sphere_H_R.transform.position = sphere_H_R_t;
        }
        if(name=="Sphere_H1_L"){
        Vector3 sphere_H1_L_t = sphere_H1_L.transform.position;
        
        sphere_H1_L_t.x = transform.position.x;
        sphere_H1_L_t.y = transform.position.y;
        sphere_H1_L_t.z = transform.position.z;
        sphere_H1_L.transform.position = sphere_H1_L_t;

        Vector3 sphere_H1_R_t = sphere_H1_R.transform.position;
        sphere_H1_R_t.x = -transform.position.x;
        sphere_H1_R_t.y = transform.position.y;
        sphere_H1_R_t.z = transform.position.z;
        sphere_H1_R.transform.position = sphere_H1_R_t;
        }

        if(name=="Sphere_F_L"){
        Vector3 sphere_F_L_t = sphere_F_L.transform.position;
        
        sphere_F_L_t.x = transform.position.x;
        sphere_F_L_t.y = transform.position.y;
        sphere_F_L_t.z = transform.position.z;
        sphere_F_L.transform.position = sphere_F_L_t;

        Vector3 sphere_F_R_t = sphere_F_R.transform.position;
        sphere_F_R_t.x = -transform.position.x;
        sphere_F_R_t.y = transform.position.y;
        sphere_F_R_t.z = transform.position.z;
        sphere_F_R.transform.position = sphere_F_R_t;
        }

        if(name=="Sphere_F1_L"){
        Vector3 sphere_F1_L_t = sphere_F1_L.transform.position;
        
        sphere_F1_L_t.x = transform.position.x;
        sphere_F1_L_t.y = transform.position.y;
        sphere_F1_L_t.z = transform.position.z;
        sphere_F1_L.transform.position = sphere_F1_L_t;

        Vector3 sphere_F1_R_t = sphere_F1_R.transform.position;
        sphere_F1_R_t.x = -transform.position.x;
        sphere_F1_R_t.y = transform.position.y;
        sphere_F1_R_t.z = transform.position.z;
        sphere_F1_R.transform.position = sphere_F1_R_t;
        }
        }
        // マウスカーソルが特定のインターフェースの上にない場合
        // 現在のイベント システムがどのゲーム オブジェクトの上にも置かれているかどうか
        // UIにポインタが触れているかどうかを判定する
       if(UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject()) return;

            // オブジェクトの座標をドラッグ位置に移動
        transform.position = curScreenPoint;
        }
        else if((Input.GetKey("left shift")||_toggle_ro_1.isOn)&&!_toggle_m1.isOn){
        // This runs only with mirroring off; with it on, rotation is applied in the block below.
        OnRotate(new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")));
        }

      // Rotation mirroring covers only Sphere_H_L and Sphere_F_L. The partner keeps x and gets y
      // and z negated, which reflects the orientation across the x = 0 plane. The copy is taken
      // before this frame's OnRotate.
      if(_toggle_m1.isOn){
         string name=this.gameObject.name;
        if(name=="Sphere_H_L"){
        Vector3 sphere_H_L_t = sphere_H_L.transform.eulerAngles;
        
        sphere_H_L_t.x = transform.eulerAngles.x;
        sphere_H_L_t.y = transform.eulerAngles.y;
        sphere_H_L_t.z = transform.eulerAngles.z;
        sphere_H_L.transform.eulerAngles = sphere_H_L_t;

        Vector3 sphere_H_R_t = sphere_H_R.transform.eulerAngles;
        sphere_H_R_t.x = transform.eulerAngles.x;
        sphere_H_R_t.y = -transform.eulerAngles.y;
        sphere_H_R_t.z = -transform.eulerAngles.z;
        sphere_H_R.transform.eulerAngles = sphere_H_R_t;
        }

       if(name=="Sphere_F_L"){
        Vector3 sphere_F_L_t = sphere_F_L.transform.eulerAngles;
        
        sphere_F_L_t.x = transform.eulerAngles.x;
        sphere_F_L_t.y = transform.eulerAngles.y;
        sphere_F_L_t.z = transform.eulerAngles.z;
        sphere_F_L.transform.eulerAngles = sphere_F_L_t;

        Vector3 sphere_F_R_t = sphere_F_R.transform.eulerAngles;
        sphere_F_R_t.x = transform.eulerAngles.x;
        sphere_F_R_t.y = -transform.eulerAngles.y;
        sphere_F_R_t.z = -transform.eulerAngles.z;
        sphere_F_R.transform.eulerAngles = sphere_F_R_t;
        }
      
   if(Input.GetKey("left shift")||_toggle_ro_1.isOn) OnRotate(new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")));
      }
    }

    /// <summary>
    /// The angle is the mouse delta's length times RotationSpeed, so a delta of (3, 4) with
    /// RotationSpeed 2 gives 10 degrees. The axis is the cross product of the on-screen movement
    /// (built from the camera's right and up) with the camera's forward. It therefore lies in the
    /// screen plane at right angles to the drag.
    /// </summary>
    private void OnRotate(Vector2 delta)
    {
        // マウスの移動量により回転角度を求める
        float rotationAngle = delta.magnitude * RotationSpeed;

        // 操作がなかった場合は処理を行わない(マウスカーソルの位置によって回転してしまうから)
        if (Mathf.Approximately(rotationAngle, 0)) return;

        // カメラの向きを取得
        var cameraTransform = Camera.main.transform;

        // マウスのインプット軸（マウスの移動量をベクトル化したもの）をカメラの向いている方向によって回転する。
        var rotationAxis = Vector3.Cross(
            cameraTransform.right * delta.x + cameraTransform.up * delta.y,
            cameraTransform.forward
        ).normalized;

        // 対象のオブジェクトの各軸を求めた回転軸、回転角度によって回転
        transform.Rotate(rotationAxis, rotationAngle, Space.World);
    }

    /// <summary>
    /// Fires only when the button is released over the same collider it was pressed on. It resnaps
    /// the VRM markers whichever sphere was clicked.
    /// </summary>
    void OnMouseUpAsButton()
    {
        script.Ik_off_1();
    }

/// <summary>
/// Finds the rotation toggle by name again and switches it off; setting isOn raises the toggle's
/// onValueChanged event.
/// </summary>
public void Hf_off(){
_Toggle_ro_1 = GameObject.Find("Toggle_ro_1");
_toggle_ro_1 = _Toggle_ro_1.GetComponent<Toggle>();

_toggle_ro_1.isOn = false;
}

}
