using UnityEngine;

#if UNITY_STANDALONE_WIN
using System.Windows.Forms;
#endif

using UnityEngine.UI;

public class Poze_copy : MonoBehaviour {
    GameObject vrm;
    GameObject vrm0;
    GameObject sphere_H_L;
    GameObject sphere_H_R;
    GameObject sphere_F_L;
    GameObject sphere_F_R;
    GameObject sphere_H1_L;
    GameObject sphere_H1_R;
    GameObject sphere_F1_L;
    GameObject sphere_F1_R;
    GameObject sphere_H_L_1;
    GameObject sphere_H_R_1;
    GameObject sphere_F_L_1;
    GameObject sphere_F_R_1;
    GameObject sphere_H1_L_1;
    GameObject sphere_H1_R_1;
    GameObject sphere_F1_L_1;
    GameObject sphere_F1_R_1;

    private Vector3 temp,temp1;

    GameObject slider_x;
    GameObject slider_z;
    private Slider _slider_x;
    private Slider _slider_z;


    GameObject slider_x_1;
    GameObject slider_z_1;
    private Slider _slider_x_1;
    private Slider _slider_z_1;

    GameObject sphere_target;
    GameObject sphere_lookat;
    GameObject sphere_target_1;
    GameObject sphere_lookat_1;

    // Use this for initialization
    void Start() {
        slider_x = GameObject.Find("Slider_Root_x");
        slider_z = GameObject.Find("Slider_Root_z");
        _slider_x = slider_x.GetComponent<Slider>();
        _slider_z = slider_z.GetComponent<Slider>();
        slider_x_1 = GameObject.Find("Slider_Root_x_1");
        slider_z_1 = GameObject.Find("Slider_Root_z_1");
        _slider_x_1 = slider_x_1.GetComponent<Slider>();
        _slider_z_1 = slider_z_1.GetComponent<Slider>();

    }

    // Update is called once per frame
    void Update() {

    }

    public void Poze() {
        if (vrm == null) {
            vrm = GameObject.Find("VRM");
        }

        if (vrm == null) {
            return;
        }
        if (vrm0 == null) {
            vrm0 = GameObject.Find("VRM-0");
        }

        if (vrm0 == null) {
            return;
        }

        sphere_H_L = GameObject.Find("Sphere_H_L");
        sphere_H_R = GameObject.Find("Sphere_H_R");
        sphere_F_L = GameObject.Find("Sphere_F_L");
        sphere_F_R = GameObject.Find("Sphere_F_R");
        sphere_H1_L = GameObject.Find("Sphere_H1_L");
        sphere_H1_R = GameObject.Find("Sphere_H1_R");
        sphere_F1_L = GameObject.Find("Sphere_F1_L");
        sphere_F1_R = GameObject.Find("Sphere_F1_R");

        sphere_H_L_1 = GameObject.Find("Sphere_H_L-1");
        sphere_H_R_1 = GameObject.Find("Sphere_H_R-1");
        sphere_F_L_1 = GameObject.Find("Sphere_F_L-1");
        sphere_F_R_1 = GameObject.Find("Sphere_F_R-1");
        sphere_H1_L_1 = GameObject.Find("Sphere_H1_L-1");
        sphere_H1_R_1 = GameObject.Find("Sphere_H1_R-1");
        sphere_F1_L_1 = GameObject.Find("Sphere_F1_L-1");
        sphere_F1_R_1 = GameObject.Find("Sphere_F1_R-1");

        sphere_target = GameObject.Find("Sphere_target/Sphere_Spine");
        sphere_lookat = GameObject.Find("Sphere_target/Sphere_Head");
        sphere_target_1 = GameObject.Find("Sphere_target-1/Sphere_Spine-1");
        sphere_lookat_1 = GameObject.Find("Sphere_target-1/Sphere_Head-1");


        if (_slider_x.value < 89f && _slider_x.value > -89f) {
        _slider_x_1.value = _slider_x.value;
        _slider_z_1.value = _slider_z.value;
        }
        sphere_target_1.transform.eulerAngles = sphere_target.transform.eulerAngles;
        sphere_lookat_1.transform.eulerAngles = sphere_lookat.transform.eulerAngles;

        temp = vrm0.transform.position;
        sphere_H_L_1.transform.position = sphere_H_L.transform.position + temp;
        sphere_H_R_1.transform.position = sphere_H_R.transform.position + temp;
        sphere_F_L_1.transform.position = sphere_F_L.transform.position + temp;
        sphere_F_R_1.transform.position = sphere_F_R.transform.position + temp;
        sphere_H1_L_1.transform.position = sphere_H1_L.transform.position + temp;
        sphere_H1_R_1.transform.position = sphere_H1_R.transform.position + temp;
        sphere_F1_L_1.transform.position = sphere_F1_L.transform.position + temp;
        sphere_F1_R_1.transform.position = sphere_F1_R.transform.position + temp;
        //スフィアの回転
        Vector3 _pos = vrm0.transform.position;
        temp = vrm0.transform.localEulerAngles;
        sphere_H_L_1.transform.RotateAround(_pos, transform.up, temp.y);
        sphere_H_R_1.transform.RotateAround(_pos, transform.up, temp.y);
        sphere_F_L_1.transform.RotateAround(_pos, transform.up, temp.y);
        sphere_F_R_1.transform.RotateAround(_pos, transform.up, temp.y);
        sphere_H1_L_1.transform.RotateAround(_pos, transform.up, temp.y);
        sphere_H1_R_1.transform.RotateAround(_pos, transform.up, temp.y);
        sphere_F1_L_1.transform.RotateAround(_pos, transform.up, temp.y);
        sphere_F1_R_1.transform.RotateAround(_pos, transform.up, temp.y);

        sphere_H_R_1.transform.localEulerAngles = sphere_H_R.transform.localEulerAngles;
        sphere_H_L_1.transform.localEulerAngles = sphere_H_L.transform.localEulerAngles;
        sphere_F_R_1.transform.localEulerAngles = sphere_F_R.transform.localEulerAngles;
        sphere_F_L_1.transform.localEulerAngles = sphere_F_L.transform.localEulerAngles;

    }
}
