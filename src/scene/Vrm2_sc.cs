/*
 * Scales three VRM models uniformly from three sliders and can reset each one to scale 1.
 * "Slider_sc" drives the object "VRM", "Slider_ac_sc" drives "VRM-0", and "Slider_ac_sc_2" drives
 * "VRM-2". Start caches the sliders, and each method repeats the lookup if its slider is still
 * unset. Each method searches for its model on every call until it is found, then keeps it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vrm2_sc : MonoBehaviour
{
  GameObject slider_sc;
  Slider _slider_sc;
  GameObject ko_3d;
  GameObject slider_sc_2;
  Slider _slider_sc_2;
  GameObject ko_3d_2;
  GameObject slider_sc0;
  Slider _slider_sc0;
  GameObject ko_3d0;

  void Start()
  {
    slider_sc = GameObject.Find("Slider_ac_sc");
    _slider_sc = slider_sc.GetComponent<Slider>();

    slider_sc_2 = GameObject.Find("Slider_ac_sc_2");
    _slider_sc_2 = slider_sc_2.GetComponent<Slider>();

    slider_sc0 = GameObject.Find("Slider_sc");
    _slider_sc0 = slider_sc0.GetComponent<Slider>();
  }

  // Update is called once per frame
  void Update()
  {

  }

  /// <summary>
  /// All three axes take the slider value, so a value of 1.5 gives a local scale of (1.5, 1.5, 1.5)
  /// whatever the previous proportions were.
  /// </summary>
  public void Vrm_sc0()
  {
    if (slider_sc0 == null)
    {
      slider_sc0 = GameObject.Find("Slider_sc");
      _slider_sc0 = slider_sc0.GetComponent<Slider>();
    }
    if (ko_3d0 == null)
    {
      ko_3d0 = GameObject.Find("VRM");
    }
    // If the model is not loaded yet, the call does nothing, and the next call searches for it
    // again.
    if (ko_3d0 != null)
    {

      Vector3 localScale = ko_3d0.transform.localScale;
      localScale.x = _slider_sc0.value;
      localScale.y = _slider_sc0.value;
      localScale.z = _slider_sc0.value;
      ko_3d0.transform.localScale = localScale;

    }

  }

  public void Vrm_sc0_re()
  {
    if (slider_sc0 == null)
    {
      slider_sc0 = GameObject.Find("Slider_sc");
      _slider_sc0 = slider_sc0.GetComponent<Slider>();
    }
    // The Slider setter clamps to the slider's min and max, so if 1 lies outside that range, the
    // clamped value is what gets applied to the model.
    _slider_sc0.value = 1;

    if (ko_3d0 == null)
    {
      ko_3d0 = GameObject.Find("VRM");
    }
    if (ko_3d0 != null)
    {

      Vector3 localScale = ko_3d0.transform.localScale;
      localScale.x = _slider_sc0.value;
      localScale.y = _slider_sc0.value;
      localScale.z = _slider_sc0.value;
      ko_3d0.transform.localScale = localScale;

    }
  }

  /// <summary>
  /// Same as Vrm_sc0, for the slider "Slider_ac_sc" and the model "VRM-0".
  /// </summary>
  public void Vrm_sc()
  {
    if (slider_sc == null)
    {
      slider_sc = GameObject.Find("Slider_ac_sc");
      _slider_sc = slider_sc.GetComponent<Slider>();
    }

    if (ko_3d == null)
    {
      ko_3d = GameObject.Find("VRM-0");
    }
    if (ko_3d != null)
    {

      Vector3 localScale = ko_3d.transform.localScale;
      localScale.x = _slider_sc.value;
      localScale.y = _slider_sc.value;
      localScale.z = _slider_sc.value;
      ko_3d.transform.localScale = localScale;

    }

  }

  public void Vrm_sc_re()
  {
    if (slider_sc == null)
    {
      slider_sc = GameObject.Find("Slider_ac_sc");
      _slider_sc = slider_sc.GetComponent<Slider>();
    }
    _slider_sc.value = 1;

    if (ko_3d == null)
    {
      ko_3d = GameObject.Find("VRM-0");
    }
    if (ko_3d != null)
    {

      Vector3 localScale = ko_3d.transform.localScale;
      localScale.x = _slider_sc.value;
      localScale.y = _slider_sc.value;
      localScale.z = _slider_sc.value;
      ko_3d.transform.localScale = localScale;

    }
  }

  /// <summary>
  /// Same pattern, for "Slider_ac_sc_2" and "VRM-2".
  /// </summary>
  public void Vrm_sc_2()
  {
    if (slider_sc_2 == null)
    {
      slider_sc_2 = GameObject.Find("Slider_ac_sc_2");
      _slider_sc_2 = slider_sc_2.GetComponent<Slider>();
    }

    if (ko_3d_2 == null)
    {
      ko_3d_2 = GameObject.Find("VRM-2");
    }
    if (ko_3d_2 != null)
    {

      Vector3 localScale = ko_3d_2.transform.localScale;
      localScale.x = _slider_sc_2.value;
      localScale.y = _slider_sc_2.value;
      localScale.z = _slider_sc_2.value;
      ko_3d_2.transform.localScale = localScale;

    }
  }

  /// <summary>
  /// Reset for "VRM-2", following the same steps as Vrm_sc0_re.
  /// </summary>
  public void Vrm_sc_re_2()
  {
    if (slider_sc_2 == null)
    {
      slider_sc_2 = GameObject.Find("Slider_ac_sc_2");
      _slider_sc_2 = slider_sc_2.GetComponent<Slider>();
    }
    _slider_sc_2.value = 1;

    if (ko_3d_2 == null)
    {
      ko_3d_2 = GameObject.Find("VRM-2");
    }
    if (ko_3d_2 != null)
    {

      Vector3 localScale = ko_3d_2.transform.localScale;
      localScale.x = _slider_sc_2.value;
      localScale.y = _slider_sc_2.value;
      localScale.z = _slider_sc_2.value;
      ko_3d_2.transform.localScale = localScale;

    }
  }

}
