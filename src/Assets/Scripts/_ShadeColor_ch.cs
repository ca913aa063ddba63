/*
 * Recolors the toon-shader properties of up to two loaded avatar models, one under "VRM" and one
 * under "VRM-0", from UI sliders and toggles. Start caches the UI controls once. SlideChange_Start
 * then looks up each model's Face, Body and hair objects and caches their renderers, instanced
 * material arrays and material counts, which every recoloring method reads. SlideChange1 and
 * SlideChange_Emiss refresh that cache themselves, while Hair_meido and Face_meido use whatever an
 * earlier refresh left. SlideChange converts the three color sliders between RGB and HSV when the
 * color-mode toggle flips, and SlideChange1 reads them in whichever mode that toggle selects.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Xml.Serialization;
using UniVRM10;
using UniGLTF;

public class _ShadeColor_ch : MonoBehaviour
{
    /// <summary>
    /// Parts of the model rooted at "VRM". The _0 fields below mirror these for "VRM-0", and every
    /// method handles each set with the same code written twice.
    /// </summary>
    GameObject _face;
    GameObject _body;

    GameObject _hair001;
    Renderer _face_renderer;
    Renderer _body_renderer;
    Renderer _hair001_renderer;
    /// <summary>
    /// Instanced material arrays and their lengths, cached by SlideChange_Start. The loops use
    /// these counts as bounds but read renderer.materials again at each index.
    /// </summary>
    Material[] materials_face;
    Material[] materials_body;
    Material[] materials_hair001;
    int ma_face;
    int ma_body;
    int ma_hair001;

    GameObject _face_0;
    GameObject _body_0;

    GameObject _hair001_0;
    Renderer _face_renderer_0;
    Renderer _body_renderer_0;
    Renderer _hair001_renderer_0;
    Material[] materials_face_0;
    Material[] materials_body_0;
    Material[] materials_hair001_0;
    int ma_face_0;
    int ma_body_0;
    int ma_hair001_0;

    /// <summary>
    /// _color is the shade color shared by SlideChange1 and Face_meido, and each rebuilds it before
    /// use. _color0 is the gray emission color.
    /// </summary>
    Color _color;
    Color _color0;



    /// <summary>
    /// Slider10 to Slider12 hold one color as either RGB or HSV, depending on _toggle_color.
    /// Slider13 drives emission brightness.
    /// </summary>
    GameObject slider10;
    GameObject slider11;
    GameObject slider12;
    GameObject slider13;

    Slider _slider10;
    Slider _slider11;
    Slider _slider12;
    Slider _slider13;


    /// <summary>
    /// When on, hair materials also receive the shade color in SlideChange1.
    /// </summary>
    GameObject _Toggle1;
    Toggle _toggle1;

    /// <summary>
    /// Target brightness (HSV value) for hair, brow and eyelash base colors in Hair_meido.
    /// </summary>
    GameObject slider_hair_h;
    Slider _slider_hair_h;


    /// <summary>
    /// Gray level for the eye and mouth shade color in Face_meido.
    /// </summary>
    GameObject slider_face;
    Slider _slider_face;

    /// <summary>
    /// Off means the color sliders hold RGB, and on means they hold HSV.
    /// </summary>
    GameObject _Toggle_color;
    Toggle _toggle_color;





    // Start is called before the first frame update
    void Start()
    {
        // Controls are found by exact scene name. If one is missing, GetComponent on the null
        // result throws and the lookups after it never run.
        _Toggle1 = GameObject.Find("Toggle (1)");
        _toggle1 = _Toggle1.GetComponent<Toggle>();


        // This bare-name hair lookup lasts only until SlideChange_Start, which replaces it with a
        // path lookup whenever Face or Body is still unset.
        _hair001 = GameObject.Find("Hair001");
        slider10 = GameObject.Find("Slider10");
        slider11 = GameObject.Find("Slider11");
        slider12 = GameObject.Find("Slider12");
        slider13 = GameObject.Find("Slider13");

        _slider10 = slider10.GetComponent<Slider>();
        _slider11 = slider11.GetComponent<Slider>();
        _slider12 = slider12.GetComponent<Slider>();
        _slider13 = slider13.GetComponent<Slider>();

        slider_face = GameObject.Find("Slider_face_meido");
        _slider_face = slider_face.GetComponent<Slider>();
        slider_hair_h = GameObject.Find("Slider_hair_h");
        _slider_hair_h = slider_hair_h.GetComponent<Slider>();

        _Toggle_color = GameObject.Find("Toggle_color");
        _toggle_color = _Toggle_color.GetComponent<Toggle>();
        

    }

    // Update is called once per frame
    void Update()
    {

        
    }



    public void SlideChange_Start()
    {


        // The search reruns while either part is missing, so a model loaded later is picked up.
        // Unity compares destroyed objects equal to null, so a destroyed part also triggers a new
        // search. Once both parts are found, the cached references are kept.
        if (_body == null || _face == null)
        {
            _face = GameObject.Find("VRM/Face");
            _body = GameObject.Find("VRM/Body");

            // Hair is tried at three paths in order, and the first hit wins. If all three miss,
            // the field stays null and hair is skipped everywhere.
            _hair001 = GameObject.Find("VRM/Hairs/Hair001");
            if (_hair001 == null)
            {
                _hair001 = GameObject.Find("VRM/Hair001");
            }
            if (_hair001 == null)
            {
                _hair001 = GameObject.Find("VRM/Hair");
            }
            



        }


        // Reading .materials gives this renderer its own material instances. Later SetColor calls
        // therefore affect only this model, and the names carry the " (Instance)" suffix that
        // SlideChange1 compares against.
        if (_body != null)
        {
            _body_renderer = _body.gameObject.GetComponent<Renderer>();

            materials_body = _body.gameObject.GetComponent<Renderer>().materials;
            ma_body = materials_body.Length;

        }


        if (_face != null)
        {
            _face_renderer = _face.gameObject.GetComponent<Renderer>();
            // The hair renderer and its materials are cached only inside this face branch.
            if (_hair001 != null) _hair001_renderer = _hair001.gameObject.GetComponent<Renderer>();

            materials_face = _face.gameObject.GetComponent<Renderer>().materials;
            if (_hair001 != null) materials_hair001 = _hair001.gameObject.GetComponent<Renderer>().materials;

            ma_face = materials_face.Length;
            if (_hair001 != null) ma_hair001 = materials_hair001.Length;




        }



        // The same lookup and caching run for the second model under "VRM-0". Either model may be
        // absent without affecting the other.
        if (_body_0 == null || _face_0 == null)
        {
            _face_0 = GameObject.Find("VRM-0/Face");
            _body_0 = GameObject.Find("VRM-0/Body");

            _hair001_0 = GameObject.Find("VRM-0/Hairs/Hair001");
            if (_hair001_0 == null)
            {
                _hair001_0 = GameObject.Find("VRM-0/Hair001");
            }
            if (_hair001_0 == null)
            {
                _hair001_0 = GameObject.Find("VRM-0/Hair");
            }


        }


        if (_body_0 != null)
        {
            _body_renderer_0 = _body_0.gameObject.GetComponent<Renderer>();

            materials_body_0 = _body_0.gameObject.GetComponent<Renderer>().materials;
            ma_body_0 = materials_body_0.Length;

        }


        if (_face_0 != null)
        {
            _face_renderer_0 = _face_0.gameObject.GetComponent<Renderer>();
            if (_hair001_0 != null) _hair001_renderer_0 = _hair001_0.gameObject.GetComponent<Renderer>();

            materials_face_0 = _face_0.gameObject.GetComponent<Renderer>().materials;
            if (_hair001_0 != null) materials_hair001_0 = _hair001_0.gameObject.GetComponent<Renderer>().materials;

            ma_face_0 = materials_face_0.Length;
            if (_hair001_0 != null) ma_hair001_0 = materials_hair001_0.Length;
        }
    }





    /// <summary>
    /// Re-expresses the current slider values in the other color space, so the sliders keep
    /// describing the same color after _toggle_color changes.
    /// </summary>
    public void SlideChange()
    {
        
        
        if (_toggle_color.isOn == false)
        {


            // Toggle off means the sliders still hold HSV, which is turned into RGB. For example,
            // H 0, S 1, V 1 gives red, so the sliders become 1, 0, 0.
            _color = Color.HSVToRGB(_slider10.value, _slider11.value, _slider12.value);

            // The round trip through a hex string rounds each channel to 8 bits before it is
            // written back. For example, 0.5 becomes 128/255, about 0.502.
            string _color_s = ColorUtility.ToHtmlStringRGB(_color);

            ColorUtility.TryParseHtmlString("#" + _color_s, out _color);

            _slider10.value = _color.r;
            _slider11.value = _color.g;
            _slider12.value = _color.b;
        }

        // Toggle on means the sliders hold RGB, which becomes HSV. For 1, 0, 0 this yields 0, 1,
        // 1. Only one branch runs, because the first branch does not change the toggle.
        if (_toggle_color.isOn == true)
        {

            Color.RGBToHSV(new Color(_slider10.value, _slider11.value, _slider12.value), out float H, out float S, out float V);

            _slider10.value = H;
            _slider11.value = S;
            _slider12.value = V;
        }





    }



    /// <summary>
    /// Refreshes the cached parts and builds the shade color from the sliders in the current mode.
    /// It then writes that color to _ShadeColor on both models' face and body materials, and on
    /// hair materials when _toggle1 is on.
    /// </summary>
    public void SlideChange1()
    {

        SlideChange_Start();


        if (_toggle_color.isOn == false)
        {

            // RGB mode uses the slider values directly as channels with full alpha. HSV mode
            // converts them first.
            _color = new Color(_slider10.value, _slider11.value, _slider12.value, 1);
        }

        else if (_toggle_color.isOn == true)
        {

            _color = Color.HSVToRGB(_slider10.value, _slider11.value, _slider12.value);
        }


        if (_face != null)
        {

            // Name checks are case-sensitive, and a material that matches more than one test is
            // set twice with the same color. The first test takes Face materials other than
            // eyelash and eyeline. The second adds back N00 names that the first dropped for
            // containing Eyeline. The third matches the lowercase spelling.
            for (int i = 0; i < ma_face; i++)
            {
                if (_face_renderer.materials[i].name.Contains("Face") == true && _face_renderer.materials[i].name.Contains("Eyelash") == false && _face_renderer.materials[i].name.Contains("Eyeline") == false)
                {

                    _face_renderer.materials[i].SetColor("_ShadeColor", _color);
                }
                if (_face_renderer.materials[i].name.Contains("Face") == true && _face_renderer.materials[i].name.Contains("Eyelash") == false && _face_renderer.materials[i].name.Contains("N00") == true)
                {

                    _face_renderer.materials[i].SetColor("_ShadeColor", _color);
                }
                if (_face_renderer.materials[i].name.Contains("face") == true)
                {

                    _face_renderer.materials[i].SetColor("_ShadeColor", _color);
                }
            }

        }


        if (_body != null)
        {
            for (int i = 0; i < ma_body; i++)
            {
                // Every body material except the exact instanced hair-back name gets the color
                // here. The next test adds that one material only when _toggle1 is on.
                if (_body_renderer.materials[i].name != "F00_000_HairBack_00_HAIR (Instance)")
                {

                    _body_renderer.materials[i].SetColor("_ShadeColor", _color);
                }


                if (_toggle1.isOn == true && _body_renderer.materials[i].name == "F00_000_HairBack_00_HAIR (Instance)")
                {

                    _body_renderer.materials[i].SetColor("_ShadeColor", _color);
                }



            }

        }


        // With _toggle1 off, the hair keeps its previous shade color.
        if (_hair001 != null && _toggle1.isOn == true)
        {
            for (int i = 0; i < ma_hair001; i++)
            {

                _hair001_renderer.materials[i].SetColor("_ShadeColor", _color);
            }
        }



        // Repeats the face, body and hair passes for VRM-0 with the same filters.
        if (_face_0 != null)
        {

            for (int i = 0; i < ma_face_0; i++)
            {
                if (_face_renderer_0.materials[i].name.Contains("Face") == true && _face_renderer_0.materials[i].name.Contains("Eyelash") == false && _face_renderer_0.materials[i].name.Contains("Eyeline") == false)
                {

                    _face_renderer_0.materials[i].SetColor("_ShadeColor", _color);
                }
                if (_face_renderer_0.materials[i].name.Contains("Face") == true && _face_renderer_0.materials[i].name.Contains("Eyelash") == false && _face_renderer_0.materials[i].name.Contains("N00") == true)
                {

                    _face_renderer_0.materials[i].SetColor("_ShadeColor", _color);
                }
                if (_face_renderer_0.materials[i].name.Contains("face") == true)
                {

                    _face_renderer_0.materials[i].SetColor("_ShadeColor", _color);
                }
            }

        }


        if (_body_0 != null)
        {
            for (int i = 0; i < ma_body_0; i++)
            {
                if (_body_renderer_0.materials[i].name != "F00_000_HairBack_00_HAIR (Instance)")
                {

                    _body_renderer_0.materials[i].SetColor("_ShadeColor", _color);
                }


                if (_toggle1.isOn == true && _body_renderer_0.materials[i].name == "F00_000_HairBack_00_HAIR (Instance)")
                {

                    _body_renderer_0.materials[i].SetColor("_ShadeColor", _color);
                }



            }

        }



        if (_hair001_0 != null && _toggle1.isOn == true)
        {
            for (int i = 0; i < ma_hair001_0; i++)
            {

                _hair001_renderer_0.materials[i].SetColor("_ShadeColor", _color);
            }
        }
        
    }


    /// <summary>
    /// Sets a gray emission color from Slider13 on every hair material of both models. For example,
    /// 0.3 gives (0.3, 0.3, 0.3). Face and body are left alone.
    /// </summary>
    public void SlideChange_Emiss()
    {

        SlideChange_Start();


       

        _color0 = new Color(_slider13.value, _slider13.value, _slider13.value, 1);


        if (_hair001 != null)
        {
            for (int i = 0; i < ma_hair001; i++)
            {

                _hair001_renderer.materials[i].SetColor("_EmissionColor", _color0);
            }
        }


        if (_hair001_0 != null)
        {
            for (int i = 0; i < ma_hair001_0; i++)
            {

                _hair001_renderer_0.materials[i].SetColor("_EmissionColor", _color0);
            }
        }


    }


    /// <summary>
    /// Sets the brightness of hair, hair-back, brow and eyelash materials from Slider_hair_h,
    /// keeping hue and saturation, and moves the previous base color into _ShadeColor. It does not
    /// refresh the cache, so it reaches only the parts cached by an earlier SlideChange_Start call.
    /// </summary>
    public void Hair_meido()
    {
      
        if (_hair001 != null)
        {
            for (int i = 0; i < ma_hair001; i++)
            {
                // Example: a base of (0.8, 0.4, 0.2) has H about 0.056, S 0.75 and V 0.8. With the
                // slider at 0.5 the new base is (0.5, 0.25, 0.125), and the shade becomes the old
                // (0.8, 0.4, 0.2). Because the shade is read from the base on each call, repeated
                // calls set it to whatever the base was just before.
                Color _color6 = _hair001_renderer.materials[i].GetColor("_Color");
                Color.RGBToHSV(_color6, out float H, out float S, out float V);
                _hair001_renderer.materials[i].color = Color.HSVToRGB(H, S, _slider_hair_h.value);

                _hair001_renderer.materials[i].SetColor("_ShadeColor", _color6);
            }
        }

        if (_body != null)
        {
            for (int i = 0; i < ma_body; i++)
            {
                // On the body, only hair-back materials follow the hair brightness.
                if (_body_renderer.materials[i].name.Contains("HairBack") == true)
                {
                    Color _color6 = _body_renderer.materials[i].GetColor("_Color");
                    Color.RGBToHSV(_color6, out float H, out float S, out float V);
                    _body_renderer.materials[i].color = Color.HSVToRGB(H, S, _slider_hair_h.value);

                    _body_renderer.materials[i].SetColor("_ShadeColor", _color6);
                }
                
            }
        }

        if (_face != null)
        {
            for (int i = 0; i < ma_face; i++)
            {
                // On the face, brows and eyelashes follow the hair. A name containing both Brow
                // and FaceEyelash is adjusted twice, the second time starting from the already
                // changed base.
                if (_face_renderer.materials[i].name.Contains("Brow") == true)
                {
                    Color _color6 = _face_renderer.materials[i].GetColor("_Color");
                    Color.RGBToHSV(_color6, out float H, out float S, out float V);
                    _face_renderer.materials[i].color = Color.HSVToRGB(H, S, _slider_hair_h.value);

                    _face_renderer.materials[i].SetColor("_ShadeColor", _color6);
                }
                if (_face_renderer.materials[i].name.Contains("FaceEyelash") == true)
                {
                    Color _color6 = _face_renderer.materials[i].GetColor("_Color");
                    Color.RGBToHSV(_color6, out float H, out float S, out float V);
                    _face_renderer.materials[i].color = Color.HSVToRGB(H, S, _slider_hair_h.value);

                    _face_renderer.materials[i].SetColor("_ShadeColor", _color6);
                }
            }
        }




        // The same brightness pass runs for the VRM-0 hair, hair-back, brow and eyelash materials.
        if (_hair001_0 != null)
        {
            for (int i = 0; i < ma_hair001_0; i++)
            {
                Color _color6 = _hair001_renderer_0.materials[i].GetColor("_Color");
                Color.RGBToHSV(_color6, out float H, out float S, out float V);
                _hair001_renderer_0.materials[i].color = Color.HSVToRGB(H, S, _slider_hair_h.value);

                _hair001_renderer_0.materials[i].SetColor("_ShadeColor", _color6);
            }
        }

        if (_body_0 != null)
        {
            for (int i = 0; i < ma_body_0; i++)
            {
                if (_body_renderer_0.materials[i].name.Contains("HairBack") == true)
                {
                    Color _color6 = _body_renderer_0.materials[i].GetColor("_Color");
                    Color.RGBToHSV(_color6, out float H, out float S, out float V);
                    _body_renderer_0.materials[i].color = Color.HSVToRGB(H, S, _slider_hair_h.value);

                    _body_renderer_0.materials[i].SetColor("_ShadeColor", _color6);
                }

            }
        }

        if (_face_0 != null)
        {
            for (int i = 0; i < ma_face_0; i++)
            {
                if (_face_renderer_0.materials[i].name.Contains("Brow") == true)
                {
                    Color _color6 = _face_renderer_0.materials[i].GetColor("_Color");
                    Color.RGBToHSV(_color6, out float H, out float S, out float V);
                    _face_renderer_0.materials[i].color = Color.HSVToRGB(H, S, _slider_hair_h.value);

                    _face_renderer_0.materials[i].SetColor("_ShadeColor", _color6);
                }
                if (_face_renderer_0.materials[i].name.Contains("FaceEyelash") == true)
                {
                    Color _color6 = _face_renderer_0.materials[i].GetColor("_Color");
                    Color.RGBToHSV(_color6, out float H, out float S, out float V);
                    _face_renderer_0.materials[i].color = Color.HSVToRGB(H, S, _slider_hair_h.value);

                    _face_renderer_0.materials[i].SetColor("_ShadeColor", _color6);
                }
            }
        }

    }




    /// <summary>
    /// Gives the iris, eye white, eye highlight and mouth materials a gray shade color from
    /// Slider_face_meido. For example, 0.7 yields (0.7, 0.7, 0.7). Like Hair_meido, it uses the
    /// cache without refreshing it, and it overwrites the shared _color.
    /// </summary>
    public void Face_meido()
    {
        if (_face != null)
        {
            _color = new Color(_slider_face.value, _slider_face.value, _slider_face.value, 1);
            for (int i = 0; i < ma_face; i++)
            {
                if (_face_renderer.materials[i].name.Contains("EyeIris") == true)
                {

                    _face_renderer.materials[i].SetColor("_ShadeColor", _color);
                }

                if (_face_renderer.materials[i].name.Contains("EyeWhite") == true)
                {

                    _face_renderer.materials[i].SetColor("_ShadeColor", _color);
                }
                if (_face_renderer.materials[i].name.Contains("EyeHighlight") == true)
                {

                    _face_renderer.materials[i].SetColor("_ShadeColor", _color);
                }
                if (_face_renderer.materials[i].name.Contains("FaceMouth") == true)
                {

                    _face_renderer.materials[i].SetColor("_ShadeColor", _color);
                    // The mouth also gets _ShadingShiftFactor set to -1, on every call.
                    _face_renderer.materials[i].SetFloat("_ShadingShiftFactor", -1);
                }

            }

        }

        // The same gray is rebuilt and applied to the VRM-0 face.
        if (_face_0 != null)
        {
            _color = new Color(_slider_face.value, _slider_face.value, _slider_face.value, 1);
            for (int i = 0; i < ma_face_0; i++)
            {
                if (_face_renderer_0.materials[i].name.Contains("EyeIris") == true)
                {

                    _face_renderer_0.materials[i].SetColor("_ShadeColor", _color);
                }

                if (_face_renderer_0.materials[i].name.Contains("EyeWhite") == true)
                {

                    _face_renderer_0.materials[i].SetColor("_ShadeColor", _color);
                }
                if (_face_renderer_0.materials[i].name.Contains("EyeHighlight") == true)
                {

                    _face_renderer_0.materials[i].SetColor("_ShadeColor", _color);
                }
                if (_face_renderer_0.materials[i].name.Contains("FaceMouth") == true)
                {

                    _face_renderer_0.materials[i].SetColor("_ShadeColor", _color);
                    _face_renderer_0.materials[i].SetFloat("_ShadingShiftFactor", -1);
                }

            }

        }

    }


}
