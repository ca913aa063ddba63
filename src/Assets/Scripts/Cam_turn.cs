/*
 * Each frame this places the pivot object "GameObject" by the Slider_target value: at the world
 * origin, midway to the model "VRM-0", or on the model. It then moves "Plane1" under that pivot.
 * While the rotation toggle is on, it orbits both cameras around the pivot about the world up
 * axis. targetPos is re-read from the pivot after placement, so the orbit uses this frame's pivot.
 * Scene objects are looked up by name in Start, and again in Update if the toggle or slider
 * references are null.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cam_turn : MonoBehaviour
{
    private GameObject sub_cam;
    private Camera cam;
    private Camera _sub_cam;

    private GameObject targetObj;
    private Vector3 targetPos;


    //--------------
    private GameObject _Toggle_cam_rot_sp;
    private Toggle _toggle_cam_rot_sp;

    private GameObject _Slider_cam_rot_sp;
    private Slider _slider_cam_rot_sp;


    //--------------
    private GameObject VRM0;
    private Vector3 _VRM0;
    private GameObject slider_target;
    private Slider _slider_target;
    private GameObject plane1;
    private GameObject plane_s;

    void Start()
    {
       cam = Camera.main;

        sub_cam = GameObject.Find("Main Camera (1)");
            _sub_cam = sub_cam.GetComponent<Camera>();

        targetObj = GameObject.Find("GameObject");
        targetPos = targetObj.transform.position;

        _Toggle_cam_rot_sp = GameObject.Find("Toggle_cam_rot_sp");
        _toggle_cam_rot_sp = _Toggle_cam_rot_sp.GetComponent<Toggle>();

        _Slider_cam_rot_sp = GameObject.Find("Slider_cam_rot_sp");
        _slider_cam_rot_sp = _Slider_cam_rot_sp.GetComponent<Slider>();

        slider_target = GameObject.Find("Slider_target");
        _slider_target = slider_target.GetComponent<Slider>();
        

        plane1 = GameObject.Find("Plane1");
        plane_s = GameObject.Find("Plane_s");

    }

    // Update is called once per frame
    void Update()
    {
        // The model can appear after Start, so it is searched for each frame until found.
        if(VRM0==null){
           VRM0 = GameObject.Find("VRM-0");
        }
        
        //平面位置
        if(plane1){
            Vector3 tra_v = plane1.transform.position;
           
            if(VRM0!=null){
               // Value 2 puts the pivot on the model. The plane takes the model's x, keeps its own
               // height and is pinned to z = 0.
               if(_slider_target.value==2){
            
                _VRM0 = VRM0.transform.position; 

                //原点をオブジェクトの位置に移動
                targetObj.transform.position =  _VRM0;
                
                //注視点（縦軸）を元に戻す
                _VRM0.y=tra_v.y;

                //平面の位置も移動
                _VRM0.z = 0;
                plane1.transform.position =  _VRM0;
            }
            }
            if(VRM0!=null){
            if(_slider_target.value==1){
            
                _VRM0 = VRM0.transform.position; 

                // Value 1 halves every component, which puts the pivot midway between the world
                // origin and the model. A model at (2, 1.6, -4) gives a pivot at (1, 0.8, -2) and
                // the plane at (1, plane y, 0).
                float b=1f/2f;

                _VRM0.x = _VRM0.x * b;
                _VRM0.y = _VRM0.y * b;
                _VRM0.z = _VRM0.z * b;
                
                //原点をオブジェクトの位置に移動
                targetObj.transform.position =  _VRM0;

                //注視点(縦軸）を元に戻す
                _VRM0.y=tra_v.y;

                //平面の位置も移動
                _VRM0.z = 0;
             plane1.transform.position =  _VRM0;

            }
            }
              // Value 0 does not use the model, so it runs even before VRM-0 is found.
              if(_slider_target.value==0){

                targetPos.x = 0;
                targetPos.y = 0;
                targetPos.z = 0;

                targetObj.transform.position =  targetPos;
                
                //注視点（縦軸）を元に戻す
                targetPos.y =tra_v.y;

                //平面の位置も移動
                targetPos.z = 0;
                plane1.transform.position =  targetPos;
             }
        }   

        targetPos = targetObj.transform.position;

        if(_Toggle_cam_rot_sp==null||_Slider_cam_rot_sp==null){
            cam = Camera.main;

            sub_cam = GameObject.Find("Main Camera (1)");
                _sub_cam = sub_cam.GetComponent<Camera>();

            targetObj = GameObject.Find("GameObject");
            targetPos = targetObj.transform.position;

            _Toggle_cam_rot_sp = GameObject.Find("Toggle_cam_rot_sp");
            _toggle_cam_rot_sp = _Toggle_cam_rot_sp.GetComponent<Toggle>();

            _Slider_cam_rot_sp = GameObject.Find("Slider_cam_rot_sp");
            _slider_cam_rot_sp = _Slider_cam_rot_sp.GetComponent<Slider>();
        }
        // Both cameras turn by the same amount, slider value times 5 degrees per second, so they
        // stay aligned; a slider value of 10 turns them 50 degrees per second.
        if(_toggle_cam_rot_sp.isOn){
            //スライダーの値に応じて、カメラが注視点の周りを回転
            //視点が見たいものの中心にあると仮定

                cam.transform.RotateAround(targetPos, Vector3.up,_slider_cam_rot_sp.value *5* Time.deltaTime);
                sub_cam.transform.RotateAround(targetPos, Vector3.up,_slider_cam_rot_sp.value *5* Time.deltaTime);
        }
        
    }
}
