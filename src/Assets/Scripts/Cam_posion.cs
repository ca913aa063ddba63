/*
 * Stores one camera pose, meaning a world position and local Euler angles. cam_p_save takes the
 * pose from the main camera. cam_p_load writes the pose held by butt's Cam_posion onto both the
 * main and the second camera, so the two end up identical.
 */
using UnityEngine;

public class Cam_posion : MonoBehaviour
{
    public Vector3 cam_p;
    public Vector3 cam_r;
    public GameObject butt;
    public Cam_posion cp;
    private GameObject cam_main;
    private GameObject sub_cam;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void cam_p_save()
    {

        cam_p = Camera.main.transform.position;
        cam_r = Camera.main.transform.localEulerAngles;

    }

    public void cam_p_load(){
        
        cam_main = GameObject.Find("Main Camera");
        sub_cam = GameObject.Find("Main Camera (1)");

             // The pose is read from the component on butt, which need not be this instance.
             cp = butt.GetComponent<Cam_posion>();
             
             cam_main.transform.position = cp.cam_p;
             cam_main.transform.localEulerAngles = cp.cam_r;

             sub_cam.transform.position = cp.cam_p;
             sub_cam.transform.localEulerAngles = cp.cam_r;  
             
    }


}
