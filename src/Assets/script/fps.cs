/*
 * Counts frames and, once at least one second has built up, shows the count in Text_fps as a
 * frames-per-second reading. Start also sets the target frame rate to 60 and picks quality level
 * index 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class fps : MonoBehaviour
{
    int frames = 0;
    float time = 0;
    private GameObject fps_Text;
    private Text fps_text_;
    private string s_txt = "";
    // Use this for initialization
    void Start()
    {
        fps_Text = GameObject.Find("Text_fps");
        fps_text_ = fps_Text.GetComponent<Text>();
        Application.targetFrameRate = 60;
        QualitySettings.SetQualityLevel(5, true);
    }

    // Update is called once per frame
    void Update()
    {
        frames++;
        time += Time.deltaTime;
        if (time >= 1.0f)
        {
            s_txt = frames.ToString();
            fps_text_.text = s_txt + " FPS";
            frames = 0;
            // Resetting to zero drops the time beyond one second, so each reading covers slightly
            // more than a second.
            time = 0;
        }
    }
}
