/*
 * Captures the view of a second camera to a PNG file at a size picked with a slider or typed into
 * two input fields. Start looks up every UI element, camera and marker sphere by name. Update
 * turns the slider position into rtWidth and rtHeight each frame and listens for F1 and F2. Rt
 * hides the marker spheres, points the capture camera at a new render texture and asks for a file
 * path. The CaptchaScreen coroutine then reads the pixels after the frame has rendered, writes the
 * file and restores the scene.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class R_Texture : MonoBehaviour {

    /// <summary>
    /// Created anew by each Rt call and destroyed after the capture or after a cancelled dialog;
    /// cam_rt renders into it only in between.
    /// </summary>
    public RenderTexture _target;

    private Text text_;
    private GameObject mode_Text;
    private Text text_out;
    private GameObject output_Text;

    public AudioClip audioClip1;
    AudioSource audioSource;

    GameObject camera;
    GameObject camera_m;
    Camera cam_rt;
    Camera cam_m_rt;
    Color color_bk;
    Color color_gr;

    GameObject _VRM;

    GameObject sphere_H_L;
    GameObject sphere_H_R;
    GameObject sphere_F_L;
    GameObject sphere_F_R;
    GameObject sphere_H1_L;
    GameObject sphere_H1_R;
    GameObject sphere_F1_L;
    GameObject sphere_F1_R;

    GameObject sphere_target;
    GameObject sphere_H_L_1;
    GameObject sphere_H_R_1;
    GameObject sphere_F_L_1;
    GameObject sphere_F_R_1;
    GameObject sphere_H1_L_1;
    GameObject sphere_H1_R_1;
    GameObject sphere_F1_L_1;
    GameObject sphere_F1_R_1;
    GameObject sphere_target_1;

    GameObject sphere_lookat;
    GameObject sphere_lookat_1;

    GameObject sphere_hand;

    GameObject Slider;
    Slider slider;

    string file_path_s;

    GameObject _Toggle_rgb;
    private Toggle _toggle_rgb;

    GameObject _InputField_x;
    GameObject _InputField_y;
    InputField inputField_x;
    InputField inputField_y;
    GameObject _Text_w;
    GameObject _Text_h;
    GameObject _Button_set;

    /// <summary>
    /// Capture size in pixels; Update rewrites these from the size slider every frame, and Rt reads
    /// them when it allocates the render texture.
    /// </summary>
    int rtWidth = 1000;
    int rtHeight = 1000;

    /// <summary>
    /// Every lookup is by object name; GameObject.Find returns null for a missing or inactive
    /// object, and the GetComponent call that follows would then throw.
    /// </summary>
    void Start () {

        mode_Text = GameObject.Find ("Mode_Text");
        text_ = mode_Text.GetComponent<Text> ();

        output_Text = GameObject.Find ("Output_Text");
        text_out = output_Text.GetComponent<Text> ();

        audioSource = GetComponent<AudioSource> ();
        audioSource.clip = audioClip1;

        camera = GameObject.Find ("Main Camera (1)");
        cam_rt = camera.GetComponent<Camera> ();

        camera_m = GameObject.Find ("Main Camera");
        cam_m_rt = camera_m.GetComponent<Camera> ();

        color_bk = new Color (0f, 0f, 0f, 1f);
        color_gr = new Color (0.5f, 0.5f, 0.5f, 1f);

        sphere_H_L = GameObject.Find ("Sphere_H_L");
        sphere_H_R = GameObject.Find ("Sphere_H_R");
        sphere_F_L = GameObject.Find ("Sphere_F_L");
        sphere_F_R = GameObject.Find ("Sphere_F_R");

        sphere_H1_L = GameObject.Find ("Sphere_H1_L");
        sphere_H1_R = GameObject.Find ("Sphere_H1_R");
        sphere_F1_L = GameObject.Find ("Sphere_F1_L");
        sphere_F1_R = GameObject.Find ("Sphere_F1_R");

        sphere_target = GameObject.Find ("Sphere_target");
        sphere_H_L_1 = GameObject.Find ("Sphere_H_L-1");
        sphere_H_R_1 = GameObject.Find ("Sphere_H_R-1");
        sphere_F_L_1 = GameObject.Find ("Sphere_F_L-1");
        sphere_F_R_1 = GameObject.Find ("Sphere_F_R-1");

        sphere_H1_L_1 = GameObject.Find ("Sphere_H1_L-1");
        sphere_H1_R_1 = GameObject.Find ("Sphere_H1_R-1");
        sphere_F1_L_1 = GameObject.Find ("Sphere_F1_L-1");
        sphere_F1_R_1 = GameObject.Find ("Sphere_F1_R-1");
        sphere_target_1 = GameObject.Find ("Sphere_target-1");

        sphere_lookat = GameObject.Find ("Sphere_lookat");
        sphere_lookat_1 = GameObject.Find ("Sphere_lookat-1");

        sphere_hand = GameObject.Find ("Sphere_hand");

        Slider = GameObject.Find ("Slider_png_size");
        slider = Slider.GetComponent<Slider> ();

        _Toggle_rgb = GameObject.Find ("Toggle_rgb");
        _toggle_rgb = _Toggle_rgb.GetComponent<Toggle> ();

        _InputField_x = GameObject.Find ("InputField_x");
        inputField_x = _InputField_x.GetComponent<InputField> ();
        _InputField_y = GameObject.Find ("InputField_y");
        inputField_y = _InputField_y.GetComponent<InputField> ();
        _Text_w = GameObject.Find ("Text_w");
        _Text_h = GameObject.Find ("Text_h");
        _Button_set = GameObject.Find ("Button_set");

    }

    // Update is called once per frame
    void Update () {
        // Only exact whole values match the branches below: 0 uses the current screen size, 1 to 4
        // and 6 are square presets, 5 is 3000 by 1500, and 7 takes custom values from the input
        // fields; any other value keeps the previous size.
        float slider_size = slider.value;

        if (slider_size == 1f) {
            rtWidth = 640;
            rtHeight = 640;
            text_out.text = "640*640";
            slider.value = 1f;
        }

        if (slider_size == 2f) {
            rtWidth = 1000;
            rtHeight = 1000;
            text_out.text = "1000*1000";
            slider.value = 2f;
        }

        if (slider_size == 3f) {
            rtWidth = 2000;
            rtHeight = 2000;
            text_out.text = "2000*2000";
            slider.value = 3f;
        }

        if (slider_size == 4f) {
            rtWidth = 3000;
            rtHeight = 3000;
            text_out.text = "3000*3000";
            slider.value = 4f;
        }

        if (slider_size == 0f) {

            int ws = Screen.width;
            int hs = Screen.height;

            rtWidth = ws;
            rtHeight = hs;
            text_out.text = ws.ToString () + "*" + hs.ToString ();
            slider.value = 0f;
        }

        if (slider_size == 6f) {
            rtWidth = 512;
            rtHeight = 512;
            text_out.text = "512*512";
            slider.value = 6f;
        }

        if (slider_size == 7f) {
            _InputField_x.SetActive (true);
            _InputField_y.SetActive (true);
            _Text_w.SetActive (true);
            _Text_h.SetActive (true);
            _Button_set.SetActive (true);

            // A field that is empty or not an integer leaves that dimension unchanged; values
            // above 5000 are cut to 5000 and the field is rewritten, so typing 7200 gives 5000.
            // There is no lower bound here, unlike SetEnd.
            if (int.TryParse (inputField_x.text, out int w)) {
                rtWidth = w;
                if (rtWidth > 5000) {
                    rtWidth = 5000;
                    inputField_x.text = "5000";
                }
            }

            if (int.TryParse (inputField_y.text, out int h)) {
                rtHeight = h;
                if (rtHeight > 5000) {
                    rtHeight = 5000;
                    inputField_y.text = "5000";
                }
            }
            // The label shows the field text as typed, apart from the 5000 rewrite above.
            text_out.text = inputField_x.text + "*" + inputField_y.text;

            if (inputField_x.text == "" || inputField_y.text == "") {
                slider.value = 7f;
            }
        }

        // Any size other than 7 hides the custom-size fields, their labels and the set button
        // again.
        if (slider_size != 7f) {
            _InputField_x.SetActive (false);
            _InputField_y.SetActive (false);
            _Text_w.SetActive (false);
            _Text_h.SetActive (false);
            _Button_set.SetActive (false);
        }

        if (slider_size == 5f) {
            rtWidth = 3000;
            rtHeight = 1500;
            text_out.text = "3000*1500";
            slider.value = 5f;
        }

        // F1 takes a capture at the current size; F2 resizes the window to 800 by 800 in windowed
        // mode.
        if (Input.GetKeyDown (KeyCode.F1)) {
            Rt ();
        }

        if (Input.GetKeyDown (KeyCode.F2)) {
            Screen.SetResolution (800, 800, false);
        }
    }

    /// <summary>
    /// Normalizes both size fields: empty text, non-numeric text or a value under 32 becomes "32",
    /// so "abc" and "10" both turn into "32" while "640" is kept. The fields are found again by
    /// name rather than taken from the references set in Start.
    /// </summary>
    public void SetEnd () {

        _InputField_x = GameObject.Find ("InputField_x");
        inputField_x = _InputField_x.GetComponent<InputField> ();
        _InputField_y = GameObject.Find ("InputField_y");
        inputField_y = _InputField_y.GetComponent<InputField> ();

        if (string.IsNullOrEmpty (inputField_x.text)) {
            inputField_x.text = "32";
        }
        if (string.IsNullOrEmpty (inputField_y.text)) {
            inputField_y.text = "32";
        }

        if (!int.TryParse (inputField_x.text, out int x) || x < 32) {
            inputField_x.text = "32";
        }

        if (!int.TryParse (inputField_y.text, out int y) || y < 32) {
            inputField_y.text = "32";
        }
    }

    /// <summary>
    /// Resizes the application window in windowed mode to the entered width and height. A field
    /// that does not parse keeps the last rtWidth or rtHeight, which Update may have set from the
    /// slider, and no 5000 cap applies on this path.
    /// </summary>
    public void Input_f () {

        _InputField_x = GameObject.Find ("InputField_x");
        inputField_x = _InputField_x.GetComponent<InputField> ();
        _InputField_y = GameObject.Find ("InputField_y");
        inputField_y = _InputField_y.GetComponent<InputField> ();

        if (int.TryParse (inputField_x.text, out int w)) {
            rtWidth = w;
        }

        if (int.TryParse (inputField_y.text, out int h)) {
            rtHeight = h;
        }

        Screen.SetResolution (rtWidth, rtHeight, false);
    }

    public void Rt () {

        // The marker spheres are hidden so they do not show in the captured image; both the cancel
        // path below and the end of CaptchaScreen turn them back on.
        sphere_H_L.SetActive (false);
        sphere_H_R.SetActive (false);
        sphere_F_L.SetActive (false);
        sphere_F_R.SetActive (false);

        sphere_H1_L.SetActive (false);
        sphere_H1_R.SetActive (false);
        sphere_F1_L.SetActive (false);
        sphere_F1_R.SetActive (false);

        sphere_target.SetActive (false);
        sphere_lookat.SetActive (false);


        sphere_H_L_1.SetActive (false);
        sphere_H_R_1.SetActive (false);
        sphere_F_L_1.SetActive (false);
        sphere_F_R_1.SetActive (false);
        sphere_H1_L_1.SetActive (false);
        sphere_H1_R_1.SetActive (false);
        sphere_F1_L_1.SetActive (false);
        sphere_F1_R_1.SetActive (false);
        sphere_target_1.SetActive (false);
        sphere_lookat_1.SetActive (false);

        // 24-bit depth buffer and 8 multisampling samples; from here on cam_rt draws into this
        // texture instead of the screen.
        _target = new RenderTexture (rtWidth, rtHeight, 24);
        _target.antiAliasing = 8;
        cam_rt.targetTexture = _target;

        file_path_s = "";
        // The suggested name is the current month, day, hour, minute and second in the data
        // folder; an empty result means the dialog was cancelled.
        file_path_s = FileDialogForWindows.SaveDialog ("撮影画像をPNG形式で保存", Application.dataPath + "/" + System.DateTime.Now.ToString ("MM-dd_HH-mm-ss") + ".png");

        // On cancel everything is undone: spheres shown, the camera detached from the texture and
        // the texture destroyed, so no file is written.
        if (string.IsNullOrEmpty (file_path_s)) {
            sphere_H_L.SetActive (true);
            sphere_H_R.SetActive (true);
            sphere_F_L.SetActive (true);
            sphere_F_R.SetActive (true);

            sphere_H1_L.SetActive (true);
            sphere_H1_R.SetActive (true);
            sphere_F1_L.SetActive (true);
            sphere_F1_R.SetActive (true);

            sphere_target.SetActive (true);
            sphere_lookat.SetActive (true);

            sphere_H_L_1.SetActive (true);
            sphere_H_R_1.SetActive (true);
            sphere_F_L_1.SetActive (true);
            sphere_F_R_1.SetActive (true);
            sphere_H1_L_1.SetActive (true);
            sphere_H1_R_1.SetActive (true);
            sphere_F1_L_1.SetActive (true);
            sphere_F1_R_1.SetActive (true);
            sphere_target_1.SetActive (true);
            sphere_lookat_1.SetActive (true);

            cam_rt.targetTexture = null;
            Destroy (_target);
            return;
        }
        // Rt returns at once; the pixels are read and saved later by the coroutine.
        StartCoroutine (CaptchaScreen ());

        GC.Collect ();
        Resources.UnloadUnusedAssets ();
    }

    /// <summary>
    /// Waiting for the end of the frame lets cam_rt finish rendering into _target before its pixels
    /// are read.
    /// </summary>
    IEnumerator CaptchaScreen () {
        yield return new WaitForEndOfFrame ();

        // ReadPixels copies from whichever render texture is active, so _target is made active
        // just for the read and the previous one is restored. With the toggle off the texture is
        // ARGB32, so the PNG keeps an alpha channel.
        if (_toggle_rgb.isOn == false) {

            RenderTexture preRT = RenderTexture.active;
            RenderTexture.active = _target;
            Texture2D tex = new Texture2D (_target.width, _target.height, TextureFormat.ARGB32, false);
            tex.ReadPixels (new Rect (0, 0, _target.width, _target.height), 0, 0);
            tex.Apply ();
            RenderTexture.active = preRT;

            byte[] bytes = tex.EncodeToPNG ();
            Destroy (tex);

            // WriteAllBytes replaces any file already at the chosen path.
            File.WriteAllBytes (file_path_s, bytes);

            cam_rt.targetTexture = null;
            RenderTexture.active = null;
            Destroy (_target);
        }

        // With the toggle on the texture is RGB24, so the PNG has no alpha channel; the other
        // steps match the branch above.
        if (_toggle_rgb.isOn == true) {

            RenderTexture preRT = RenderTexture.active;
            RenderTexture.active = _target;
            Texture2D tex = new Texture2D (_target.width, _target.height, TextureFormat.RGB24, false);
            tex.ReadPixels (new Rect (0, 0, _target.width, _target.height), 0, 0);
            tex.Apply ();
            RenderTexture.active = preRT;

            byte[] bytes = tex.EncodeToPNG ();
            Destroy (tex);

            File.WriteAllBytes (file_path_s, bytes);

            cam_rt.targetTexture = null;
            RenderTexture.active = null;
            Destroy (_target);
        }

        sphere_H_L.SetActive (true);
        sphere_H_R.SetActive (true);
        sphere_F_L.SetActive (true);
        sphere_F_R.SetActive (true);

        sphere_H1_L.SetActive (true);
        sphere_H1_R.SetActive (true);
        sphere_F1_L.SetActive (true);
        sphere_F1_R.SetActive (true);

        sphere_target.SetActive (true);
        sphere_lookat.SetActive (true);

        sphere_H_L_1.SetActive (true);
        sphere_H_R_1.SetActive (true);
        sphere_F_L_1.SetActive (true);
        sphere_F_R_1.SetActive (true);
        sphere_H1_L_1.SetActive (true);
        sphere_H1_R_1.SetActive (true);
        sphere_F1_L_1.SetActive (true);
        sphere_F1_R_1.SetActive (true);
        sphere_target_1.SetActive (true);
        sphere_lookat_1.SetActive (true);

        // A completion message stays for three seconds and is then cleared.
        text_.text = "撮影完了";

        GC.Collect ();
        Resources.UnloadUnusedAssets ();
        yield return new WaitForSeconds (3.0f);
        text_.text = "";
    }
}
