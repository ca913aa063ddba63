/*
 * Turns the Standard Assets Bloom and EdgeDetection effects on or off on both the main camera and
 * the object named "Main Camera (1)", following the Toggle_bloom and Toggle_eg toggles. bloom_cam
 * and Eg_cam are public for UI events. They read toggles cached in Start, so they need Start to
 * have run first.
 */
using UnityEngine;
using UnityEngine.UI; //追加
using UnityStandardAssets.ImageEffects;

public class Ef_bloom : MonoBehaviour
{
    //sub_cam
    private GameObject sub_cam;
    private Camera _sub_cam;
    //UI-カメラ変更
    private GameObject _Toggle_bloom; //追加
    private Toggle _toggle_bloom; //追加
    private GameObject _Toggle_eg; //追加
    private Toggle _toggle_eg; //追加

    void Start()
    {
        //sub_cam
        sub_cam = GameObject.Find("Main Camera (1)");
        //UI-カメラ変更
        _Toggle_bloom = GameObject.Find("Toggle_bloom");　//追加
        _toggle_bloom = _Toggle_bloom.GetComponent<Toggle>(); //追加
        _Toggle_eg = GameObject.Find("Toggle_eg");　//追加
        _toggle_eg = _Toggle_eg.GetComponent<Toggle>(); //追加
    }

    void Update()
    {
    }

    public void bloom_cam()
    {
        if (_toggle_bloom.isOn)
        {
            // Both cameras receive the same state. Each must carry a Bloom component, because
            // GetComponent returns null when it is missing.
            Camera.main.GetComponent<Bloom>().enabled = true; //effctオン
            sub_cam.GetComponent<Bloom>().enabled = true;
        }
        else if (_toggle_bloom.isOn == false)
        {
            Camera.main.GetComponent<Bloom>().enabled = false; //effctオフ
            sub_cam.GetComponent<Bloom>().enabled = false;
        }
    }

    public void Eg_cam()
    {
        if (_toggle_eg.isOn)
        {
            // Same pattern as bloom_cam, driven by Toggle_eg.
            Camera.main.GetComponent<EdgeDetection>().enabled = true; //effctオン
            sub_cam.GetComponent<EdgeDetection>().enabled = true;
        }
        else if (_toggle_eg.isOn == false)
        {
            Camera.main.GetComponent<EdgeDetection>().enabled = false; //effctオフ
            sub_cam.GetComponent<EdgeDetection>().enabled = false;
        }
    }
}
