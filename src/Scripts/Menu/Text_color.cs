/*
 * Switches thirteen UI labels between white and black each time Q is pressed. Start looks up every
 * label by name and caches its Text component, so all thirteen objects must exist and be active
 * when the scene starts. fg300 records which color the next press will apply and is flipped after
 * each switch.
 */
using UnityEngine;
using UnityEngine.UI;

public class Text_color : MonoBehaviour
{
  /// <summary>
  /// The field is public, so its starting state can be set in the Inspector; true means the next Q
  /// press turns the labels black.
  /// </summary>
  public  bool fg300 = true;

  GameObject _text1;
  GameObject _text2;
  GameObject _text3;
  GameObject _text4;
  GameObject _text5;
  GameObject _text6;
  GameObject _text7;
  GameObject _text8;
  GameObject _text9;
  GameObject _text10;
  GameObject _text11;
  GameObject _text12;
  GameObject _text13;
  Text text_1;
  Text text_2;
  Text text_3;
  Text text_4;
  Text text_5;
  Text text_6;
  Text text_7;
  Text text_8;
  Text text_9;
  Text text_10;
  Text text_11;
  Text text_12;
  Text text_13;

  // 色
  Color color_bk;
  Color color_wh;

  void Start()
  {
    _text1 = GameObject.Find("Mode_Text");
    _text2 = GameObject.Find("Output_Text");
    _text3 = GameObject.Find("File_Text");
    _text4 = GameObject.Find("Text (0)");
    _text5 = GameObject.Find("Text (1)");
    _text6 = GameObject.Find("Text (2)");
    _text7 = GameObject.Find("Text (3)");
    _text8 = GameObject.Find("Text (4)");
    _text9 = GameObject.Find("Text (5)");
    _text10 = GameObject.Find("Text (6)");
    _text11 = GameObject.Find("Text (7)");
    _text12 = GameObject.Find("Text (8)");
    _text13 = GameObject.Find("Pose_Text");

    text_1 = _text1.GetComponent<Text>();
    text_2 = _text2.GetComponent<Text>();
    text_3 = _text3.GetComponent<Text>();
    text_4 = _text4.GetComponent<Text>();
    text_5 = _text5.GetComponent<Text>();
    text_6 = _text6.GetComponent<Text>();
    text_7 = _text7.GetComponent<Text>();
    text_8 = _text8.GetComponent<Text>();
    text_9 = _text9.GetComponent<Text>();
    text_10 = _text10.GetComponent<Text>();
    text_11 = _text11.GetComponent<Text>();
    text_12 = _text12.GetComponent<Text>();
    text_13 = _text13.GetComponent<Text>();

    // Opaque white and black are built once here and reused on every toggle.
    color_wh = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    color_bk = new Color(0, 0, 0, 1.0f);

  }

  // Update is called once per frame
  void Update()
  {
    // With fg300 true at the start, the first press takes the else branch and paints black, and
    // fg300 becomes false; the second press then paints white.
    if (Input.GetKeyDown(KeyCode.Q))
    {
      if (!fg300)
      {
        text_1.color = color_wh;
        text_2.color = color_wh;
        text_3.color = color_wh;
        text_4.color = color_wh;
        text_5.color = color_wh;
        text_6.color = color_wh;
        text_7.color = color_wh;
        text_8.color = color_wh;
        text_9.color = color_wh;
        text_10.color = color_wh;
        text_11.color = color_wh;
        text_12.color = color_wh;
        text_13.color = color_wh;

      }
      else
      {
        text_1.color = color_bk;
        text_2.color = color_bk;
        text_3.color = color_bk;
        text_4.color = color_bk;
        text_5.color = color_bk;
        text_6.color = color_bk;
        text_7.color = color_bk;
        text_8.color = color_bk;
        text_9.color = color_bk;
        text_10.color = color_bk;
        text_11.color = color_bk;
        text_12.color = color_bk;
        text_13.color = color_bk;
      }

      // Flipping once after either branch keeps fg300 in step with the color that was just
      // applied.
      fg300 = !fg300;
    }
  }
}
