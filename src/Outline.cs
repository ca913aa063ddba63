/*
 * Drives MToon outline and shading values on two avatar hierarchies, one rooted at "VRM" and one
 * at "VRM-0", from UI sliders. Start caches four sliders. Each public SlideChange method first
 * calls SlideChange_Start to locate the Body and Face objects and refresh their material arrays
 * and counts. It then writes one slider value into a shader property on the matching materials.
 * Outline width changes also start a coroutine that switches the color-mixed and world-width
 * outline keywords at frame end. OutLineColor never calls SlideChange_Start, so it relies on
 * objects cached by earlier calls, and it alternates the outline color on each call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class Outline : MonoBehaviour
{
    /// <summary>
    /// Body and Face of the "VRM" hierarchy. The _1 fields below hold the same set for "VRM-0".
    /// Each model is handled on its own, so either one may be absent.
    /// </summary>
    private GameObject _face;
    private GameObject _body;
    private Renderer _face_renderer;
    private Renderer _body_renderer;
    private Material[] materials_face;
    private Material[] materials_body;

    private GameObject _face_1;
    private GameObject _body_1;
    private Renderer _face_renderer_1;
    private Renderer _body_renderer_1;
    private Material[] materials_face_1;
    private Material[] materials_body_1;

    /// <summary>
    /// Material counts captured in SlideChange_Start. The loops use these rather than re-reading
    /// lengths, so they are only current after that method has run.
    /// </summary>
    private int ma_face;
    private int ma_body;
    private int ma_face_1;
    private int ma_body_1;

    private GameObject slider1;
    private GameObject slider2;
    private GameObject slider5;
    private GameObject slider6;
    private Slider _slider1;
    private Slider _slider2;
    private Slider _slider5;
    private Slider _slider6;

    /// <summary>
    /// color_fg marks that line_color has been captured. color_fg1 records which outline color
    /// OutLineColor wrote last, so consecutive calls alternate.
    /// </summary>
    private bool color_fg = false;
    private bool color_fg1 = false;
    private Color line_color;
    private Color color_bk;

    void Start()
    {
        // Each slider is looked up by name once. If an object is missing or inactive, Find returns
        // null and the GetComponent call below throws.
        slider1 = GameObject.Find("Slider1");
        slider2 = GameObject.Find("Slider2");
        slider5 = GameObject.Find("Slider5");
        // The fourth slider has a different name and feeds the face shading shift in SlideChange3.
        slider6 = GameObject.Find("Slider_ss_f");

        _slider1 = slider1.GetComponent<Slider>();
        _slider2 = slider2.GetComponent<Slider>();
        _slider5 = slider5.GetComponent<Slider>();
        _slider6 = slider6.GetComponent<Slider>();
        
    }
    void Update()
    {
    }
    /// <summary>
    /// Finds each GameObject by hierarchy path only while its field is still null, so a model that
    /// appears later is picked up by a later call. Renderers, material arrays and counts are
    /// re-read on every call. Reading Renderer.materials gives the renderer its own material
    /// instances, which is why the name checks in the coroutines expect the " (Instance)" suffix.
    /// </summary>
    public void SlideChange_Start(){
        if(_body == null){
            _body = GameObject.Find("VRM/Body");
        }
        if(_face == null){
            _face = GameObject.Find("VRM/Face");
        }
        if(_body != null){
            _body_renderer = _body.GetComponent<Renderer>();
            materials_body = _body.GetComponent<Renderer>().materials;
            ma_body = materials_body.Length;
        }
        if(_face != null){
            _face_renderer  = _face.GetComponent<Renderer>();
            materials_face = _face.GetComponent<Renderer>().materials;
            ma_face = materials_face.Length;
        }
        if (_body_1 == null) {
            _body_1 = GameObject.Find("VRM-0/Body");
        }
        if (_face_1 == null) {
            _face_1 = GameObject.Find("VRM-0/Face");
        }

        if(_body_1 != null){
            _body_renderer_1 = _body_1.GetComponent<Renderer>();
            materials_body_1 = _body_1.GetComponent<Renderer>().materials;
            ma_body_1 = materials_body_1.Length;
        }
        if(_face_1 != null){
            _face_renderer_1 = _face_1.GetComponent<Renderer>();
            materials_face_1 = _face_1.GetComponent<Renderer>().materials;
            ma_face_1 = materials_face_1.Length;
        }
    }
    /// <summary>
    /// Applies slider1 as _OutlineWidth on every material of both models. The value 0.001 acts as
    /// the switch point: at exactly 0.001 the outline keywords are disabled and the method returns
    /// without writing any width. Above it, the keywords are re-enabled and the width is written.
    /// </summary>
    public void SlideChange()
    {
        SlideChange_Start();
        // Traced: 0.001 starts Ch_key and leaves widths unchanged. 0.5 starts Ch_key1 and sets
        // 0.5. 0.0 starts neither coroutine but still sets 0.0.
        if(_slider1.value == 0.001f){
            StartCoroutine(Ch_key());
            return;
        }else if(_slider1.value > 0.001f){
            StartCoroutine(Ch_key1());
        }
        // The coroutine has only been scheduled at this point. Widths change now, while the
        // keyword change lands at the end of the frame.
        if(_face != null){
	        for (int i = 0; i < ma_face; i++)
	        {
	            _face_renderer.materials[i].SetFloat("_OutlineWidth",_slider1.value);
	        }
        }
        if(_body != null){
            for (int i = 0; i < ma_body; i++)
            {
                _body_renderer.materials[i].SetFloat("_OutlineWidth",_slider1.value);
            }
        }
        if(_face_1 != null){
	        for (int i = 0; i < ma_face_1; i++)
	        {
	            _face_renderer_1.materials[i].SetFloat("_OutlineWidth",_slider1.value);
	        }
        }
        if(_body_1 != null){
	        for (int i = 0; i < ma_body_1; i++)
	        {
	            _body_renderer_1.materials[i].SetFloat("_OutlineWidth",_slider1.value);
	        }
        }
    }

    /// <summary>
    /// Clears the color-mixed and world-width outline keywords after the current frame renders.
    /// Every body material is affected. On the face, only materials whose instance name matches one
    /// of the four listed skin names are changed, so other face materials keep their keywords.
    /// </summary>
    IEnumerator Ch_key () {
        yield return new WaitForEndOfFrame();

        if(_body != null){
            for (int i = 0; i < ma_body; i++){
                _body_renderer.materials[i].DisableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                _body_renderer.materials[i].DisableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
            }
        }
        if(_face != null){
            for (int i = 0; i < ma_face; i++)
            {
                // These are independent ifs rather than else-ifs. A name can match only one of
                // them, so each material is touched at most once.
                if(_face_renderer.materials[i].name == "F00_000_00_Face_00_SKIN (Instance)"){
                    _face_renderer.materials[i].DisableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                    _face_renderer.materials[i].DisableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
                if(_face_renderer.materials[i].name == "F00_000_00_Face_00_SKIN.001 (Instance)"){
                    _face_renderer.materials[i].DisableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                    _face_renderer.materials[i].DisableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
                if(_face_renderer.materials[i].name == "F00_000_00_Face_00_SKIN.002 (Instance)"){
                    _face_renderer.materials[i].DisableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                    _face_renderer.materials[i].DisableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
                if(_face_renderer.materials[i].name == "F00_000_Face_00_SKIN (Instance)"){
                    _face_renderer.materials[i].DisableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                    _face_renderer.materials[i].DisableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
            }
        }
        // Same pass for the "VRM-0" model, using its own counts.
        if(_body_1 != null){
	        for (int i = 0; i < ma_body_1; i++){
	            _body_renderer_1.materials[i].DisableKeyword("MTOON_OUTLINE_COLOR_MIXED");
	            _body_renderer_1.materials[i].DisableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
	        }
        }
        if(_face_1 != null){
	        for (int i = 0; i < ma_face_1; i++)
	        {
                if(_face_renderer_1.materials[i].name == "F00_000_00_Face_00_SKIN (Instance)"){
               	    _face_renderer_1.materials[i].DisableKeyword("MTOON_OUTLINE_COLOR_MIXED");
               	    _face_renderer_1.materials[i].DisableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
                if(_face_renderer_1.materials[i].name == "F00_000_00_Face_00_SKIN.001 (Instance)"){
                    _face_renderer_1.materials[i].DisableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                    _face_renderer_1.materials[i].DisableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
                if(_face_renderer_1.materials[i].name == "F00_000_00_Face_00_SKIN.002 (Instance)"){
                    _face_renderer_1.materials[i].DisableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                    _face_renderer_1.materials[i].DisableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
                if(_face_renderer_1.materials[i].name == "F00_000_Face_00_SKIN (Instance)"){
                    _face_renderer_1.materials[i].DisableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                    _face_renderer_1.materials[i].DisableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
	        }
        }

    }

    /// <summary>
    /// Mirror of Ch_key. It enables the same two keywords on every body material and on the same
    /// four named face skin materials, again after the frame ends.
    /// </summary>
    IEnumerator Ch_key1 () {
        yield return new WaitForEndOfFrame();
        
        if(_body != null){
	        for (int i = 0; i < ma_body; i++){
	            _body_renderer.materials[i].EnableKeyword("MTOON_OUTLINE_COLOR_MIXED");
	            _body_renderer.materials[i].EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
	        }
        }
        if(_face != null){
	        for (int i = 0; i < ma_face; i++)
	        {
                if(_face_renderer.materials[i].name == "F00_000_00_Face_00_SKIN (Instance)"){
               	    _face_renderer.materials[i].EnableKeyword("MTOON_OUTLINE_COLOR_MIXED");
               	    _face_renderer.materials[i].EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
                if(_face_renderer.materials[i].name == "F00_000_00_Face_00_SKIN.001 (Instance)"){
                    _face_renderer.materials[i].EnableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                    _face_renderer.materials[i].EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
                if(_face_renderer.materials[i].name == "F00_000_00_Face_00_SKIN.002 (Instance)"){
                    _face_renderer.materials[i].EnableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                    _face_renderer.materials[i].EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
                if(_face_renderer.materials[i].name == "F00_000_Face_00_SKIN (Instance)"){
                    _face_renderer.materials[i].EnableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                    _face_renderer.materials[i].EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
	        }
        }
        if(_body_1 != null){
	        for (int i = 0; i < ma_body_1; i++)
	        {
	             _body_renderer_1.materials[i].EnableKeyword("MTOON_OUTLINE_COLOR_MIXED");
	             _body_renderer_1.materials[i].EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
	        }
        }
        if(_face_1 != null){
	        for (int i = 0; i < ma_face_1; i++)
	        {
                if(_face_renderer_1.materials[i].name == "F00_000_00_Face_00_SKIN (Instance)"){
               	    _face_renderer_1.materials[i].EnableKeyword("MTOON_OUTLINE_COLOR_MIXED");
               	    _face_renderer_1.materials[i].EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
                if(_face_renderer_1.materials[i].name == "F00_000_00_Face_00_SKIN.001 (Instance)"){
                    _face_renderer_1.materials[i].EnableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                    _face_renderer_1.materials[i].EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
                if(_face_renderer_1.materials[i].name == "F00_000_00_Face_00_SKIN.002 (Instance)"){
                    _face_renderer_1.materials[i].EnableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                    _face_renderer_1.materials[i].EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
                if(_face_renderer_1.materials[i].name == "F00_000_Face_00_SKIN (Instance)"){
                    _face_renderer_1.materials[i].EnableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                    _face_renderer_1.materials[i].EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                }
	        }
        }
    }

    /// <summary>
    /// Writes slider2 into _ShadingToonyFactor on every face and body material of both models.
    /// </summary>
    public void SlideChange1()
    {
        SlideChange_Start();
        if(_face != null){
	        for (int i = 0; i < ma_face; i++)
	        {
	            _face_renderer.materials[i].SetFloat("_ShadingToonyFactor",_slider2.value);
	        }
        }
        if(_body != null){
	        for (int i = 0; i < ma_body; i++)
	        {
	            _body_renderer.materials[i].SetFloat("_ShadingToonyFactor",_slider2.value);
	        }
        }
        if(_face_1 != null){
	        for (int i = 0; i < ma_face_1; i++)
	        {
	            _face_renderer_1.materials[i].SetFloat("_ShadingToonyFactor",_slider2.value);
	        }
        }
        if(_body_1 != null){
	        for (int i = 0; i < ma_body_1; i++)
	        {
	            _body_renderer_1.materials[i].SetFloat("_ShadingToonyFactor",_slider2.value);
	        }
        }
    }

    /// <summary>
    /// Writes slider5 into _ShadingShiftFactor on body materials only. The face shift has its own
    /// slider in SlideChange3.
    /// </summary>
    public void SlideChange2()
    {
        SlideChange_Start();
        if(_body != null){
	        for (int i = 0; i < ma_body; i++)
	        {
	            _body_renderer.materials[i].SetFloat("_ShadingShiftFactor",_slider5.value);
	        }
        }
        if(_body_1 != null){
            for (int i = 0; i < ma_body_1; i++)
            {
                _body_renderer_1.materials[i].SetFloat("_ShadingShiftFactor",_slider5.value);
            }
        }
    }
    /// <summary>
    /// Writes the Slider_ss_f value into _ShadingShiftFactor on face materials only, for both
    /// models.
    /// </summary>
    public void SlideChange3()
    {
        SlideChange_Start();
        if(_face != null){
	        for (int i = 0; i < ma_face; i++)
	        {
	            _face_renderer.materials[i].SetFloat("_ShadingShiftFactor",_slider6.value);
	        }
        }
        if(_face_1 != null){
            for (int i = 0; i < ma_face_1; i++)
            {
                _face_renderer_1.materials[i].SetFloat("_ShadingShiftFactor",_slider6.value);
            }
        }
    }

    /// <summary>
    /// Toggles the outline color of both models. The keyword step here runs only when both "VRM"
    /// parts are cached. With slider1 at exactly 0.001 and both parts present, the method returns
    /// before any color change.
    /// </summary>
    public void OutLineColor()
    {
        if(_slider1.value == 0.001f && _body != null && _face != null){
            StartCoroutine(Ch_key());
            return;
        }else if(_slider1.value > 0.001f && _body != null && _face != null){
            StartCoroutine(Ch_key1());
        }


        // Captures the outline color once, from the first body material of "VRM" if present,
        // otherwise "VRM-0". Later calls reuse it when restoring.
        if(!color_fg && (_body != null || _body_1 != null)){
            line_color = (_body != null ? _body_renderer : _body_renderer_1).materials[0].GetColor("_OutlineColor");
            color_fg = true;
        }

        // The first call, and every second call after it, writes color_bk; the call in between
        // writes line_color back. A model is recolored only when both its Body and Face are
        // cached, yet the flag flips either way.
        if(!color_fg1){
            if(_body != null && _face != null){
	            for (int i = 0; i < ma_face; i++){
	                _face_renderer.materials[i].SetColor("_OutlineColor", color_bk);
	            }
	            for (int i = 0; i < ma_body; i++){
	                _body_renderer.materials[i].SetColor("_OutlineColor", color_bk);
	            }
            }
            if(_body_1 != null && _face_1 != null){
	            for (int i = 0; i < ma_face_1; i++){
	                _face_renderer_1.materials[i].SetColor("_OutlineColor", color_bk);
	            }
	            for (int i = 0; i < ma_body_1; i++){
	                _body_renderer_1.materials[i].SetColor("_OutlineColor", color_bk);
	            }
            }
            color_fg1 =true;
        }else if(color_fg1){
            if(_body != null && _face != null){
	            for (int i = 0; i < ma_face; i++){
	                _face_renderer.materials[i].SetColor("_OutlineColor", line_color);
	            }
	            for (int i = 0; i < ma_body; i++){
	                _body_renderer.materials[i].SetColor("_OutlineColor", line_color);
	            }
            }
            if(_body_1 != null && _face_1 != null){
	            for (int i = 0; i < ma_face_1; i++){
	                _face_renderer_1.materials[i].SetColor("_OutlineColor", line_color);
	            }
	            for (int i = 0; i < ma_body_1; i++){
	                _body_renderer_1.materials[i].SetColor("_OutlineColor", line_color);
	            }
            }
            color_fg1 = false;
        }
    }
}
