/*
 * Shows and hides the character models (named VRM, VRM-0 and VRM-2), the buttons and panels tied
 * to them and the whole UI canvas, driven by toggle states and mouse and key input. Start looks up
 * every scene object by name once. Update then polls each frame: it re-searches for any character
 * still missing, hides controls while a character is absent, matches the pose buttons to their
 * toggles, and handles the canvas-hiding and slider shortcuts. Vrm_set and Vrm_set1 switch one
 * character and its start button on or off to match its toggle, and set that character's slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class button_on : MonoBehaviour
{
    GameObject butn;　//キャラを退かすボタン
    GameObject butn1; //キャラを戻すボタン
    GameObject butn2; //攻撃ボタン
    GameObject _VRM;　//キャラ
    GameObject _VRM_0; //キャラ
    GameObject _VRM_2; //キャラ
    GameObject canvas; //UIまとまり
    GameObject slider1; //キャラの退避度調整
    Slider _slider1;
    GameObject slider2;
    Slider _slider2;
    [SerializeField] GameObject Panel1; //UIパネル
    [SerializeField] GameObject Panel2; //UIパネル
    [SerializeField] GameObject Panel3;　//UIパネル
    [SerializeField] GameObject Panel4; //攻撃手法パネル1
    [SerializeField] GameObject Panel5; //攻撃手法パネル2
    //以下目印用のスフィア
    GameObject sphere_H_L;
    GameObject sphere_H_R;
    GameObject sphere_F_L;
    GameObject sphere_F_R;
    GameObject sphere_H1_L;
    GameObject sphere_H1_R;
    GameObject sphere_F1_L;
    GameObject sphere_F1_R;
    GameObject sphere_target;
    GameObject sphere_lookat;
    GameObject sphere_hand;
    //以下目印用のスフィア
    GameObject plane; //床
    GameObject toggle_vrm; //UIを開かせる処理
    Toggle _toggle_vrm;
    GameObject toggle_vrm_1; //UIを開かせる処理
    Toggle _toggle_vrm_1;
    GameObject toggle_vrm_2; //UIを開かせる処理
    Toggle _toggle_vrm_2;
    GameObject button_start; //キャラのランダム生成
    GameObject button_start_1; //キャラのランダム生成
    GameObject button_p_load; //キャラのポーズロード
    GameObject button_p_save; //キャラのポーズセーブ
    GameObject button_p_load_1; //キャラのポーズロード
    GameObject button_p2_load;
    GameObject button_p2_save;
    GameObject button_vrm3_in;
    inport_vrm script;
    GameObject plane1;
    GameObject plane_s;
    /// <summary>
    /// Resolves every reference by scene name once, so the Update checks and the Vrm_set methods
    /// work on these cached objects rather than searching again.
    /// </summary>
    void Start()
    {
        //必要なオブジェクトもしくはコンポーネントの取得---------
        _VRM = GameObject.Find("VRM");
        _VRM_0 = GameObject.Find("VRM-0");
        _VRM_2 = GameObject.Find("VRM-2");
        butn = GameObject.Find("Button_alp");
        slider1 = GameObject.Find("Slider_s");
        // GameObject.Find only returns active objects, so every object looked up here, the toggles
        // and sliders above all, must exist and be active when Start runs; otherwise GetComponent
        // is called on null and throws.
        _slider1 = slider1.GetComponent<Slider>();
        slider2 = GameObject.Find("Slider_s_1");
        _slider2 = slider2.GetComponent<Slider>();
        canvas = GameObject.Find("Canvas");
        sphere_H_L = GameObject.Find("Sphere_H_L-1");
        sphere_H_R = GameObject.Find("Sphere_H_R-1");
        sphere_F_L = GameObject.Find("Sphere_F_L-1");
        sphere_F_R = GameObject.Find("Sphere_F_R-1");
        sphere_H1_L = GameObject.Find("Sphere_H1_L-1");
        sphere_H1_R = GameObject.Find("Sphere_H1_R-1");
        sphere_F1_L = GameObject.Find("Sphere_F1_L-1");
        sphere_F1_R = GameObject.Find("Sphere_F1_R-1");
        sphere_target = GameObject.Find("Sphere_target-1");
        sphere_lookat = GameObject.Find("Sphere_lookat-1");
        sphere_hand = GameObject.Find("Sphere_hand");
        plane = GameObject.Find("Plane");
        toggle_vrm = GameObject.Find("Toggle_vrm");
        _toggle_vrm = toggle_vrm.GetComponent<Toggle>();
        toggle_vrm_1 = GameObject.Find("Toggle_vrm_1");
        _toggle_vrm_1 = toggle_vrm_1.GetComponent<Toggle>();
        toggle_vrm_2 = GameObject.Find("Toggle_vrm_2");
        _toggle_vrm_2 = toggle_vrm_2.GetComponent<Toggle>();
        button_start = GameObject.Find("Button_start");
        script = button_start.GetComponent<inport_vrm>();

        button_start_1 = GameObject.Find("Button_start_1");
        button_p_load = GameObject.Find("Button_p_load");
        button_p_save = GameObject.Find("Button_p_save");
        button_p_load_1 = GameObject.Find("Button_p_load_1");
        button_p2_load = GameObject.Find("Button_p2_load");
        button_p2_save = GameObject.Find("Button_p2_save");
        plane1 = GameObject.Find("Plane1");
        plane_s = GameObject.Find("Plane_s");
        button_vrm3_in = GameObject.Find("Button_vrm3_in");
        //-------------------------------------------------------
    }
    /// <summary>
    /// Starts true because the canvas is assumed visible, so the first shortcut press hides it.
    /// </summary>
    bool fg1 = true;//UI表示フラグ
    /// <summary>
    /// Selects whether the next right-held, left-released gesture sets the sliders to 0.1 (true) or
    /// back to 0 (false).
    /// </summary>
    bool     fg2 = true; //私、キャラを動かすフラグ
    // Update is called once per frame
    void Update()
    {
        //キャラが存在しない場合の各種オブジェクトの無効化---------
        if (_VRM == null)
        {
            // Runs every frame while VRM is missing, keeping its pose buttons, panels and floor
            // planes hidden. Panel4 is not touched here.
            button_p_load.SetActive(false);
            button_p_save.SetActive(false);
            Panel1.SetActive(false);
            Panel2.SetActive(false);
            Panel3.SetActive(false);
            Panel5.SetActive(false);
            plane.SetActive(false);
            plane1.SetActive(false);
            plane_s.SetActive(false);
            // Unity compares a destroyed object equal to null, so this retry also picks up a
            // character created or replaced after Start. The block below can then act in the same
            // frame.
            _VRM = GameObject.Find("VRM");
        }
        // Both branches require VRM, so while it is absent the buttons stay as the block above
        // left them.
        if (_toggle_vrm.isOn && _VRM != null)
        {
            button_p_load.SetActive(true);
            button_p_save.SetActive(true);
        }
        else if (!_toggle_vrm.isOn && _VRM != null)
        {
            button_p_load.SetActive(false);
            button_p_save.SetActive(false);
        }
        if (_VRM_0 == null)
        {
            // Same pattern as for VRM: hide the second character's pose buttons and keep searching
            // for it.
            button_p_load_1.SetActive(false);
            button_p2_load.SetActive(false);
            button_p2_save.SetActive(false);
            _VRM_0 = GameObject.Find("VRM-0");
        }
        if (_toggle_vrm_1.isOn && _VRM_0 != null)
        {
            button_p_load_1.SetActive(true);
            button_p2_load.SetActive(true);
            button_p2_save.SetActive(true);
        }
        else if (!_toggle_vrm_1.isOn && _VRM_0 != null)
        {
            button_p_load_1.SetActive(false);
            button_p2_load.SetActive(false);
            button_p2_save.SetActive(false);
        }
        if (_VRM_2 == null)
        {
            // VRM-2 has no controls to hide while absent. Only its import button follows the
            // toggle once it is found.
            _VRM_2 = GameObject.Find("VRM-2");
        }
        if (_toggle_vrm_2.isOn && _VRM_2 != null)
        {
            button_vrm3_in.SetActive(true);
        }
        else if (!_toggle_vrm_2.isOn && _VRM_2 != null)
        {
            button_vrm3_in.SetActive(false);
        }
        //----------------------------------------------------
        //目印用のオブジェクトがまだ移動していない場合の処理
        if (_VRM_0 == null)
        {
            // A zero scale hides the marker spheres without deactivating them, so the cached
            // references stay valid. sphere_hand is not included.
            Vector3 vc = new Vector3(0f, 0f, 0f);
            sphere_H_R.transform.localScale  = vc;
            sphere_H_L.transform.localScale = vc;
            sphere_F_R.transform.localScale = vc;
            sphere_F_L.transform.localScale = vc;
            sphere_H1_R.transform.localScale = vc;
            sphere_H1_L.transform.localScale = vc;
            sphere_F1_R.transform.localScale = vc;
            sphere_F1_L.transform.localScale = vc;
            sphere_target.transform.localScale = vc;
            sphere_lookat.transform.localScale = vc;
        }
        //----------------------------------------
        if (Input.GetKeyDown(KeyCode.F10) || Input.GetMouseButton(0) && Input.GetMouseButtonUp(1))
        {
            // && binds tighter than ||, so the condition is F10, or the right button released
            // while the left is held. Each hit flips the canvas against fg1: true hides it, false
            // shows it.
            if (!fg1)
            {
                canvas.SetActive(true);
            }
            else
            {
                canvas.SetActive(false);
            }
            fg1 = !fg1;
        }
        if (Input.GetMouseButton(1) && Input.GetMouseButtonUp(0))
        {
            // This is the reverse gesture: left released while right is held. Each slider changes
            // only if its character's toggle is on, so the two characters are handled
            // independently.
            if (fg2 && _toggle_vrm.isOn)
            {
                _slider1.value = 0.1f;
            }
            else if (!fg2 && _toggle_vrm.isOn)
            {
                _slider1.value = 0f;
            }
            if (fg2 && _toggle_vrm_1.isOn)
            {
                _slider2.value = 0.1f;
            }
            else if (!fg2 && _toggle_vrm_1.isOn)
            {
                _slider2.value = 0f;
            }
            // The flag flips even when neither toggle is on. For example, a press with both
            // toggles off leaves fg2 false, so the next press with a toggle on sets that slider to
            // 0 instead of 0.1.
            fg2 = !fg2;
        }
    }
    //キャラの表示・非表示を切り替える処理
    public void Vrm_set()
    {
        // When VRM was not found earlier, re-fetches VRM, VRM-0 and this character's controls. It
        // gives up if VRM is still missing, so the toggle can change before any character exists.
        if (_VRM == null)
        {
            _VRM = GameObject.Find("VRM");
            _VRM_0 = GameObject.Find("VRM-0");
            toggle_vrm = GameObject.Find("Toggle_vrm");
            _toggle_vrm = toggle_vrm.GetComponent<Toggle>();
            button_start = GameObject.Find("Button_start");
            slider1 = GameObject.Find("Slider_s");
            _slider1 = slider1.GetComponent<Slider>();
            if (_VRM == null)
                return;
        }
        // The 0.1 and 0 slider values match the ones the mouse gesture in Update uses.
        if (_toggle_vrm.isOn && _VRM != null)
        {
            _VRM.SetActive(true);
            button_start.SetActive(true);
            _slider1.value = 0.1f;

        }
        else if (!_toggle_vrm.isOn && _VRM != null)
        {
            // Deactivating leaves the cached reference non-null, so later calls and the Update
            // checks still reach the hidden character even though GameObject.Find can no longer
            // see it.
            _VRM.SetActive(false);
            button_start.SetActive(false);
            _slider1.value = 0f;
        }
    }
    /// <summary>
    /// Mirrors Vrm_set for VRM-0, using its own toggle, start button and second slider.
    /// </summary>
    public void Vrm_set1()
    {
        if (_VRM_0 == null)
        {
            _VRM_0 = GameObject.Find("VRM-0");
            toggle_vrm_1 = GameObject.Find("Toggle_vrm_1");
            _toggle_vrm_1 = toggle_vrm_1.GetComponent<Toggle>();
            button_start_1 = GameObject.Find("Button_start_1"); ;
            slider2 = GameObject.Find("Slider_s_1");
            _slider2 = slider2.GetComponent<Slider>();
            if (_VRM_0 == null)
                return;
        }
        if (_toggle_vrm_1.isOn && _VRM_0 != null)
        {
            _VRM_0.SetActive(true);
            button_start_1.SetActive(true);
            _slider2.value = 0.1f;

        }
        else if (!_toggle_vrm_1.isOn && _VRM_0 != null)
        {
            _VRM_0.SetActive(false);
            button_start_1.SetActive(false);
            _slider2.value = 0f;
        }
    }
}
