/*
 * Adjusts MToon10 outline and shading values on the hair mesh of two avatar hierarchies, "VRM" and
 * "VRM-0", from UI sliders. Start caches the sliders by name. Each public method locates the hair
 * object by trying several hierarchy paths, refreshes its materials, and writes slider values to
 * every material. Materials change only when the first material uses the "VRM10/MToon10" shader.
 * For "VRM", a mismatch zeroes the loop count and the method moves on to "VRM-0"; for "VRM-0", the
 * method returns.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Outline_h : MonoBehaviour
{
    private GameObject _hair001;
    private Renderer _hair001_renderer;
    private Material[] materials_hair001;
    private Material material_hair001;
    private int ma_hair001;

    private GameObject _hair001_1;
    private Renderer _hair001_renderer_1;
    private Material[] materials_hair001_1;
    private Material material_hair001_1;
    private int ma_hair001_1;

    private Slider _slider3;
    private Slider _slider4;
    private Slider _slider5;
    private GameObject slider3;
    private GameObject slider4;
    private GameObject slider5;
    private GameObject slider_h;
    private Slider _slider_h;

    void Start()
    {
        // If a slider object is missing, Find returns null and GetComponent throws below.
        slider3 = GameObject.Find("Slider3");
        slider4 = GameObject.Find("Slider4");
        slider5 = GameObject.Find("Slider5");

        _slider3 = slider3.GetComponent<Slider>();
        _slider4 = slider4.GetComponent<Slider>();
        _slider5 = slider5.GetComponent<Slider>();
        slider_h = GameObject.Find("Slider_hair");
        _slider_h = slider_h.GetComponent<Slider>();
        
    }
    void Update()
    {
    }
    /// <summary>
    /// Sets the hair outline width from slider3 and forces the width mode to 1, after enabling the
    /// two outline keywords.
    /// </summary>
    public void SlideChange_h_Start(){
        if(_hair001 == null){
            // The first path that exists wins and is cached. SlideChange_h_toon_Start tries these
            // paths in the reverse order, so when several exist, the cached object depends on
            // which method runs first.
            _hair001 = GameObject.Find ("VRM/Hair") ?? GameObject.Find("VRM/Hair001") ?? GameObject.Find("VRM/Hairs/Hair001");
        }
        if(_hair001 != null){
            _hair001_renderer = _hair001.GetComponent<Renderer>();
            materials_hair001 = _hair001.GetComponent<Renderer>().materials;
            ma_hair001 = materials_hair001.Length;
            // Only the shader of material 0 is checked, and it decides for every material on this
            // renderer.
            if(_hair001_renderer.materials[0].shader.name != "VRM10/MToon10")
               ma_hair001 = 0;
      
            // The width mode is sampled from the first material before the loops below change it.
            float outline = _hair001_renderer.materials[0].GetFloat("_OutlineWidthMode");

            // Traced: with mode 0, this loop writes width 0, then the next loop switches the mode
            // to 1 and writes slider3. The final width is slider3 either way; the mode only
            // changes the intermediate value.
            for (int i = 0; i < ma_hair001; i++)
            {
                _hair001_renderer.materials[i].EnableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                _hair001_renderer.materials[i].EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                if(outline == 1f){
                    _hair001_renderer.materials[i].SetFloat("_OutlineWidth",_slider3.value);
                }else{
                    _hair001_renderer.materials[i].SetFloat("_OutlineWidth",0f);
                }
            }
            for (int i = 0; i < ma_hair001; i++){
                _hair001_renderer.materials[i].SetFloat("_OutlineWidthMode", 1);
                _hair001_renderer.materials[i].SetFloat("_OutlineWidth",_slider3.value);
            }
        }
        if(_hair001_1 == null){
            _hair001_1 = GameObject.Find("VRM-0/Hairs/Hair001");
            if(_hair001_1 == null){
                _hair001_1 = GameObject.Find("VRM-0/Hair001");
            }
            if(_hair001_1 == null){
                _hair001_1 = GameObject.Find("VRM-0/Hair");
            }
        }
        if(_hair001_1 != null){
            _hair001_renderer_1 = _hair001_1.GetComponent<Renderer>();
            materials_hair001_1 = _hair001_1.GetComponent<Renderer>().materials;
            ma_hair001_1 = materials_hair001_1.Length;
            // Unlike the "VRM" branch, a non-MToon10 shader ends the whole method here.
            if(_hair001_renderer_1.materials[0].shader.name != "VRM10/MToon10")
               return;

            float outline = _hair001_renderer_1.materials[0].GetFloat("_OutlineWidthMode");

            for (int i = 0; i < ma_hair001_1; i++)
            {
                _hair001_renderer_1.materials[i].EnableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                _hair001_renderer_1.materials[i].EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                if(outline == 1f){
                    _hair001_renderer_1.materials[i].SetFloat("_OutlineWidth",_slider3.value);
                }else{
                    _hair001_renderer_1.materials[i].SetFloat("_OutlineWidth",0f);
                }
            }
            for (int i = 0; i < ma_hair001_1; i++){
                _hair001_renderer_1.materials[i].SetFloat("_OutlineWidthMode", 1);
                _hair001_renderer_1.materials[i].SetFloat("_OutlineWidth",_slider3.value);
            }
        }
    }

    /// <summary>
    /// Applies slider4 as _ShadingToonyFactor to every hair material, after enabling the outline
    /// keywords and setting a width.
    /// </summary>
    public void SlideChange_h_toon_Start(){
        if(_hair001 == null){
            _hair001 = GameObject.Find("VRM/Hairs/Hair001");
            if(_hair001 == null){
                _hair001 = GameObject.Find("VRM/Hair001");
            }
            if(_hair001 == null){
                _hair001 = GameObject.Find("VRM/Hair");
            }
        }
        if(_hair001 != null){
            _hair001_renderer = _hair001.GetComponent<Renderer>();
            materials_hair001 = _hair001.GetComponent<Renderer>().materials;
            ma_hair001 = materials_hair001.Length;
            if(_hair001_renderer.materials[0].shader.name != "VRM10/MToon10")
               ma_hair001 = 0;

            float outline = _hair001_renderer.materials[0].GetFloat("_OutlineWidthMode");
            
            for (int i = 0; i < ma_hair001; i++)
            {
                _hair001_renderer.materials[i].EnableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                _hair001_renderer.materials[i].EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                // There is no follow-up loop that forces the mode to 1 here. The width stays 0
                // when the first material's mode is not 1, and becomes slider3 when it is.
                if(outline == 1f){
                    _hair001_renderer.materials[i].SetFloat("_OutlineWidth",_slider3.value);
                }else{
                    _hair001_renderer.materials[i].SetFloat("_OutlineWidth",0f);
                }
            }

            for (int i = 0; i < ma_hair001; i++)
            {
                _hair001_renderer.materials[i].SetFloat("_ShadingToonyFactor",_slider4.value);
            }
        }
        if(_hair001_1 == null){
            _hair001_1 = GameObject.Find("VRM-0/Hairs/Hair001");
            if(_hair001_1 == null){
                _hair001_1 = GameObject.Find("VRM-0/Hair001");
            }
            if(_hair001_1 == null){
                _hair001_1 = GameObject.Find("VRM-0/Hair");
            }
        }
        if(_hair001_1 != null){
            _hair001_renderer_1 = _hair001_1.GetComponent<Renderer>();
            materials_hair001_1 = _hair001_1.GetComponent<Renderer>().materials;
            ma_hair001_1 = materials_hair001_1.Length;
            // A non-MToon10 shader on "VRM-0" skips both its width and toony writes.
            if(_hair001_renderer_1.materials[0].shader.name != "VRM10/MToon10")
               return;

            float outline = _hair001_renderer_1.materials[0].GetFloat("_OutlineWidthMode");
            
            for (int i = 0; i < ma_hair001_1; i++)
            {
                _hair001_renderer_1.materials[i].EnableKeyword("MTOON_OUTLINE_COLOR_MIXED");
                _hair001_renderer_1.materials[i].EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
                if(outline == 1f){
                    _hair001_renderer_1.materials[i].SetFloat("_OutlineWidth",_slider3.value);
                }else{
                    _hair001_renderer_1.materials[i].SetFloat("_OutlineWidth",0f);
                }
            }
            for (int i = 0; i < ma_hair001_1; i++)
            {
                _hair001_renderer_1.materials[i].SetFloat("_ShadingToonyFactor",_slider4.value);
            }
        }
    }

    /// <summary>
    /// Writes slider4 into _ShadingToonyFactor and the Slider_hair value into _ShadingShiftFactor
    /// on every hair material. It uses the same lookup and shader check but makes no outline
    /// changes.
    /// </summary>
    public void SlideChange_h2()
    {
        if(_hair001 == null){
            _hair001 = GameObject.Find ("VRM/Hair") ?? GameObject.Find("VRM/Hair001") ?? GameObject.Find("VRM/Hairs/Hair001");
        }
        if(_hair001 != null){
            _hair001_renderer = _hair001.GetComponent<Renderer>();
            materials_hair001 = _hair001.GetComponent<Renderer>().materials;
            ma_hair001 = materials_hair001.Length;
            if(_hair001_renderer.materials[0].shader.name != "VRM10/MToon10")
               ma_hair001 = 0;
           
            for (int i = 0; i < ma_hair001; i++)
            {
                _hair001_renderer.materials[i].SetFloat("_ShadingToonyFactor",_slider4.value);
                _hair001_renderer.materials[i].SetFloat("_ShadingShiftFactor",_slider_h.value);
            }
        }
        if(_hair001_1 == null){
            _hair001_1 = GameObject.Find("VRM-0/Hairs/Hair001");
            if(_hair001_1 == null){
                _hair001_1 = GameObject.Find("VRM-0/Hair001");
            }
            if(_hair001_1 == null){
                _hair001_1 = GameObject.Find("VRM-0/Hair");
            }
        }
        if(_hair001_1 != null){
            _hair001_renderer_1 = _hair001_1.GetComponent<Renderer>();
            materials_hair001_1 = _hair001_1.GetComponent<Renderer>().materials;
            ma_hair001_1 = materials_hair001_1.Length;
            // Returning here leaves "VRM-0" untouched. Any "VRM" hair has already been updated
            // above.
            if(_hair001_renderer_1.materials[0].shader.name != "VRM10/MToon10")
               return;
           
            for (int i = 0; i < ma_hair001_1; i++)
            {
                _hair001_renderer_1.materials[i].SetFloat("_ShadingToonyFactor",_slider4.value);
                _hair001_renderer_1.materials[i].SetFloat("_ShadingShiftFactor",_slider_h.value);
            }
        }
    }
}
