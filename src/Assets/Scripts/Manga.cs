/*
 * Converts avatar models found by name (VRM, VRM-0, VRM-2) to manga-style shading by replacing
 * their renderer materials with copies of materials loaded from Resources, and switches a
 * colour-correction effect on two cameras. Start must run first, because it finds the UI toggles
 * and sliders that Mang, change_materials and Ccc later read without null checks. Mang rebuilds
 * Face, Body and hair slot by slot and picks a face layout from the face's first material name.
 * change_materials gives every slot of every renderer one template copy, and Mang_toon_sel_1 only
 * rewrites _MatrixWidth. Every write sets _MatrixWidth to twice the Slider_toon value, and the
 * model roots are cached in fields between calls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime;
using UnityEngine.Rendering;


/// <summary>
/// Public methods take no arguments and read all their input from the UI controls found in Start.
/// Update is empty, so the component does nothing per frame on its own.
/// </summary>
public class Manga : MonoBehaviour
{
    /// <summary>
    /// Face, body and hair objects of the model that Mang processed last. When both VRM and VRM-0
    /// exist in one call, the VRM-0 pass overwrites what the VRM pass stored here.
    /// </summary>
    private GameObject _face;
    private GameObject _body;
    private GameObject _hair001;
    /// <summary>
    /// Renderers of those parts, through which Mang writes the replaced material arrays back. The
    /// hair renderer stays null when neither hair path is found.
    /// </summary>
    private Renderer _face_renderer;
    private Renderer _body_renderer;
    private Renderer _hair001_renderer;
    /// <summary>
    /// Working copies of each renderer's material array. Mang re-reads them from the renderer
    /// before every slot change and assigns them back afterwards, because Renderer.materials hands
    /// out a fresh array rather than the renderer's own.
    /// </summary>
    private Material[] materials_face;
    private Material[] materials_body;
    private Material[] materials_hair001;
    private Material material_hair001;

    /// <summary>
    /// Material counts, taken once per model before any replacement. They bound the body and hair
    /// loops and gate the face layouts: for example, ma_face must exceed 8 before any layout that
    /// touches index 8 may run.
    /// </summary>
    private int ma_face;
    private int ma_body;
    private int ma_hair001;

    /// <summary>
    /// Slider_toon and its Slider component. Its value times two becomes _MatrixWidth on every
    /// material this class writes; for example, a value of 0.75 gives 1.5.
    /// </summary>
    private GameObject slider_toon_sel; Slider _slider_toon_sel;
    /// <summary>
    /// Toggle_sen and its Toggle component. Its state chooses between the manga and manga_sen
    /// material families in Mang and change_materials.
    /// </summary>
    private GameObject _Toggle_sen; Toggle _toggle_sen; bool sen;

    //susupend
    private GameObject plane;
    private GameObject plane_ko;
    private Renderer _plane_renderer;
    private Renderer _plane_renderer_ko;
    private Material[] materials_plane;
    private Material[] materials_plane_ko;


    /// <summary>
    /// Cached roots of the models named VRM, VRM-0 and VRM-2. Unity's == null also reads true for
    /// destroyed objects, so a removed model is searched for again on the next call. Mang handles
    /// only the first two; VRM-2 is handled only by Mang_toon_sel_1 and change_materials.
    /// </summary>
    private GameObject _VRM;
    private GameObject _VRM0;
    private GameObject _VRM2;


    //Human Quality
    private GameObject Slider_cc; Slider slider_cc;
    /// <summary>
    /// Toggle_cc decides in Ccc whether the colour-correction effect is on, and Slider_cc supplies
    /// its saturation.
    /// </summary>
    private GameObject _Toggle_cc; Toggle _toggle_cc;
    /// <summary>
    /// Second camera, found by the exact name Main Camera (1). Ccc gives it the same effect
    /// settings as Camera.main.
    /// </summary>
    private GameObject sub_cam; Camera _sub_cam;
    /// <summary>
    /// After Start this field holds the sub-camera's component, because the second lookup replaces
    /// the first. Ccc does not read the field and fetches both components again.
    /// </summary>
    private UnityStandardAssets.ImageEffects.ColorCorrectionCurves _ColorCorrectionCurves;
    /// <summary>
    /// Toggle_rgb, which Mang switches on before it does any material work.
    /// </summary>
    private GameObject _Toggle_rgb; Toggle _toggle_rgb;



    // Start is called before the first frame update
    void Start()
    {
        // Each UI control is found by its scene name and its component is cached. GameObject.Find
        // returns only active objects, and a missing name makes the GetComponent call on the
        // following line throw. So these objects must exist and be active when Start runs.
        _Toggle_sen = GameObject.Find("Toggle_sen");
        _toggle_sen = _Toggle_sen.GetComponent<Toggle>();

        // _slider_toon_sel is read by every method that writes _MatrixWidth. Mang_toon_sel_1 can
        // find it on its own if called before Start.
        slider_toon_sel = GameObject.Find("Slider_toon");
        _slider_toon_sel = slider_toon_sel.GetComponent<Slider>();

        

        // Slider_cc and Toggle_cc are used only by Ccc.
        Slider_cc = GameObject.Find("Slider_cc");
        slider_cc = Slider_cc.GetComponent<Slider>();
        _Toggle_cc = GameObject.Find("Toggle_cc");
        _toggle_cc = _Toggle_cc.GetComponent<Toggle>();
        // Camera.main is the first enabled camera tagged MainCamera. The component read here is
        // replaced two lines later by the sub-camera's component.
        _ColorCorrectionCurves = Camera.main.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>();
        // The name must match exactly, including the space and the bracketed number.
        sub_cam = GameObject.Find("Main Camera (1)");
        _ColorCorrectionCurves = sub_cam.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>();
        // Mang sets this toggle; nothing else here reads it.
        _Toggle_rgb = GameObject.Find("Toggle_rgb");
        _toggle_rgb = _Toggle_rgb.GetComponent<Toggle>();

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Applies Toggle_cc and Slider_cc to the ColorCorrectionCurves effect on both Camera.main and
    /// the sub camera. Each component is looked up again on every access, so both cameras must
    /// carry one or the access throws.
    /// </summary>
    public void Ccc()
    {
        // When on, both effects are enabled and Slider_cc's value is copied into their saturation.
        // For example, a slider value of 1.2 gives a saturation of 1.2 on both cameras.
        if (_toggle_cc.isOn)
        {
            // Enabling comes before the saturation write, but the order does not matter because
            // both happen in the same call.
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = true;
            sub_cam.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = true;

            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().saturation = slider_cc.value;
            sub_cam.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().saturation = slider_cc.value;
        }
        // When off, only the enabled flags change. The last saturation stays on the components and
        // is overwritten the next time the toggle is on; the two tests are exclusive, so exactly
        // one branch runs.
        if (_toggle_cc.isOn == false)
        {
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = false;
            sub_cam.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = false;
        }

    }

    // Mang　作成  Mang01  
    public void Mang()
    {
        // Setting isOn from code raises the toggle's onValueChanged event when the value actually
        // changes, so any listener on Toggle_rgb runs before the material work below. Mang then
        // converts the VRM model and after that the VRM-0 model, each only if it is found; both
        // passes can run in one call.
        _toggle_rgb.isOn = true;
        ////////////////////////////vrm1.0Transform//////////////////////////////
        if (_VRM == null)
        {
            // The root is searched for only while no cached root exists.
            _VRM = GameObject.Find("VRM");
        }

        // VRM pass. Its parts are looked up by fixed child paths under the root.
        if (_VRM != null)
        {
            // Path lookups find only active objects. Face and Body are required, while hair is
            // optional.
            _face = GameObject.Find("VRM/Face");
            _body = GameObject.Find("VRM/Body");
            _hair001 = GameObject.Find("VRM/Hair");

            // Hair falls back to a second child name. If neither name exists, hair is skipped
            // below.
            if (_hair001 == null)
            {
                _hair001 =GameObject.Find("VRM/Hair001");
            }


            // Both face and body must exist; otherwise the whole VRM pass is skipped and nothing
            // on this model changes.
            if (_body != null && _face != null)
            {

                _face_renderer = _face.GetComponent<Renderer>();
                _body_renderer = _body.GetComponent<Renderer>();
                // A missing hair object gives a null renderer here and an empty material array a
                // few lines down. The hair loop then runs zero times, so the null renderer is
                // never used.
                _hair001_renderer = _hair001 != null ? _hair001.GetComponent<Renderer>() : null;


                // Renderer.materials returns a new array holding the renderer's own material
                // instances. Changes to these arrays only take effect when an array is assigned
                // back to the renderer.
                materials_face = _face.GetComponent<Renderer>().materials;
                materials_body = _body.GetComponent<Renderer>().materials;
                materials_hair001 = _hair001 != null ? _hair001.GetComponent<Renderer>().materials : new Material[0];


                // The counts are fixed before any swap. Replacing a slot keeps the array length,
                // so the counts stay valid through the loops.
                ma_face = materials_face.Length;
                ma_body = materials_body.Length;
                ma_hair001 = materials_hair001.Length;



                // Templates for this model come from the Resources folder under Materials, and
                // Resources.Load gives null when an asset is missing. Each template is copied with
                // new Material, so the SetTexture and SetFloat calls below change the copies and
                // not the loaded assets.
                Material static_plane_ravndom = Resources.Load("Materials/manga") as Material;
                Material static_plane_one_sq = Resources.Load("Materials/manga_1") as Material;
                Material static_body = Resources.Load("Materials/manga") as Material;
                Material static_hair001 = Resources.Load("Materials/manga") as Material;
                // mang_plane_ravndom, mang_body and mang_hair001 are separate copies of the same
                // manga template. A texture or width set on one therefore does not reach the
                // others.
                Material mang_plane_ravndom = new Material(static_plane_ravndom);
                Material mang_plane_one_sq = new Material(static_plane_one_sq);
                Material mang_body = new Material(static_body);
                Material mang_hair001 = new Material(static_hair001);



                //線ありの
                Material static_sen_plane_ravndom = Resources.Load("Materials/manga_sen") as Material;
                // The manga_sen family, used when Toggle_sen is on, is loaded and copied the same
                // way as the plain one.
                Material static_sen_body = Resources.Load("Materials/manga_sen") as Material;
                Material static_sen_hair001 = Resources.Load("Materials/manga_sen") as Material;
                Material mang_sen_plane_ravndom = new Material(static_sen_plane_ravndom);
                Material mang_sen_body = new Material(static_sen_body);
                Material mang_sen_hair001 = new Material(static_sen_hair001);

                // A single copy of manga_cut fills the mang_plane_line slots in both Toggle_sen
                // modes.
                Material mang_plane_line = new Material(Resources.Load("Materials/manga_cut") as Material);



                // Toggle_sen off: the face slots take the plain manga copies, and body and hair
                // take mang_body and mang_hair001.
                if (_toggle_sen.isOn == false)
                {


                    // The face's first material name picks the slot layout. materials_face[0] is
                    // read before any count check, so the face needs at least one material.
                    string name_ = materials_face[0].name;


                    // The three prefixes exclude one another, so at most one face layout runs. A
                    // name with none of them leaves the face as it is, while body and hair are
                    // still replaced.
                    bool _skin1 = name_.StartsWith("F0");
                    bool _skin2 = name_.StartsWith("M0");
                    bool _skin3 = name_.StartsWith("N0");

                    // Index 8 is the highest slot this layout uses, so at least nine materials are
                    // needed; a face with only eight skips it.
                    if (ma_face > 8)
                    {
                        // F0 layout: slots 7 and 8 get mang_plane_ravndom, slots 1 and 5 get
                        // mang_plane_line, and slots 2 to 4 get mang_plane_one_sq. Slots 0, 6 and
                        // any past 8 keep their materials.
                        if (_skin1)
                        {
                            //1の眉毛、7　睫毛8
                            Texture tex1_7 = materials_face[7].GetTexture("_MainTex");
                            // The old texture was read on the line above, before the slot changes.
                            // This re-read picks up every swap already written back, so assigning
                            // the array again keeps earlier work.
                            materials_face = _face_renderer.materials;
                            // Each slot in a layout is replaced exactly once, so every texture
                            // read still sees the material that was in that slot when Mang
                            // started.
                            materials_face[7] = mang_plane_ravndom;
                            // The model's texture goes onto the manga copy, so the copy draws with
                            // the model's own image.
                            materials_face[7].SetTexture("_MainTex", tex1_7);
                            // Width is twice Slider_toon; for example, a value of 0.5 gives 1.0.
                            materials_face[7].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            // This assignment is what makes the swap visible. Editing the returned
                            // array alone would change nothing on the renderer.
                            _face_renderer.materials = materials_face;                    

                            //1の眉毛、7　睫毛8
                            Texture tex1_8 = materials_face[8].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slot 8 gets the same mang_plane_ravndom object as slot 7.
                            materials_face[8] = mang_plane_ravndom;
                            materials_face[8].SetTexture("_MainTex", tex1_8);
                            materials_face[8].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //2白目１　3瞳2 4光彩3   5髪１　contact2
                            Texture tex1_1 = materials_face[1].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slot 1 takes the manga_cut copy. Its texture was captured from slot
                            // 1 just before the swap.
                            materials_face[1] = mang_plane_line;
                            materials_face[1].SetTexture("_MainTex", tex1_1);
                            materials_face[1].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            // 2白目1　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_2 = materials_face[2].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slots 2, 3 and 4 all receive the one mang_plane_one_sq object.
                            materials_face[2] = mang_plane_one_sq;
                            materials_face[2].SetTexture("_MainTex", tex1_2);
                            materials_face[2].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            // 2白目1　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_3 = materials_face[3].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[3] = mang_plane_one_sq;
                            materials_face[3].SetTexture("_MainTex", tex1_3);
                            materials_face[3].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            // 2白目1　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_4 = materials_face[4].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[4] = mang_plane_one_sq;
                            materials_face[4].SetTexture("_MainTex", tex1_4);
                            materials_face[4].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;



                            //2白目１　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_5 = materials_face[5].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slot 5 is this layout's second mang_plane_line slot.
                            materials_face[5] = mang_plane_line;
                            materials_face[5].SetTexture("_MainTex", tex1_5);
                            materials_face[5].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                        }
                    }

                    // This layout needs the same nine-material minimum as F0, because slot 8 is
                    // written.
                    if (ma_face > 8)
                    {
                        // M0 layout: slots 5 and 8 get mang_plane_ravndom, slots 4 and 2 get
                        // mang_plane_line, and slots 7, 6 and 0 get mang_plane_one_sq. Slots 1 and
                        // 3 keep their materials.
                        if (_skin2)
                        {
                            //3の眉毛、5　睫毛8
                            Texture tex3_5 = materials_face[5].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[5] = mang_plane_ravndom;
                            materials_face[5].SetTexture("_MainTex", tex3_5);
                            materials_face[5].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                            //3眉毛0、5　睫毛8
                            Texture tex3_8 = materials_face[8].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[8] = mang_plane_ravndom;
                            materials_face[8].SetTexture("_MainTex", tex3_8);
                            materials_face[8].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //2白目2　髪１　contact4
                            Texture tex3_2 = materials_face[4].GetTexture("_MainTex");
                            // The local names (tex3_2 and so on) do not match the slot numbers.
                            // The index in brackets is what counts; here it is slot 4.
                            materials_face = _face_renderer.materials;
                            materials_face[4] = mang_plane_line;
                            materials_face[4].SetTexture("_MainTex", tex3_2);
                            materials_face[4].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目、瞳4、光彩３　髪１  contact4
                            Texture tex3_4 = materials_face[7].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slot 7 is a mang_plane_one_sq slot in this layout, unlike F0, where
                            // it takes mang_plane_ravndom.
                            materials_face[7] = mang_plane_one_sq;
                            materials_face[7].SetTexture("_MainTex", tex3_4);
                            materials_face[7].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex3_3 = materials_face[6].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[6] = mang_plane_one_sq;
                            materials_face[6].SetTexture("_MainTex", tex3_3);
                            materials_face[6].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex3_1 = materials_face[0].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slot 0 also held the name that chose this layout. It is replaced
                            // only after the choice was made, so the choice is not affected.
                            materials_face[0] = mang_plane_one_sq;
                            materials_face[0].SetTexture("_MainTex", tex3_1);
                            materials_face[0].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //2白目 髪１　contact4
                            Texture tex3_6 = materials_face[2].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slot 2 closes this layout as the second mang_plane_line slot.
                            materials_face[2] = mang_plane_line;
                            materials_face[2].SetTexture("_MainTex", tex3_6);
                            materials_face[2].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                        }
                    }
                    // N0 reaches only index 7, so eight materials are enough. For example, an
                    // eight-material face passes here but would fail the > 8 checks above.
                    if (ma_face > 7)
                    {
                        // N0 layout: slots 7, 3 and 0 get mang_plane_ravndom, slots 4 and 1 get
                        // mang_plane_line, and slots 6 and 5 get mang_plane_one_sq. Only slot 2
                        // keeps its material.
                        if (_skin3)
                        {
                            //7-睫毛 7　睫毛8
                            Texture tex4_7 = materials_face[7].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[7] = mang_plane_ravndom;
                            materials_face[7].SetTexture("_MainTex", tex4_7);
                            materials_face[7].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                            //3眉毛0、5　睫毛8
                            Texture tex4_3 = materials_face[3].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slot 3 shares the mang_plane_ravndom object with slots 7 and 0 in
                            // this layout.
                            materials_face[3] = mang_plane_ravndom;
                            materials_face[3].SetTexture("_MainTex", tex4_3);
                            materials_face[3].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目1　髪１　contact4
                            Texture tex4_4 = materials_face[4].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slot 4 is the first mang_plane_line slot here; slot 1 follows
                            // further down.
                            materials_face[4] = mang_plane_line;
                            materials_face[4].SetTexture("_MainTex", tex4_4);
                            materials_face[4].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目、瞳4、光彩３　髪１  contact4
                            Texture tex4_6 = materials_face[6].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slots 6 and 5 are the only mang_plane_one_sq slots in N0.
                            materials_face[6] = mang_plane_one_sq;
                            materials_face[6].SetTexture("_MainTex", tex4_6);
                            materials_face[6].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex4_5 = materials_face[5].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[5] = mang_plane_one_sq;
                            materials_face[5].SetTexture("_MainTex", tex4_5);
                            materials_face[5].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex4_1 = materials_face[1].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[1] = mang_plane_line;
                            materials_face[1].SetTexture("_MainTex", tex4_1);
                            materials_face[1].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目1　髪１　contact4
                            Texture tex4_2 = materials_face[0].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slot 0 is written last, after its texture has been read.
                            materials_face[0] = mang_plane_ravndom;
                            materials_face[0].SetTexture("_MainTex", tex4_2);
                            materials_face[0].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;



                            // After slot 0 is written back, its material's _Color is set to mid
                            // grey, 0.5 per channel with alpha 1. The call goes to the object just
                            // assigned, so no further write-back follows.
                            Color color = new Color(0.5f, 0.5f, 0.5f, 1f);
                            materials_face[0].SetColor("_Color", color);
                        }
                    }



                        // Every body slot gets mang_body, each with the texture read from it
                        // before its own swap. The index only grows, so slot i has not yet been
                        // replaced when it is read; with no body materials ma_body is 0 and the
                        // loop does nothing.
                        for (int i = 0; i < ma_body; i++)
                    {
                        Texture tex2 = materials_body[i].GetTexture("_MainTex");

                        // Refreshing from the renderer keeps the swaps of earlier iterations,
                        // which were each written back at the end of their pass.
                        materials_body = _body_renderer.materials;

                        materials_body[i] = mang_body;
                        materials_body[i].SetTexture("_MainTex", tex2);
                        materials_body[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                        _body_renderer.materials = materials_body;


                    }



                    // Hair gets the same treatment with mang_hair001. With no hair object,
                    // ma_hair001 is 0 and _hair001_renderer is never touched.
                    for (int i = 0; i < ma_hair001; i++)
                    {
                        Texture tex3 = materials_hair001[i].GetTexture("_MainTex");

                        materials_hair001 = _hair001_renderer.materials;

                        materials_hair001[i] = mang_hair001;
                        materials_hair001[i].SetTexture("_MainTex", tex3);
                        materials_hair001[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                        _hair001_renderer.materials = materials_hair001;


                    }

                }




                // Toggle_sen on: the same three layouts and slots apply, but
                // mang_sen_plane_ravndom takes the place of mang_plane_ravndom, and body and hair
                // take the manga_sen copies. mang_plane_line and mang_plane_one_sq serve both
                // modes.
                if (_toggle_sen.isOn)
                {

                    // Nothing between the two toggle checks sets the toggle, so exactly one branch
                    // runs. Slot 0 here is therefore still unreplaced when its name is read.
                    string name_ = materials_face[0].name;


                    bool _skin1 = name_.StartsWith("F0");
                    bool _skin2 = name_.StartsWith("M0");
                    bool _skin3 = name_.StartsWith("N0");

                    // This needs the same nine-material minimum as in the off branch.
                    if (ma_face > 8)
                    {
                        if (_skin1)
                        {
                            //1の眉毛、7　睫毛8
                            Texture tex1_7 = materials_face[7].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slot 7 takes the manga_sen copy instead of the plain manga one.
                            materials_face[7] = mang_sen_plane_ravndom;
                            materials_face[7].SetTexture("_MainTex", tex1_7);
                            materials_face[7].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;



                            //1の眉毛、7　睫毛8
                            Texture tex1_8 = materials_face[8].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slot 8 shares the manga_sen copy with slot 7.
                            materials_face[8] = mang_sen_plane_ravndom;
                            materials_face[8].SetTexture("_MainTex", tex1_8);
                            materials_face[8].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;



                            //2白目１　3瞳2 4光彩3   5髪１　contact2
                            Texture tex1_1 = materials_face[1].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // The mang_plane_line and mang_plane_one_sq slots from here on match
                            // the F0 layout of the off branch.
                            materials_face[1] = mang_plane_line;
                            materials_face[1].SetTexture("_MainTex", tex1_1);
                            materials_face[1].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            // 2白目1　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_2 = materials_face[2].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[2] = mang_plane_one_sq;
                            materials_face[2].SetTexture("_MainTex", tex1_2);
                            materials_face[2].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            // 2白目1　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_3 = materials_face[3].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[3] = mang_plane_one_sq;
                            materials_face[3].SetTexture("_MainTex", tex1_3);
                            materials_face[3].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            // 2白目1　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_4 = materials_face[4].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[4] = mang_plane_one_sq;
                            materials_face[4].SetTexture("_MainTex", tex1_4);
                            materials_face[4].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;



                            //2白目１　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_5 = materials_face[5].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[5] = mang_plane_line;
                            materials_face[5].SetTexture("_MainTex", tex1_5);
                            materials_face[5].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                        }
                    }

                    if (ma_face > 8)
                    {
                        // M0 with Toggle_sen on: slots 5 and 8 take mang_sen_plane_ravndom, and
                        // the other five replaced slots match the off layout.
                        if (_skin2)
                        {
                            //3の眉毛、5　睫毛8
                            Texture tex3_5 = materials_face[5].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slot 5 takes the manga_sen copy, with slot 5's own texture read just
                            // before.
                            materials_face[5] = mang_sen_plane_ravndom;
                            materials_face[5].SetTexture("_MainTex", tex3_5);
                            materials_face[5].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                            //3眉毛0、5　睫毛8
                            Texture tex3_8 = materials_face[8].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[8] = mang_sen_plane_ravndom;
                            materials_face[8].SetTexture("_MainTex", tex3_8);
                            materials_face[8].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //2白目2　髪１　contact4
                            Texture tex3_2 = materials_face[4].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slot 4 keeps the manga_cut copy, as in the off branch.
                            materials_face[4] = mang_plane_line;
                            materials_face[4].SetTexture("_MainTex", tex3_2);
                            materials_face[4].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目、瞳4、光彩３　髪１  contact4
                            Texture tex3_4 = materials_face[7].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[7] = mang_plane_one_sq;
                            materials_face[7].SetTexture("_MainTex", tex3_4);
                            materials_face[7].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex3_3 = materials_face[6].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[6] = mang_plane_one_sq;
                            materials_face[6].SetTexture("_MainTex", tex3_3);
                            materials_face[6].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex3_1 = materials_face[0].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[0] = mang_plane_one_sq;
                            materials_face[0].SetTexture("_MainTex", tex3_1);
                            materials_face[0].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //2白目 髪１　contact4
                            Texture tex3_6 = materials_face[2].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[2] = mang_plane_line;
                            materials_face[2].SetTexture("_MainTex", tex3_6);
                            materials_face[2].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                        }
                    }
                    if (ma_face > 7)
                    {
                        // N0 with Toggle_sen on: slots 7, 3 and 0 take mang_sen_plane_ravndom, and
                        // slots 4, 1, 6 and 5 match the off layout.
                        if (_skin3)
                        {
                            //7-睫毛 7　睫毛8
                            Texture tex4_7 = materials_face[7].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[7] = mang_sen_plane_ravndom;
                            materials_face[7].SetTexture("_MainTex", tex4_7);
                            materials_face[7].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                            //3眉毛0、5　睫毛8
                            Texture tex4_3 = materials_face[3].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[3] = mang_sen_plane_ravndom;
                            materials_face[3].SetTexture("_MainTex", tex4_3);
                            materials_face[3].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目1　髪１　contact4
                            Texture tex4_4 = materials_face[4].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[4] = mang_plane_line;
                            materials_face[4].SetTexture("_MainTex", tex4_4);
                            materials_face[4].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目、瞳4、光彩３　髪１  contact4
                            Texture tex4_6 = materials_face[6].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[6] = mang_plane_one_sq;
                            materials_face[6].SetTexture("_MainTex", tex4_6);
                            materials_face[6].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex4_5 = materials_face[5].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[5] = mang_plane_one_sq;
                            materials_face[5].SetTexture("_MainTex", tex4_5);
                            materials_face[5].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex4_1 = materials_face[1].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[1] = mang_plane_line;
                            materials_face[1].SetTexture("_MainTex", tex4_1);
                            materials_face[1].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目1　髪１　contact4
                            Texture tex4_2 = materials_face[0].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slot 0 takes the manga_sen copy here, and the grey colour below goes
                            // onto that copy.
                            materials_face[0] = mang_sen_plane_ravndom;
                            materials_face[0].SetTexture("_MainTex", tex4_2);
                            materials_face[0].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;



                            // Mid grey with alpha 1, the same value as in the off branch.
                            Color color = new Color(0.5f, 0.5f, 0.5f, 1f);
                            materials_face[0].SetColor("_Color", color);
                        }
                    }


                        // Body slots take mang_sen_body, keeping each slot's own texture.
                        for (int i = 0; i < ma_body; i++)
                    {
                        Texture tex2 = materials_body[i].GetTexture("_MainTex");

                        materials_body = _body_renderer.materials;

                        materials_body[i] = mang_sen_body;
                        materials_body[i].SetTexture("_MainTex", tex2);
                        materials_body[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                        _body_renderer.materials = materials_body;


                    }



                    // Hair slots take mang_sen_hair001. With no hair this loop also runs zero
                    // times.
                    for (int i = 0; i < ma_hair001; i++)
                    {
                        Texture tex2 = materials_hair001[i].GetTexture("_MainTex");

                        materials_hair001 = _hair001_renderer.materials;

                        materials_hair001[i] = mang_sen_hair001;
                        materials_hair001[i].SetTexture("_MainTex", tex2);
                        materials_hair001[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                        _hair001_renderer.materials = materials_hair001;


                    }
                }
            }
        }

        /////////////////////////////VRM0.0Transform/////////////////////////////

        if (_VRM0 == null)
        {
            // VRM-0 pass, run after the VRM pass in the same call. It reuses and overwrites the
            // part, renderer, array and count fields.
            _VRM0 = GameObject.Find("VRM-0");
        }
        if (_VRM0 != null)
        {
            // VRM-0 parts are found by path. Hair is first looked for under a Hairs group, then
            // directly under the root.
            _face = GameObject.Find("VRM-0/Face");
            _body = GameObject.Find("VRM-0/Body");
            _hair001 = GameObject.Find("VRM-0/Hairs/Hair001");

            if (_hair001 == null)
            {
                _hair001 = GameObject.Find("VRM-0/Hair001");
            }


            // As in the VRM pass, face and body are both required for any change.
            if (_body != null && _face != null)
            {

                _face_renderer = _face.GetComponent<Renderer>();
                _body_renderer = _body.GetComponent<Renderer>();
                // A null hair object leads to zero hair iterations, so a null renderer is harmless
                // here.
                _hair001_renderer = _hair001 != null ? _hair001.GetComponent<Renderer>() : null;


                // Fresh arrays come from this model's renderers. The arrays the VRM pass left in
                // these fields are replaced.
                materials_face = _face.GetComponent<Renderer>().materials;
                materials_body = _body.GetComponent<Renderer>().materials;
                materials_hair001 = _hair001 != null ? _hair001.GetComponent<Renderer>().materials : new Material[0];


                // Counts are taken before any swap, as in the VRM pass.
                ma_face = materials_face.Length;
                ma_body = materials_body.Length;
                ma_hair001 = materials_hair001.Length;



                // VRM-0 uses its own templates: manga_, manga_11, manga_sen1 and manga_cut1 take
                // the places of manga, manga_1, manga_sen and manga_cut in the VRM pass.
                Material static_plane_ravndom = Resources.Load("Materials/manga_") as Material;
                Material static_plane_one_sq = Resources.Load("Materials/manga_11") as Material;
                Material static_body = Resources.Load("Materials/manga_") as Material;
                Material static_hair001 = Resources.Load("Materials/manga_") as Material;
                // Copies are made so that per-slot texture and width changes stay off the loaded
                // assets.
                Material mang_plane_ravndom = new Material(static_plane_ravndom);
                Material mang_plane_one_sq = new Material(static_plane_one_sq);
                Material mang_body = new Material(static_body);
                Material mang_hair001 = new Material(static_hair001);



                //線ありの
                Material static_sen_plane_ravndom = Resources.Load("Materials/manga_sen1") as Material;
                Material static_sen_body = Resources.Load("Materials/manga_sen1") as Material;
                Material static_sen_hair001 = Resources.Load("Materials/manga_sen1") as Material;
                // The manga_sen1 family is used when Toggle_sen is on.
                Material mang_sen_plane_ravndom = new Material(static_sen_plane_ravndom);
                Material mang_sen_body = new Material(static_sen_body);
                Material mang_sen_hair001 = new Material(static_sen_hair001);

                // One manga_cut1 copy serves all mang_plane_line slots of this model.
                Material mang_plane_line = new Material(Resources.Load("Materials/manga_cut1") as Material);



                // Toggle_sen off for VRM-0: same layouts and slot indexes as the VRM pass, filled
                // from the VRM-0 templates.
                if (_toggle_sen.isOn == false)
                {


                    // Layout choice again rests on the first face material's name prefix, and
                    // needs at least one face material.
                    string name_ = materials_face[0].name;


                    bool _skin1 = name_.StartsWith("F0");
                    bool _skin2 = name_.StartsWith("M0");
                    bool _skin3 = name_.StartsWith("N0");

                    // F0 and M0 need nine or more face materials.
                    if (ma_face > 8)
                    {
                        // F0: slots 7 and 8 get mang_plane_ravndom, slots 1 and 5 get
                        // mang_plane_line, and slots 2 to 4 get mang_plane_one_sq.
                        if (_skin1)
                        {
                            //1の眉毛、7　睫毛8
                            Texture tex1_7 = materials_face[7].GetTexture("_MainTex");
                            // The texture is read before this refresh, the slot is swapped, and
                            // the array goes back to the renderer.
                            materials_face = _face_renderer.materials;
                            materials_face[7] = mang_plane_ravndom;
                            materials_face[7].SetTexture("_MainTex", tex1_7);
                            materials_face[7].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                            //1の眉毛、7　睫毛8
                            Texture tex1_8 = materials_face[8].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[8] = mang_plane_ravndom;
                            materials_face[8].SetTexture("_MainTex", tex1_8);
                            materials_face[8].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;



                            //2白目１　3瞳2 4光彩3   5髪１　contact2
                            Texture tex1_1 = materials_face[1].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[1] = mang_plane_line;
                            materials_face[1].SetTexture("_MainTex", tex1_1);
                            materials_face[1].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            // 2白目1　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_2 = materials_face[2].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[2] = mang_plane_one_sq;
                            materials_face[2].SetTexture("_MainTex", tex1_2);
                            materials_face[2].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            // 2白目1　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_3 = materials_face[3].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[3] = mang_plane_one_sq;
                            materials_face[3].SetTexture("_MainTex", tex1_3);
                            materials_face[3].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            // 2白目1　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_4 = materials_face[4].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[4] = mang_plane_one_sq;
                            materials_face[4].SetTexture("_MainTex", tex1_4);
                            materials_face[4].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;



                            //2白目１　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_5 = materials_face[5].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[5] = mang_plane_line;
                            materials_face[5].SetTexture("_MainTex", tex1_5);
                            materials_face[5].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                        }
                    }

                    // M0 has the same nine-material minimum.
                    if (ma_face > 8)
                    {
                        // M0: slots 5 and 8 get mang_plane_ravndom, slots 4 and 2 get
                        // mang_plane_line, and slots 7, 6 and 0 get mang_plane_one_sq.
                        if (_skin2)
                        {
                            //3の眉毛、5　睫毛8
                            Texture tex3_5 = materials_face[5].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[5] = mang_plane_ravndom;
                            materials_face[5].SetTexture("_MainTex", tex3_5);
                            materials_face[5].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                            //3眉毛0、5　睫毛8
                            Texture tex3_8 = materials_face[8].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[8] = mang_plane_ravndom;
                            materials_face[8].SetTexture("_MainTex", tex3_8);
                            materials_face[8].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //2白目2　髪１　contact4
                            Texture tex3_2 = materials_face[4].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[4] = mang_plane_line;
                            materials_face[4].SetTexture("_MainTex", tex3_2);
                            materials_face[4].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目、瞳4、光彩３　髪１  contact4
                            Texture tex3_4 = materials_face[7].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[7] = mang_plane_one_sq;
                            materials_face[7].SetTexture("_MainTex", tex3_4);
                            materials_face[7].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex3_3 = materials_face[6].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[6] = mang_plane_one_sq;
                            materials_face[6].SetTexture("_MainTex", tex3_3);
                            materials_face[6].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex3_1 = materials_face[0].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[0] = mang_plane_one_sq;
                            materials_face[0].SetTexture("_MainTex", tex3_1);
                            materials_face[0].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //2白目 髪１　contact4
                            Texture tex3_6 = materials_face[2].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[2] = mang_plane_line;
                            materials_face[2].SetTexture("_MainTex", tex3_6);
                            materials_face[2].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                        }
                    }
                    // N0 writes no index above 7, so eight face materials suffice.
                    if (ma_face > 7)
                    {
                        // N0: slots 7, 3 and 0 get mang_plane_ravndom, slots 4 and 1 get
                        // mang_plane_line, and slots 6 and 5 get mang_plane_one_sq.
                        if (_skin3)
                        {
                            //7-睫毛 7　睫毛8
                            Texture tex4_7 = materials_face[7].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[7] = mang_plane_ravndom;
                            materials_face[7].SetTexture("_MainTex", tex4_7);
                            materials_face[7].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                            //3眉毛0、5　睫毛8
                            Texture tex4_3 = materials_face[3].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[3] = mang_plane_ravndom;
                            materials_face[3].SetTexture("_MainTex", tex4_3);
                            materials_face[3].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目1　髪１　contact4
                            Texture tex4_4 = materials_face[4].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[4] = mang_plane_line;
                            materials_face[4].SetTexture("_MainTex", tex4_4);
                            materials_face[4].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目、瞳4、光彩３　髪１  contact4
                            Texture tex4_6 = materials_face[6].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[6] = mang_plane_one_sq;
                            materials_face[6].SetTexture("_MainTex", tex4_6);
                            materials_face[6].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex4_5 = materials_face[5].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[5] = mang_plane_one_sq;
                            materials_face[5].SetTexture("_MainTex", tex4_5);
                            materials_face[5].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex4_1 = materials_face[1].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[1] = mang_plane_line;
                            materials_face[1].SetTexture("_MainTex", tex4_1);
                            materials_face[1].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目1　髪１　contact4
                            Texture tex4_2 = materials_face[0].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[0] = mang_plane_ravndom;
                            materials_face[0].SetTexture("_MainTex", tex4_2);
                            materials_face[0].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;



                            // A Color built from three components gets alpha 1, so this matches
                            // the four-component grey used in the VRM pass.
                            Color color = new Color(0.5f, 0.5f, 0.5f);
                            materials_face[0].SetColor("_Color", color);
                        }
                    }



                    // Every VRM-0 body slot gets mang_body, a copy of manga_, with its own texture
                    // kept.
                    for (int i = 0; i < ma_body; i++)
                    {
                        Texture tex2 = materials_body[i].GetTexture("_MainTex");

                        materials_body = _body_renderer.materials;

                        materials_body[i] = mang_body;
                        materials_body[i].SetTexture("_MainTex", tex2);
                        materials_body[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                        _body_renderer.materials = materials_body;


                    }



                    // Hair slots get mang_hair001, and the loop is skipped when ma_hair001 is 0.
                    for (int i = 0; i < ma_hair001; i++)
                    {
                        Texture tex2 = materials_hair001[i].GetTexture("_MainTex");

                        materials_hair001 = _hair001_renderer.materials;

                        materials_hair001[i] = mang_hair001;
                        materials_hair001[i].SetTexture("_MainTex", tex2);
                        materials_hair001[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                        _hair001_renderer.materials = materials_hair001;


                    }

                }




                // Toggle_sen on for VRM-0: the plain-ravndom slots and all body and hair slots
                // take manga_sen1 copies.
                if (_toggle_sen.isOn)
                {

                    // Slot 0 is still unreplaced here, because the off branch did not run.
                    string name_ = materials_face[0].name;


                    bool _skin1 = name_.StartsWith("F0");
                    bool _skin2 = name_.StartsWith("M0");
                    bool _skin3 = name_.StartsWith("N0");

                    // F0 with Toggle_sen on, requiring at least nine face materials.
                    if (ma_face > 8)
                    {
                        if (_skin1)
                        {
                            //1の眉毛、7　睫毛8
                            Texture tex1_7 = materials_face[7].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            // Slots 7 and 8 take mang_sen_plane_ravndom.
                            materials_face[7] = mang_sen_plane_ravndom;
                            materials_face[7].SetTexture("_MainTex", tex1_7);
                            materials_face[7].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                            //1の眉毛、7　睫毛8
                            Texture tex1_8 = materials_face[8].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[8] = mang_sen_plane_ravndom;
                            materials_face[8].SetTexture("_MainTex", tex1_8);
                            materials_face[8].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;



                            //2白目１　3瞳2 4光彩3   5髪１　contact2
                            Texture tex1_1 = materials_face[1].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[1] = mang_plane_line;
                            materials_face[1].SetTexture("_MainTex", tex1_1);
                            materials_face[1].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            // 2白目1　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_2 = materials_face[2].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[2] = mang_plane_one_sq;
                            materials_face[2].SetTexture("_MainTex", tex1_2);
                            materials_face[2].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            // 2白目1　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_3 = materials_face[3].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[3] = mang_plane_one_sq;
                            materials_face[3].SetTexture("_MainTex", tex1_3);
                            materials_face[3].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            // 2白目1　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_4 = materials_face[4].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[4] = mang_plane_one_sq;
                            materials_face[4].SetTexture("_MainTex", tex1_4);
                            materials_face[4].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;



                            //2白目１　3瞳2　4光彩3   5髪１　contact2
                            Texture tex1_5 = materials_face[5].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[5] = mang_plane_line;
                            materials_face[5].SetTexture("_MainTex", tex1_5);
                            materials_face[5].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                        }
                    }

                    if (ma_face > 8)
                    {
                        // M0 with Toggle_sen on: slots 5 and 8 take mang_sen_plane_ravndom.
                        if (_skin2)
                        {
                            //3の眉毛、5　睫毛8
                            Texture tex3_5 = materials_face[5].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[5] = mang_sen_plane_ravndom;
                            materials_face[5].SetTexture("_MainTex", tex3_5);
                            materials_face[5].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                            //3眉毛0、5　睫毛8
                            Texture tex3_8 = materials_face[8].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[8] = mang_sen_plane_ravndom;
                            materials_face[8].SetTexture("_MainTex", tex3_8);
                            materials_face[8].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //2白目2　髪１　contact4
                            Texture tex3_2 = materials_face[4].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[4] = mang_plane_line;
                            materials_face[4].SetTexture("_MainTex", tex3_2);
                            materials_face[4].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目、瞳4、光彩３　髪１  contact4
                            Texture tex3_4 = materials_face[7].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[7] = mang_plane_one_sq;
                            materials_face[7].SetTexture("_MainTex", tex3_4);
                            materials_face[7].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex3_3 = materials_face[6].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[6] = mang_plane_one_sq;
                            materials_face[6].SetTexture("_MainTex", tex3_3);
                            materials_face[6].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex3_1 = materials_face[0].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[0] = mang_plane_one_sq;
                            materials_face[0].SetTexture("_MainTex", tex3_1);
                            materials_face[0].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //2白目 髪１　contact4
                            Texture tex3_6 = materials_face[2].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[2] = mang_plane_line;
                            materials_face[2].SetTexture("_MainTex", tex3_6);
                            materials_face[2].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                        }
                    }
                    if (ma_face > 7)
                    {
                        // N0 with Toggle_sen on: slots 7, 3 and 0 take mang_sen_plane_ravndom.
                        if (_skin3)
                        {
                            //7-睫毛 7　睫毛8
                            Texture tex4_7 = materials_face[7].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[7] = mang_sen_plane_ravndom;
                            materials_face[7].SetTexture("_MainTex", tex4_7);
                            materials_face[7].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;

                            //3眉毛0、5　睫毛8
                            Texture tex4_3 = materials_face[3].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[3] = mang_sen_plane_ravndom;
                            materials_face[3].SetTexture("_MainTex", tex4_3);
                            materials_face[3].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目1　髪１　contact4
                            Texture tex4_4 = materials_face[4].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[4] = mang_plane_line;
                            materials_face[4].SetTexture("_MainTex", tex4_4);
                            materials_face[4].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目、瞳4、光彩３　髪１  contact4
                            Texture tex4_6 = materials_face[6].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[6] = mang_plane_one_sq;
                            materials_face[6].SetTexture("_MainTex", tex4_6);
                            materials_face[6].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex4_5 = materials_face[5].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[5] = mang_plane_one_sq;
                            materials_face[5].SetTexture("_MainTex", tex4_5);
                            materials_face[5].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3、白目、瞳４　光彩３　髪１　contact　４
                            Texture tex4_1 = materials_face[1].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[1] = mang_plane_line;
                            materials_face[1].SetTexture("_MainTex", tex4_1);
                            materials_face[1].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;


                            //3白目1　髪１　contact4
                            Texture tex4_2 = materials_face[0].GetTexture("_MainTex");
                            materials_face = _face_renderer.materials;
                            materials_face[0] = mang_sen_plane_ravndom;
                            materials_face[0].SetTexture("_MainTex", tex4_2);
                            materials_face[0].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);
                            _face_renderer.materials = materials_face;



                            // Mid grey is set on the manga_sen1 copy now in slot 0.
                            Color color = new Color(0.5f, 0.5f, 0.5f);
                            materials_face[0].SetColor("_Color", color);
                        }
                    }


                    // Body slots take mang_sen_body, keeping their own textures.
                    for (int i = 0; i < ma_body; i++)
                    {
                        Texture tex2 = materials_body[i].GetTexture("_MainTex");

                        materials_body = _body_renderer.materials;

                        materials_body[i] = mang_sen_body;
                        materials_body[i].SetTexture("_MainTex", tex2);
                        materials_body[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                        _body_renderer.materials = materials_body;


                    }



                    // Hair slots take mang_sen_hair001, if any hair was found.
                    for (int i = 0; i < ma_hair001; i++)
                    {
                        Texture tex2 = materials_hair001[i].GetTexture("_MainTex");

                        materials_hair001 = _hair001_renderer.materials;

                        materials_hair001[i] = mang_sen_hair001;
                        materials_hair001[i].SetTexture("_MainTex", tex2);
                        materials_hair001[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                        _hair001_renderer.materials = materials_hair001;


                    }
                }
            }
        }
    }


    /// <summary>
    /// Sets only _MatrixWidth, to twice Slider_toon, on every material of every renderer under VRM,
    /// VRM-0 and VRM-2. Materials and textures stay in place, so the width can change without
    /// rebuilding anything.
    /// </summary>
    public void Mang_toon_sel_1()
    {
        // Finds the slider itself when Start has not set it yet. No other method here guards a UI
        // reference this way.
        if (slider_toon_sel == null)
        {
            slider_toon_sel = GameObject.Find("Slider_toon");
            _slider_toon_sel = slider_toon_sel.GetComponent<Slider>();
        }
       

        // Same cached root lookup as in Mang.
        if (_VRM == null)
        {
            _VRM = GameObject.Find("VRM");
        }

        if (_VRM != null)
        {
            // 配下にあるすべてのTransformを取得
            foreach (Transform sub in _VRM.GetComponentsInChildren<Transform>(true))
            {
                // GetComponentsInChildren with true includes inactive children and the root
                // itself, so hidden parts are updated too. Objects without a Renderer are passed
                // over.
                if (sub.GetComponent<Renderer>() != null)
                {

                    Renderer _r = sub.GetComponent<Renderer>();
                    // The first read fixes the loop bound. No slots are added, so the length stays
                    // the same on each re-read.
                    Material[] _materials = sub.GetComponent<Renderer>().materials;

                    for (int i = 0; i < _materials.Length; i++)
                    {


                        // Each index re-reads the array, sets one float on that slot's material
                        // and assigns the array back.
                        _materials = _r.materials;

                        // For example, a slider value of 2 gives a _MatrixWidth of 4 on every
                        // slot.
                        _materials[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                        _r.materials = _materials;


                    }

                }
            }

        }



        // VRM-0 gets exactly the same width update.
        if (_VRM0 == null)
        {
                _VRM0 = GameObject.Find("VRM-0");
        }

        if (_VRM0 != null)
        {
            // 配下にあるすべてのTransformを取得
            foreach (Transform sub in _VRM0.GetComponentsInChildren<Transform>(true))
            {
                // Inactive children are included here too.
                if (sub.GetComponent<Renderer>() != null)
                {

                    Renderer _r = sub.GetComponent<Renderer>();
                    Material[] _materials = sub.GetComponent<Renderer>().materials;

                    for (int i = 0; i < _materials.Length; i++)
                    {


                        _materials = _r.materials;

                        _materials[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                        _r.materials = _materials;


                    }

                }
            }

        }


        // VRM-2 is found and cached here by the same pattern, although Mang never processes it.
        if (_VRM2 == null)
        {
            _VRM2 = GameObject.Find("VRM-2");
        }

        if (_VRM2 != null)
        {
            // 配下にあるすべてのTransformを取得
            foreach (Transform sub in _VRM2.GetComponentsInChildren<Transform>(true))
            {
                // Every renderer under VRM-2, active or not, receives the width.
                if (sub.GetComponent<Renderer>() != null)
                {

                    Renderer _r = sub.GetComponent<Renderer>();
                    Material[] _materials = sub.GetComponent<Renderer>().materials;

                    for (int i = 0; i < _materials.Length; i++)
                    {


                        _materials = _r.materials;

                        _materials[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                        _r.materials = _materials;


                    }

                }
            }

        }

    }

    /// <summary>
    /// Replaces every material slot of every renderer under VRM, VRM-0 and VRM-2 with a copy of
    /// manga or manga_sen, chosen by Toggle_sen. Each slot keeps its _MainTex and gets
    /// _MatrixWidth; unlike Mang, there is no per-slot layout and no name check. It relies on Start
    /// having set _toggle_sen and _slider_toon_sel.
    /// </summary>
    public void change_materials()
    {

        // Uses the same cached root as the other methods.
        if (_VRM == null)
            {
                _VRM = GameObject.Find("VRM");
            }

            if (_VRM != null)
            {
                // Toggle_sen picks the template once per model, and the else branch covers the on
                // state.
                if (_toggle_sen.isOn == false)
                {
                    // 配下にあるすべてのTransformを取得
                    foreach (Transform sub in _VRM.GetComponentsInChildren<Transform>(true))
                    {
                        // Inactive children are included, so hidden parts are converted as well.
                        if (sub.GetComponent<Renderer>() != null)
                        {

                            Renderer _r = sub.GetComponent<Renderer>();
                            Material[] _materials = sub.GetComponent<Renderer>().materials;
                            // One copy per renderer: every slot of this renderer receives this
                            // same object, while each other renderer gets its own copy.
                            Material mang_1 = new Material(Resources.Load("Materials/manga") as Material);

                            // The bound comes from the array read before any swap. Replacing a
                            // slot keeps the length.
                            for (int i = 0; i < _materials.Length; i++)
                            {
                                // The texture is read before the refresh and swap, so slot i still
                                // shows the model's material.
                                Texture tex = _materials[i].GetTexture("_MainTex");

                                // The re-read keeps the swaps already written back for lower
                                // indexes.
                                _materials = _r.materials;

                                _materials[i] = mang_1;
                                _materials[i].SetTexture("_MainTex", tex);
                                // The width is twice Slider_toon, the same as in Mang.
                                _materials[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                                // The write-back makes the swap take effect on the renderer.
                                _r.materials = _materials;


                            }

                        }
                    }
                }
                else if (_toggle_sen.isOn == true)
                {
                    // 配下にあるすべてのTransformを取得
                    foreach (Transform sub in _VRM.GetComponentsInChildren<Transform>(true))
                    {
                        if (sub.GetComponent<Renderer>() != null)
                        {

                            Renderer _r = sub.GetComponent<Renderer>();
                            Material[] _materials = sub.GetComponent<Renderer>().materials;
                            // With Toggle_sen on, every slot uses a manga_sen copy.
                            Material mang_1 = new Material(Resources.Load("Materials/manga_sen") as Material);

                            for (int i = 0; i < _materials.Length; i++)
                            {
                                Texture tex = _materials[i].GetTexture("_MainTex");

                                _materials = _r.materials;

                                _materials[i] = mang_1;
                                _materials[i].SetTexture("_MainTex", tex);
                                _materials[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                                _r.materials = _materials;


                            }

                        }
                    }
                }
            }



        // VRM-0 gets the same templates as VRM here, not the manga_ family that Mang uses for it.
        if (_VRM0 == null)
        {
            _VRM0 = GameObject.Find("VRM-0");
        }

        if (_VRM0 != null)
        {
            // The off state uses manga copies, one per renderer.
            if (_toggle_sen.isOn == false)
            {
                // 配下にあるすべてのTransformを取得
                foreach (Transform sub in _VRM0.GetComponentsInChildren<Transform>(true))
                {
                    if (sub.GetComponent<Renderer>() != null)
                    {

                        Renderer _r = sub.GetComponent<Renderer>();
                        Material[] _materials = sub.GetComponent<Renderer>().materials;
                        // A fresh copy is made for each renderer found under VRM-0.
                        Material mang_1 = new Material(Resources.Load("Materials/manga") as Material);

                        for (int i = 0; i < _materials.Length; i++)
                        {
                            Texture tex = _materials[i].GetTexture("_MainTex");

                            _materials = _r.materials;

                            _materials[i] = mang_1;
                            _materials[i].SetTexture("_MainTex", tex);
                            _materials[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                            _r.materials = _materials;


                        }

                    }
                }
            }
            else if (_toggle_sen.isOn == true)
            {
                // 配下にあるすべてのTransformを取得
                foreach (Transform sub in _VRM0.GetComponentsInChildren<Transform>(true))
                {
                    if (sub.GetComponent<Renderer>() != null)
                    {

                        Renderer _r = sub.GetComponent<Renderer>();
                        Material[] _materials = sub.GetComponent<Renderer>().materials;
                        // With Toggle_sen on, VRM-0 renderers get manga_sen copies.
                        Material mang_1 = new Material(Resources.Load("Materials/manga_sen") as Material);

                        for (int i = 0; i < _materials.Length; i++)
                        {
                            Texture tex = _materials[i].GetTexture("_MainTex");

                            _materials = _r.materials;

                            _materials[i] = mang_1;
                            _materials[i].SetTexture("_MainTex", tex);
                            _materials[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                            _r.materials = _materials;


                        }

                    }
                }
            }
        }


        // VRM-2 is converted only here; Mang never touches it.
        if (_VRM2 == null)
        {
            _VRM2 = GameObject.Find("VRM-2");
        }

        if (_VRM2 != null)
        {
            // VRM-2 follows the same toggle split and per-renderer copy rule.
            if (_toggle_sen.isOn == false)
            {
                // 配下にあるすべてのTransformを取得
                foreach (Transform sub in _VRM2.GetComponentsInChildren<Transform>(true))
                {
                    if (sub.GetComponent<Renderer>() != null)
                    {

                        Renderer _r = sub.GetComponent<Renderer>();
                        Material[] _materials = sub.GetComponent<Renderer>().materials;
                        // The manga copy is shared by all slots of this renderer.
                        Material mang_1 = new Material(Resources.Load("Materials/manga") as Material);

                        for (int i = 0; i < _materials.Length; i++)
                        {
                            Texture tex = _materials[i].GetTexture("_MainTex");

                            _materials = _r.materials;

                            _materials[i] = mang_1;
                            _materials[i].SetTexture("_MainTex", tex);
                            _materials[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                            _r.materials = _materials;


                        }

                    }
                }
            }
            else if (_toggle_sen.isOn == true)
            {
                // 配下にあるすべてのTransformを取得
                foreach (Transform sub in _VRM2.GetComponentsInChildren<Transform>(true))
                {
                    if (sub.GetComponent<Renderer>() != null)
                    {

                        Renderer _r = sub.GetComponent<Renderer>();
                        Material[] _materials = sub.GetComponent<Renderer>().materials;
                        // The manga_sen copy is shared by all slots of this renderer.
                        Material mang_1 = new Material(Resources.Load("Materials/manga_sen") as Material);

                        for (int i = 0; i < _materials.Length; i++)
                        {
                            Texture tex = _materials[i].GetTexture("_MainTex");

                            _materials = _r.materials;

                            _materials[i] = mang_1;
                            _materials[i].SetTexture("_MainTex", tex);
                            _materials[i].SetFloat("_MatrixWidth", _slider_toon_sel.value * 2);

                            _r.materials = _materials;


                        }

                    }
                }
            }
        }




    }
}
