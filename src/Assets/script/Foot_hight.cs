/*
 * Manages the ground planes named Plane, Plane1 and Plane_s. Vrm_Pos puts all three at the height
 * set by the slider named Slider. Foot_h snaps them just below the model's lower toe and writes
 * that height back into the slider. Plane_sel activates one plane according to the Slider_pla_sel
 * value. References that are null are looked up again on use, so a plane that was inactive at
 * Start can be found later once it is active.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; //追加

public class Foot_hight : MonoBehaviour
{
    //現ゲームオブジェクト情報
    private GameObject vrm_footR;  //VRMスキンのボーン右足先端位置情報取得用
    private Vector3 FootPosR; //VRMスキンの右足先端位置情報用
    private GameObject vrm_footL;  //VRMスキンのボーン左足先端位置情報取得用
    private Vector3 FootPosL; //VRMスキンの左足先端位置情報用
    private GameObject plane; //プレーン情報
    private GameObject plane1; //プレーン情報

    private GameObject slider; //スライダー　Y位置操作用
    private Slider _slider; //スライダー
    private GameObject slider_pla_sel; //プレーン切り替えスライダー
    private Slider _slider_pla_sel; //プレーン切り替えスライダー

    private GameObject plane_s;

    //VRMスキン切り替え対応
    private GameObject slider1; //スライダー　Y位置操作用
    private Slider _slider1; //スライダー
    private GameObject slider2; //スライダー　Y位置操作用
    private Slider _slider2; //スライダー
    void Start()
    {
        //VRMスキン切り替え対応
        slider = GameObject.Find("Slider");//スライダー
        _slider = slider.GetComponent<Slider>(); //スライダー
        plane = GameObject.Find("Plane"); //Y位置
        slider_pla_sel = GameObject.Find("Slider_pla_sel"); //プレーン切り替えスライダー
        _slider_pla_sel = slider_pla_sel.GetComponent<Slider>(); //プレーン切り替えスライダー
        plane1 = GameObject.Find("Plane1"); //Y位置
        plane_s = GameObject.Find("Plane_s"); //Y位置
        slider1 = GameObject.Find("Slider_skybox");//スライダー
        _slider1 = slider1.GetComponent<Slider>(); //スライダー
        slider2 = GameObject.Find("Slider (1)");//スライダー
        _slider2 = slider2.GetComponent<Slider>(); //スライダー
    }

    void Update()
    {
    }

    /// <summary>
    /// Each plane is placed at x 0 and z 0 with y from the slider. For example, a value of 0.3 puts
    /// each plane at (0, 0.3, 0). Planes still missing after the lookup are skipped.
    /// </summary>
    public void Vrm_Pos()
    {
        //plane
        if (plane == null)
        {
            plane = GameObject.Find("Plane");
        }
        if (plane != null)
        {
            plane.transform.position = new Vector3(0f, _slider.value, 0f);
        }

        //plane1
        if (plane1 == null)
        {
            plane1 = GameObject.Find("Plane1");
        }
        if (plane1 != null)
        {
            plane1.transform.position = new Vector3(0f, _slider.value, 0f);
        }
        //plane_s
        if (plane_s == null)
        {
            plane_s = GameObject.Find("Plane_s");
        }
        if (plane_s != null)
        {
            plane_s.transform.position = new Vector3(0f, _slider.value, 0f);
        }
    }

    public void Foot_h()
    {
        //VRMスキン全体における足先端のボーン位置情報から位置情報を取得
        if (vrm_footR == null)
        {
            // The full hierarchy path matches only when the model's bones carry exactly these
            // names.
            vrm_footR = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_R_UpperLeg/J_Bip_R_LowerLeg/J_Bip_R_Foot/J_Bip_R_ToeBase");
            vrm_footL = GameObject.Find("VRM/Root/J_Bip_C_Hips/J_Bip_L_UpperLeg/J_Bip_L_LowerLeg/J_Bip_L_Foot/J_Bip_L_ToeBase");
            //VRMスキン切り替え対応
            if (vrm_footR == null || vrm_footL == null)
            {
                vrm_footR = GameObject.Find("Sphere_F_L");
                vrm_footL = GameObject.Find("Sphere_F_R");
            }
            // With no foot points the planes and slider stay unchanged, and the lookup is tried
            // again on the next call because vrm_footR is still null.
            if (vrm_footR == null || vrm_footL == null)
            {
                return;
            }
        }

        //VRMスキン右足先端位置情報
        FootPosR = vrm_footR.transform.position;
        //VRMスキン右足からプレーン現在位置差分(=プレーン推定移動位置)
        float footR_sabun = FootPosR.y - 0.05f;

        //VRMスキン左足先端位置情報
        FootPosL = vrm_footL.transform.position;
        //VRMスキン左足からプレーン現在位置差分(=プレーン推定移動位置)
        float footL_sabun = FootPosL.y - 0.05f;

        //推定移動位置(左右で低宇下)でプレーン移動
        if (footL_sabun <= footR_sabun)
        {
            if (plane != null) plane.transform.position = new Vector3(0f, footL_sabun, 0f);
            // Assigning Slider.value notifies the slider's value-changed listeners.
            _slider.value = footL_sabun;
        }
        else if (footL_sabun > footR_sabun)
        {
            if (plane != null) plane.transform.position = new Vector3(0f, footR_sabun, 0f);
            _slider.value = footR_sabun;
        }

        if (footL_sabun <= footR_sabun)
        {
            if (plane1 != null) plane1.transform.position = new Vector3(0f, footL_sabun, 0f); //VRMスキン左足がプレーンに接地しないため。
            _slider.value = footL_sabun;
        }
        else if (footL_sabun > footR_sabun)
        {
            if (plane1 != null) plane1.transform.position = new Vector3(0f, footR_sabun, 0f);
            _slider.value = footR_sabun;
        }

        if (footL_sabun <= footR_sabun)
        {
            if (plane_s != null) plane_s.transform.position = new Vector3(0f, footL_sabun, 0f); //VRMスキン左足がプレーンに接地しないため。
            _slider.value = footL_sabun;
        }
        else if (footL_sabun > footR_sabun)
        {
            if (plane_s != null) plane_s.transform.position = new Vector3(0f, footR_sabun, 0f);
            _slider.value = footR_sabun;
        }
    }
    ////クリックでプレーンをONOFFする。
    public void Plane_sel()
    {
        if (slider_pla_sel == null)
        {
            // Re-finds the selector slider when its reference is null.
            slider_pla_sel = GameObject.Find("Slider_pla_sel");
            _slider_pla_sel = slider_pla_sel.GetComponent<Slider>();
        }
        if (plane == null)
        {
            plane = GameObject.Find("Plane");
        }
        //VRMスキン切り替え対応
        if (plane1 == null)
        {
            plane1 = GameObject.Find("Plane1");
        }
        if (plane_s == null)
        {
            plane_s = GameObject.Find("Plane_s");
        }
        ////プレーンオン
        if (plane != null && plane1 != null && _slider_pla_sel.value == 3f)
        {
            _slider1.value = 0f;
            _slider2.value = 1f;
            plane.SetActive(false);
            plane1.SetActive(false);
            if (plane_s != null) plane_s.SetActive(true);
        }
        else if (plane != null && plane1 != null && _slider_pla_sel.value == 2f)
        {
            plane.SetActive(true);
            plane1.SetActive(false);
            if (plane_s != null) plane_s.SetActive(false);
        }
        else if (plane != null && plane1 != null && _slider_pla_sel.value == 1f)
        {
            plane.SetActive(false);
            plane1.SetActive(true);
            if (plane_s != null) plane_s.SetActive(false);
        }
        else if (plane != null && plane1 != null && _slider_pla_sel.value == 0f)
        {
            plane.SetActive(false);
            plane1.SetActive(false);
            if (plane_s != null) plane_s.SetActive(false);
        }
    }
}
