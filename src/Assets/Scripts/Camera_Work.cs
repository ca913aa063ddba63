/*
 * A mouse and keyboard controller for the camera it sits on. Right-drag orbits, the wheel dollies,
 * arrow keys pan (with Shift, up and down move forward and back), middle-drag or Ctrl+left-drag
 * pans, and E resets to a front view. With Toggle_hi off, the camera is carried along by the pivot
 * "GameObject"'s movement since the last frame. With it on, it follows the same pivot through a
 * second tracked position and is pinned to tra's x at a height of 0.45. tra is the targetObj taken
 * from the Slider_cam on Slider_target.
 */
using UnityEngine;
using UnityEngine.UI;

public class Camera_Work : MonoBehaviour
{
    private int Screen_width = 800;
    private int Screen_height = 800;
    private float sp =300f;
    private GameObject targetObj;
    private Vector3 targetPos;
    private Vector3 mousePos;
    private Vector3 mousePos_;
    private Vector3 diff;
    private bool fullscreen=false;

    //---------------------
    
    private GameObject _Toggle_hi;
    private Toggle _toggle_hi;
    
    private GameObject targetObj_1;
    private Vector3 targetPos_1;
    private GameObject sub_cam;
    private Camera _sub_cam;
    private GameObject _Slider_target;

    private Slider_cam sc;
    private GameObject tra;

    void Awake()
    {
        // ウインドウサイズの変更（プレイヤーが変更できない）
        Screen.SetResolution (Screen_width, Screen_height,fullscreen);
    }


    void Start()
    {
        targetObj = GameObject.Find("GameObject");
        targetPos = targetObj.transform.position;

        _Toggle_hi = GameObject.Find("Toggle_hi");
        _toggle_hi = _Toggle_hi.GetComponent<Toggle>();

        sub_cam = GameObject.Find("Main Camera (1)");
            _sub_cam = sub_cam.GetComponent<Camera>();

        _Slider_target = GameObject.Find("Slider_target");
        sc = _Slider_target.GetComponent<Slider_cam>();
    }

    void Update()
    {
        if(!_toggle_hi.isOn){
            // Only the pivot's displacement since last frame is added, so offsets made with the
            // other controls are kept.
            transform.position += (targetObj.transform.position - targetPos);
            targetPos = targetObj.transform.position;
        }

        if(tra == null){
          tra = sc.targetObj;
        }
        
       // The orbit pivot is targetPos with its x replaced by tra's x. Yaw turns about world up and
       // pitch about the camera's own right axis. At 60 fps a Mouse X of 1 yaws 1 × 0.0167 × 300 ≈
       // 5 degrees.
       if(Input.GetMouseButton(1)&!Input.GetKey("left ctrl")&!Input.GetKey("right ctrl")){
            var axisX = Input.GetAxis("Mouse X");
            var axisY = -Input.GetAxis("Mouse Y");
            Vector3 targetPosition = tra.transform.position;
            targetPos.x = targetPosition.x;
            transform.RotateAround(targetPos, Vector3.up,axisX*Time.deltaTime*sp);
            transform.RotateAround(targetPos, transform.right,axisY*Time.deltaTime*sp);
        }
        var wheel = Input.GetAxis("Mouse ScrollWheel");
        if (wheel != 0) {
            transform.position += transform.forward *wheel * 1f;
        }

        //キーボードで移動（矢印キー）
        if(Input.GetKey("up")&!Input.GetKey("left ctrl")&!Input.GetKey("right ctrl")&!Input.GetKey("left shift")&!Input.GetKey("right shift")){
            // Holding Ctrl or Shift disables plain arrow movement. Speed is 0.5 units per second,
            // and "up" moves along the camera's negative up axis.
            transform.position += transform.up*-0.5f*Time.deltaTime;
        }
        if(Input.GetKey("down")&!Input.GetKey("left ctrl")&!Input.GetKey("right ctrl")&!Input.GetKey("left shift")&!Input.GetKey("right shift")){
            transform.position += transform.up*0.5f*Time.deltaTime;
        }
        if(Input.GetKey("right")&!Input.GetKey("left ctrl")&!Input.GetKey("right ctrl")&!Input.GetKey("left shift")&!Input.GetKey("right shift")){
            transform.position += transform.right*-0.5f*Time.deltaTime;
        }
        if(Input.GetKey("left")&!Input.GetKey("left ctrl")&!Input.GetKey("right ctrl")&!Input.GetKey("left shift")&!Input.GetKey("right shift")){
            transform.position += transform.right*0.5f*Time.deltaTime;
        }
        //前後移動（矢印キー＋SHIFT）
        if(Input.GetKey("left shift")||Input.GetKey("right shift")){
            if(Input.GetKey("up")&!Input.GetKey("left ctrl")&!Input.GetKey("right ctrl")){
                transform.position += transform.forward*-0.5f*Time.deltaTime;
            }
        }
        if(Input.GetKey("left shift")||Input.GetKey("right shift")){
            if(Input.GetKey("down")&!Input.GetKey("left ctrl")&!Input.GetKey("right ctrl")){
                transform.position += transform.forward*0.5f*Time.deltaTime;
            }
        }

        // マウスで平行移動（中ボタン、またはCtrl+左ボタン）
        mousePos = Input.mousePosition;
        // mousePos_ is refreshed every frame, whether or not a pan button is held, so after the
        // first frame diff is just the last frame's cursor movement.
        diff = mousePos - mousePos_;
        if((Input.GetMouseButton(2))||(Input.GetMouseButton(0)&&(Input.GetKey("left ctrl")||Input.GetKey("right ctrl")))){
        // Moving the cursor 100 pixels in one 60 fps frame shifts the camera 100 × 0.0167 × 0.15 ≈
        // 0.25 units along its local axes, opposite to the cursor.
        transform.Translate(-diff *Time.deltaTime * 0.15f);
        }
        mousePos_ = mousePos;
        //正面視点を復帰させる
        if (Input.GetKeyDown("e")&!Input.GetKey("left ctrl")&!Input.GetKey("right ctrl")) { // Eキーを押したとき
        // E places the camera at (0, 0, 4), turned 180 degrees about y, so it looks along -z
        // toward the origin.
        transform.localEulerAngles = new Vector3(0, 180, 0); // カメラの回転角度を変更
        transform.position = new Vector3(0, 0f, 4); // カメラの位置を変更
        } 

        if(_toggle_hi.isOn){
            // targetObj_1 is found on first use and keeps its own last position, separate from
            // targetPos, so the x the orbit writes into targetPos does not affect this follow.
            if(targetObj_1==null){
                targetObj_1 = GameObject.Find("GameObject");
                targetPos_1 = targetObj_1.transform.position;
            }

            transform.position += (targetObj_1.transform.position - targetPos_1);
            targetPos_1 = targetObj_1.transform.position;

            Vector3 tra1 = tra.transform.position;
            Vector3 position = transform.position; // オブジェクトの座標を取得
            position.x = tra1.x;
            position.y = 0.45f;
             transform.position = position;
        }
    }

}
