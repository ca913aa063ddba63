// The app's scene, built in code (Unity's scene file is not here): every object the scripts
// find by name, each script on its object, and each UI element's events wired to the handlers
// that read it. Objects whose host the code does not fix carry their script on an object named
// after the script, outside the Canvas.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using UniVRM10;

namespace Player
{
    /// <summary>A button held down (the scene's EventTrigger PointerDown / PointerUp).</summary>
    public class HoldButton : MonoBehaviour
    {
        /// <summary>
        /// Hold adds one start handler to onDown and its paired stop handler to onUp, each pair on
        /// a HoldButton of its own.
        /// </summary>
        public UnityEvent onDown = new UnityEvent(), onUp = new UnityEvent();
    }

    /// <summary>The scene's EventTrigger PointerDown on a control: runs before its value changes.</summary>
    public class PointerDown : MonoBehaviour
    {
        /// <summary>
        /// Build attaches _ShadeColor_ch.SlideChange_Start here on six shade sliders, apart from
        /// the handlers on their onValueChanged.
        /// </summary>
        public UnityEvent onDown = new UnityEvent();
    }

    /// <summary>
    /// Creates every object in one pass and keeps a registry from script type to one instance, so
    /// each S&lt;T&gt;() for a type, during Build or after it, returns the same object.
    /// </summary>
    public static class Scene
    {
        /// <summary>
        /// Parent of UI objects, set once Build makes the Canvas; until then it is null and Obj
        /// leaves objects at the root.
        /// </summary>
        static Transform canvas;
        /// <summary>
        /// One entry per script type: Put records the script on a host it chose, S&lt;T&gt; makes
        /// one on a new object only if none is recorded, and a later Put of the same type replaces
        /// the entry.
        /// </summary>
        static readonly Dictionary<Type, MonoBehaviour> scripts = new Dictionary<Type, MonoBehaviour>();

        /// <summary>
        /// The GameObject constructor adds the components; the parent is set without moving local
        /// values, and the position set after it is in world space, so a child's local position
        /// comes out divided by the parent's scale.
        /// </summary>
        static GameObject Obj(string name, Transform parent, Vector3 position, params Type[] components)
        {
            var go = new GameObject(name, components);
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.position = position;
            return go;
        }
        /// <summary>
        /// Every UI object gets a RectTransform ahead of the given components and hangs under the
        /// canvas at the origin.
        /// </summary>
        static GameObject UI(string name, params Type[] components) =>
            Obj(name, canvas, Vector3.zero, new[] { typeof(RectTransform) }.Concat(components).ToArray());

        /// <summary>The script's instance; made on an object named after it when not yet placed.</summary>
        public static T S<T>() where T : MonoBehaviour
        {
            // The exact type is the key: a script placed with Put is returned as it is; otherwise
            // a new object named after the type, e.g. Anim_Root, is made on first use and reused
            // after.
            if (!scripts.TryGetValue(typeof(T), out var s))
                scripts[typeof(T)] = s = new GameObject(typeof(T).Name).AddComponent<T>();
            return (T)s;
        }
        /// <summary>
        /// An S&lt;T&gt;() for the same type run before this call would already have made a
        /// separate object; the registry then points here instead.
        /// </summary>
        static T Put<T>(GameObject host) where T : MonoBehaviour
        {
            var s = host.AddComponent<T>();
            scripts[typeof(T)] = s;
            return s;
        }

        /// <summary>
        /// Max is set before min so that a minimum above Unity's default maximum of 1, such as
        /// Slider_fov's 10, never meets a smaller maximum; the value is set last so it is clamped
        /// into the final range.
        /// </summary>
        static Slider Slider(string name, float min, float max, float value, bool whole = false, params UnityAction[] handlers)
        {
            var s = UI(name).AddComponent<Slider>();
            s.wholeNumbers = whole;
            s.maxValue = max;
            s.minValue = min;
            s.value = value;
            // Listeners come after the value is set, so the starting value fires no handler; each
            // lambda drops the new value and calls its own captured handler, in the order given.
            foreach (var h in handlers) s.onValueChanged.AddListener(_ => h());
            return s;
        }
        static Toggle Toggle(string name, bool on, params UnityAction[] handlers)
        {
            var t = UI(name).AddComponent<Toggle>();
            // isOn is set before any listener is added, so the starting state runs no handler.
            t.isOn = on;
            foreach (var h in handlers) t.onValueChanged.AddListener(_ => h());
            return t;
        }
        static Dropdown Dropdown(string name, string[] options, params UnityAction[] handlers)
        {
            var d = UI(name).AddComponent<Dropdown>();
            // Options are appended in array order, so an option's index is its array position; an
            // empty array leaves the control with no options.
            d.AddOptions(options.ToList());
            foreach (var h in handlers) d.onValueChanged.AddListener(_ => h());
            return d;
        }
        static Text Text(string name, string text = "", Transform parent = null)
        {
            var t = Obj(name, parent ?? canvas, Vector3.zero, typeof(RectTransform)).AddComponent<Text>();
            t.text = text;
            return t;
        }
        static Button Button(string name, params UnityAction[] handlers)
        {
            // An object that already has this name, like Button_start made above with its Button,
            // is reused together with that Button, so the handlers join it and no second object is
            // made; handlers run in the order given.
            var go = GameObject.Find(name) ?? UI(name);
            var b = go.GetComponent<Button>() ?? go.AddComponent<Button>();
            foreach (var h in handlers) b.onClick.AddListener(h);
            return b;
        }
        static void Hold(string name, UnityAction down, UnityAction up)
        {
            // Each held control gets its own object, named Hold_ plus the start method's name,
            // e.g. Hold_Vrm_up.
            var h = UI(name).AddComponent<HoldButton>();
            h.onDown.AddListener(down);
            h.onUp.AddListener(up);
        }

        /// <summary>
        /// Base and shade colour are the same, so the MToon handle shows no light-to-shade step.
        /// </summary>
        static Material HandleMaterial(string name, Color color)
        {
            var m = new Material(Shader.Find("VRM10/MToon10")) { name = name };
            m.SetColor("_Color", color);
            m.SetColor("_ShadeColor", color);
            return m;
        }
        /// <summary>
        /// A handle is a tenth-scale renderer with a red material at 40% alpha; a drag type gets
        /// its RotationSpeed set to 10 through Set, so that type must declare such a field or Build
        /// fails.
        /// </summary>
        static GameObject Sphere(string name, Vector3 position, Transform parent = null, Type drag = null)
        {
            var go = Obj(name, parent, position, typeof(MeshRenderer));
            go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            go.GetComponent<MeshRenderer>().sharedMaterials = new[] { HandleMaterial(name, new Color(1, 0, 0, 0.4f)) };
            if (drag != null) Set(go.AddComponent(drag), "RotationSpeed", 10f);
            return go;
        }
        /// <summary>
        /// Both cameras stand at z 4, turned 180° about Y, so they look along -Z back at the
        /// origin; their three image effects are present but switched off.
        /// </summary>
        static GameObject Camera(string name)
        {
            var go = Obj(name, null, new Vector3(0, 0, 4), typeof(Camera), typeof(ColorCorrectionCurves), typeof(Bloom), typeof(EdgeDetection));
            go.transform.localEulerAngles = new Vector3(0, 180, 0);
            go.GetComponent<ColorCorrectionCurves>().enabled = false;
            go.GetComponent<Bloom>().enabled = false;
            go.GetComponent<EdgeDetection>().enabled = false;
            return go;
        }

        /// <summary>Builds the whole scene; UnityStandIn.Engine.Boot() then runs Awake and Start.</summary>
        public static void Build()
        {
            // Emptying the registry makes each Build hand out fresh instances; objects from an
            // earlier Build stay in the scene.
            scripts.Clear();
            // ---- world ----
            var mainCam = Camera("Main Camera");
            mainCam.tag = "MainCamera";
            Put<Camera_Work>(mainCam);
            Camera("Main Camera (1)");
            // Pitched 120° about X, the light's forward becomes about (0, -0.87, -0.5): downward
            // and toward -Z.
            var light = Obj("Directional Light", null, new Vector3(0, 3, 0), typeof(Light));
            light.transform.localEulerAngles = new Vector3(120, 0, 0);
            Put<Light_Work>(light);
            Put<Cb_ik_off_1>(Obj("GameObject", null, Vector3.zero));
            // Three floor planes at y -1.15, the height of the foot handles and the floor slider's
            // start value, each with its own Standard material named after it; all start inactive.
            var planes = new[] { "Plane", "Plane1", "Plane_s" }.Select(n =>
            {
                var p = Obj(n, null, new Vector3(0, -1.15f, 0), typeof(MeshRenderer));
                p.GetComponent<MeshRenderer>().sharedMaterials = new[] { new Material(Shader.Find("Standard")) { name = n } };
                p.SetActive(false);
                return p;
            }).ToArray();

            // IK handles of model 1 ("VRM") and model 2 ("VRM-0", suffix -1)
            foreach (var (suffix, dx, drag) in new[] { ("", 0f, typeof(Drag_obj)), ("-1", -1.405f, typeof(Drag_obj_1)) })
            {
                // Model 2's handles are the same set shifted by dx -1.405 along X, e.g.
                // Sphere_H_L-1 at x -2.055 against Sphere_H_L at -0.65.
                Sphere("Sphere_H_L" + suffix, new Vector3(dx - 0.65f, 0.3f, 0), null, drag);
                Sphere("Sphere_H_R" + suffix, new Vector3(dx + 0.65f, 0.3f, 0), null, drag);
                Sphere("Sphere_F_L" + suffix, new Vector3(dx - 0.1f, -1.15f, 0), null, drag);
                Sphere("Sphere_F_R" + suffix, new Vector3(dx + 0.1f, -1.15f, 0), null, drag);
                Sphere("Sphere_H1_L" + suffix, new Vector3(dx - 0.3f, 0.3f, 0), null, drag);
                Sphere("Sphere_H1_R" + suffix, new Vector3(dx + 0.3f, 0.3f, 0), null, drag);
                Sphere("Sphere_F1_L" + suffix, new Vector3(dx - 0.1f, -0.5f, 0), null, drag);
                Sphere("Sphere_F1_R" + suffix, new Vector3(dx + 0.1f, -0.5f, 0), null, drag);
                var target = Sphere("Sphere_target" + suffix, new Vector3(dx, 0.8f, 0.2f), null, drag);
                // Head and spine handles are children of the target handle and follow it; their
                // world position is set after parenting, so Sphere_Head sits 3 units above the
                // target in its 0.1-scaled local space, and its own 0.1 local scale gives it 0.01
                // in the world.
                Sphere("Sphere_Head" + suffix, new Vector3(dx, 1.1f, 0.2f), target.transform, typeof(Drag_obj_3));
                Sphere("Sphere_Spine" + suffix, new Vector3(dx, 0.5f, 0.2f), target.transform, typeof(Drag_obj_3));
                Sphere("Sphere_lookat" + suffix, new Vector3(dx, 1.0f, 0.2f), null, drag);
            }
            // Sphere_hand gets no drag script, and its red material is replaced by a pink one at
            // the same 40% alpha.
            Sphere("Sphere_hand", new Vector3(0, 0.3f, 0.3f)).GetComponent<MeshRenderer>().sharedMaterials =
                new[] { HandleMaterial("Sphere_hand", new Color(1, 0.58f, 0.58f, 0.4f)) };
            Sphere("Sphere", new Vector3(0, 1.5f, 1f));
            Put<ConstraintTest>(Obj("ConstraintTest", null, Vector3.zero, typeof(AimConstraint)));
            Obj("EventSystem", null, Vector3.zero, typeof(EventSystem));

            // ---- UI ----
            canvas = Obj("Canvas", null, Vector3.zero, typeof(RectTransform), typeof(Canvas)).transform;
            // Put runs once per panel for Drag_UI, so each panel has its own, and the registry
            // ends up holding Panel5's for any S<Drag_UI>().
            var panels = Enumerable.Range(1, 5).Select(i =>
            {
                var p = UI("Panel" + i, typeof(Image));
                Put<Drag_UI>(p);
                Text("Text_panel" + i, "Panel" + i, p.transform);
                return p;
            }).ToArray();
            var lisence = Obj("Panel_lisence", panels[4].transform, Vector3.zero, typeof(RectTransform));
            Text("Text_lisen1", "", lisence.transform);
            Text("Text_lisen2", "", lisence.transform);
            // GameObject.Find skips inactive objects, so the panels and everything under them
            // can't be found by name until activated.
            foreach (var p in panels) p.SetActive(false);

            foreach (var n in new[] { "Mode_Text", "Output_Text", "File_Text", "File_Text_1", "Pose_Text", "Pose_Text_1", "Text_fps",
                                      "Text_cam_p", "Text_h", "Text_w" }) Text(n);
            for (int i = 0; i <= 8; i++) Text($"Text ({i})");
            Put<fps>(GameObject.Find("Text_fps"));
            Put<Text_color>(GameObject.Find("Mode_Text"));

            // model loading (inport_vrm sits on Button_start, with the panels and planes it shows at Awake)
            var start = UI("Button_start", typeof(CanvasGroup), typeof(Button));
            var iv = Put<inport_vrm>(start);
            // Fields are filled by name through reflection; a name the script lacks makes GetField
            // return null and Set throw, stopping Build.
            Set(iv, "Panel1", panels[0]); Set(iv, "Panel2", panels[1]); Set(iv, "Panel3", panels[2]);
            Set(iv, "plane1", planes[0]); Set(iv, "plane2", planes[1]); Set(iv, "plane3", planes[2]);
            var start1 = UI("Button_start_1", typeof(CanvasGroup), typeof(Button));
            Set(Put<inport_vrm_1>(start1), "Panel5", panels[4]);
            // button_on and UIManager have no host given, so each lives on an object named after
            // it, with all five panels set.
            var bo = S<button_on>();
            for (int i = 0; i < 5; i++) Set(bo, "Panel" + (i + 1), panels[i]);
            var ui = S<UIManager>();
            for (int i = 0; i < 5; i++) Set(ui, "Panel" + (i + 1), panels[i]);
            Set(S<p_io_1>(), "Panel1", panels[0]);

            Button("Button_start", iv.onFileOpen);
            Button("Button_start_1", S<inport_vrm_1>().onFileOpen);
            Button("Button_vrm3_open", S<inport_vrm_2>().onFileOpen_2);
            Button("Button_tenkyu", S<inport_vrm_2>().onFileOpen_3);
            Button("Button_vrm3_in", S<Vrm3_tex_open>().V3_Tex_FileOpen);
            Button("Button_render_type", S<Vrm3_tex_open>().Render_type);
            // Toggle_vrm starts on and Toggle_vrm_1 off; neither starting state runs Vrm_set or
            // Vrm_set1.
            Toggle("Toggle_vrm", true, bo.Vrm_set);
            Toggle("Toggle_vrm_1", false, bo.Vrm_set1);
            Toggle("Toggle_vrm_2", true, S<inport_vrm_2>().Vrm_3_set);
            Button("Button_alp");
            Dropdown("Dropdown_body", new string[0]);
            Dropdown("Dropdown_body1", new string[0]);

            // menus
            for (int i = 1; i <= 10; i++) Button("Button_Menu" + i, A(ui, "Menu" + i));
            Button("Button_Pos_reset", ui.Pos_reset);

            // pose: handles, look-at, presets, reset, copy, files
            var cam = Put<Slider_cam>(UI("Slider_target").gameObject);
            // This Slider takes whole values 0 to 2; only wholeNumbers and maxValue are set, and
            // it gets no handler.
            var pivot = cam.gameObject.AddComponent<Slider>();
            pivot.wholeNumbers = true; pivot.maxValue = 2;
            Slider("Slider_s", 0, 0.5f, 0.1f, false, cam.cam_rot_zm);
            Slider("Slider_s_1", 0, 0.5f, 0.1f, false, cam.cam_rot_zm_1);
            Slider("Slider_Root_x", -180, 180, 0, false, S<Anim_Root>().animX);
            Slider("Slider_Root_z", -180, 180, 0, false, S<Anim_Root>().animZ);
            // Each of these two sliders runs its Anim_Root_1 handler first and then
            // Vrm_move.Sphere_rot.
            Slider("Slider_Root_x_1", -180, 180, 0, false, S<Anim_Root_1>().animX, S<Vrm_move>().Sphere_rot);
            Slider("Slider_Root_z_1", -180, 180, 0, false, S<Anim_Root_1>().animZ, S<Vrm_move>().Sphere_rot);
            Slider("Slider_head", 0, 1, 0); Slider("Slider_body", 0, 1, 0);
            Slider("Slider_head_1", 0, 1, 0); Slider("Slider_body_1", 0, 1, 0);
            Slider("Slider_hf", 0, 1, 1, true); Slider("Slider_hf_1", 0, 1, 1, true);
            Slider("Slider_lookat", 0, 2, 0, true, S<look_at_>().look_at_sw);
            // Eighteen options, hand 0 to hand 17; each model's dropdown and its Slider_yubi call
            // the same anim method, so changing either one reruns it.
            var hands = Enumerable.Range(0, 18).Select(i => "hand " + i).ToArray();
            Dropdown("Dropdown_h_ani", hands, S<Anim>().anim);
            Dropdown("Dropdown_h_ani_1", hands, S<anim_1>().anim);
            Slider("Slider_yubi", 0, 2, 0, true, S<Anim>().anim);
            Slider("Slider_yubi_1", 0, 2, 0, true, S<anim_1>().anim);
            Toggle("Toggle_m1", false); Toggle("Toggle_m2", false);
            Toggle("Toggle_ro_1", false); Toggle("Toggle_ro_2", false);
            // The handle and its Drag_obj are looked up by name at click time, not during Build.
            Button("Button_Hf_off", () => GameObject.Find("Sphere_H_L").GetComponent<Drag_obj>().Hf_off());
            Button("Button_Hf_off1", () => GameObject.Find("Sphere_H_L-1").GetComponent<Drag_obj_1>().Hf_off1());
            Button("Button_IK_Reset", S<Ik_Reset>().IK_Reset);
            Button("Button_XZ_Reset", S<Ik_Reset>().XZ_Reset);
            Button("Button_IK_Reset_1", S<Ik_Reset_1>().IK_Reset);
            Button("Button_XZ_Reset1", S<Ik_Reset_1>().XZ_Reset1);
            Button("Button_Poze", S<Poze_copy>().Poze);
            // each pose file button first finds the model loaded last (its script's public Start)
            Button("Button_p_save", S<p_test_1>().Start, S<p_test_1>().Save);
            Button("Button_p_load", S<p_test_1>().Start, S<p_test_1>().Load);
            Button("Button_p_save_old", S<p_test>().Start, S<p_test>().Save);
            Button("Button_p_load_old", S<p_test>().Start, S<p_test>().Load);
            Button("Button_p2_save", S<p_io_1>().Start, S<p_io_1>().Save);
            Button("Button_p2_load", S<p_io_1>().Start, S<p_io_1>().Load_1);
            Button("Button_p_load_1", S<p_io_1>().Start, S<p_io_1>().Load);
            Button("Button_p2_save_old", S<p_io>().Start, S<p_io>().Save_1);
            Button("Button_p2_load_old", S<p_io>().Start, S<p_io>().Load_1);

            // motion, expressions, spring bones
            Button("Button_Vrma_open", S<Vrma_load>().onFileOpen);
            Button("Button_Vrma_open1", S<Vrma_load>().onFileOpen1);
            Button("Button_Vrma_play", S<Vrma_load>().Vrma_play);
            Button("Button_Vrma_play1", S<Vrma_load>().Vrma_play1);
            Button("Button_Vrma_play3", S<Vrma_load>().Vrma_play3);
            Button("Button_Vrma_stop", S<Vrma_load>().Vrma_stop);
            Button("Button_Vrma_stop1", S<Vrma_load>().Vrma_stop1);
            var bs = S<BlendShape_0>();
            Set(bs, "toggle_mabataki", Toggle("Toggle_mabataki", false));
            // Option order sets the index, e.g. blink is 14 and reset is 15; as with Slider0
            // below, the handler is passed no value.
            Dropdown("Dropdown", new[] { "aa", "ih", "ou", "ee", "oh", "blinkLeft", "blinkRight", "happy", "angry", "sad",
                                         "relaxed", "surprised", "-", "neutral", "blink", "reset" }, bs.B_S_proxy);
            Slider("Slider0", 0, 1, 0, false, bs.B_S_proxy);
            Slider("Slider_bone", 0, 1, 0, false, bs.Gravity);
            Slider("Slider_oppai", 0, 0.1f, 0.055f, false, bs.Bone_bust_slider);
            // Each name m wires Button_m to BlendShape_0's method of the same name, e.g.
            // Button_Shape_ALL to Shape_ALL.
            foreach (var m in new[] { "Gravity_reset", "Shape_ALL", "Hand_offset", "Bone_bust", "Bust_move_L_1", "Bust_move_L_2", "Bust_move_R_1", "Bust_move_R_2" })
                Button("Button_" + m, A(bs, m));

            // move, turn, scale, floor
            var vm = S<Vrm_move>();
            Slider("Slider_v1_sp", 0, 2, 0.5f);
            Toggle("Toggle_vrm_rot", false);
            // Each direction d wires Hold_Vrm_d to run Vrm_d on press and Vrm_d_off on release,
            // e.g. Vrm_up and Vrm_up_off.
            foreach (var d in new[] { "up", "down", "left", "right", "back", "cw", "ccw" })
                HoldPair(vm, "Vrm_" + d, "Vrm_" + d + "_off");
            // Forward is wired apart because its stop method's name, Vrm_forwad_off, does not
            // follow the loop's pattern.
            HoldPair(vm, "Vrm_forward", "Vrm_forwad_off");
            var v2 = S<vrm_2_move>();
            Slider("Slider_v2_sp", 0, 2, 0.5f);
            foreach (var d in new[] { "up", "down", "left", "right", "back", "cw", "ccw" })
                HoldPair(v2, "Vrm_2_" + d, "Vrm_2_" + d + "_off");
            HoldPair(v2, "Vrm_2_forward", "Vrm_2_forwad_off");
            // The x-axis turns put _x after _off in the stop method's name, so they are wired
            // apart too.
            HoldPair(v2, "Vrm_2_cw_x", "Vrm_2_cw_off_x");
            HoldPair(v2, "Vrm_2_ccw_x", "Vrm_2_ccw_off_x");
            Button("Button_Vrm_2_rot_re", v2.Vrm_2_rot_re);
            Button("Button_Vrm_2_po_re", v2.Vrm_2_po_re);
            var sc = S<Vrm2_sc>();
            Slider("Slider_sc", 0.1f, 3, 1, false, sc.Vrm_sc0);
            Slider("Slider_ac_sc", 0.1f, 3, 1, false, sc.Vrm_sc);
            Slider("Slider_ac_sc_2", 0.1f, 3, 1, false, sc.Vrm_sc_2);
            Button("Button_Vrm_sc0_re", sc.Vrm_sc0_re);
            Button("Button_Vrm_sc_re", sc.Vrm_sc_re);
            Button("Button_Vrm_sc_re_2", sc.Vrm_sc_re_2);
            var fh = S<Foot_hight>();
            // The floor slider starts at -1.15, the planes' height, and runs Foot_hight.Vrm_Pos
            // and then Vrm_pos.Vrm_Pos, two different script types.
            Slider("Slider", -3, 3, -1.15f, false, fh.Vrm_Pos, S<Vrm_pos>().Vrm_Pos);
            Slider("Slider (1)", 0, 1, 0);
            Slider("Slider_pla_sel", 0, 3, 0, true, fh.Plane_sel);
            Button("Button_Foot_h", fh.Foot_h);

            // looks: manga, toon, shade colours, shadows, textures
            var manga = S<Manga>();
            Toggle("Toggle_sen", false);
            Slider("Slider_toon", 0, 1, 0.5f, false, manga.Mang_toon_sel_1);
            Slider("Slider_cc", 0, 2, 1, false, manga.Ccc);
            Toggle("Toggle_cc", false, manga.Ccc);
            Toggle("Toggle_rgb", false);
            Button("Button_Mang", manga.Mang);
            Button("Button_change_materials", manga.change_materials);
            var ol = S<Outline>();
            var olh = S<Outline_h>();
            Slider("Slider1", 0.001f, 0.1f, 0.001f, false, ol.SlideChange);
            Slider("Slider2", 0, 1, 0.5f, false, ol.SlideChange1);
            Slider("Slider5", -1, 1, 0.3f, false, ol.SlideChange2);
            Slider("Slider_ss_f", -1, 1, 0.3f, false, ol.SlideChange3);
            Button("Button_OutLineColor", ol.SlideChange_Start, ol.OutLineColor);
            Slider("Slider3", 0.001f, 0.1f, 0.001f, false, olh.SlideChange_h_Start);
            Slider("Slider4", 0, 1, 0.5f, false, olh.SlideChange_h_toon_Start);
            Slider("Slider_hair", -1, 1, 0.3f, false, olh.SlideChange_h2);
            var sh = S<_ShadeColor_ch>();
            Toggle("Toggle (1)", false, sh.SlideChange1);
            Toggle("Toggle_color", false, sh.SlideChange);
            Slider("Slider10", 0, 1, 0.97f, false, sh.SlideChange1);
            Slider("Slider11", 0, 1, 0.81f, false, sh.SlideChange1);
            Slider("Slider12", 0, 1, 0.86f, false, sh.SlideChange1);
            Slider("Slider13", 0, 1, 0.5f, false, sh.SlideChange_Emiss);
            Slider("Slider_face_meido", 0, 1, 1, false, sh.Face_meido);
            Slider("Slider_hair_h", 0, 1, 1, false, sh.Hair_meido);
            // Each of these six sliders was made active under the canvas above, so Find reaches
            // it.
            foreach (var n in new[] { "Slider10", "Slider11", "Slider12", "Slider13", "Slider_face_meido", "Slider_hair_h" })
                GameObject.Find(n).AddComponent<PointerDown>().onDown.AddListener(sh.SlideChange_Start);
            var shadow = Slider("Slider_shadow", 0, 2, 1, true);
            // The listener looks up Shadow_type only when the value changes, so it works even
            // though the component is put on the slider on the next line.
            shadow.onValueChanged.AddListener(_ => shadow.GetComponent<Shadow_type>().Shadow_t());
            Put<Shadow_type>(shadow.gameObject);
            Button("Button_Body_tex_save", S<Tex_save>().Body_tex_save);

            // capture
            var rt = Put<R_Texture>(Obj("R_Texture", null, Vector3.zero, typeof(AudioSource)));
            Slider("Slider_png_size", 0, 7, 0, true);
            UI("InputField_x").AddComponent<InputField>().onEndEdit.AddListener(_ => rt.SetEnd());
            UI("InputField_y").AddComponent<InputField>().onEndEdit.AddListener(_ => rt.SetEnd());
            Button("Button_set", rt.Input_f);
            Button("Button_Rt", rt.Rt);

            // lights, sky, effects, cameras
            var ls = S<Light_set>();
            // Slider6 runs 0 to 2 from 1.06; Slider7 to Slider9 run 0 to 1 from 1; all four call
            // Light_.
            foreach (var (n, v) in new[] { ("Slider6", 1.06f), ("Slider7", 1f), ("Slider8", 1f), ("Slider9", 1f) })
                Slider(n, 0, n == "Slider6" ? 2 : 1, v, false, ls.Light_);
            Button("Button_Light_color", ls.Light_color);
            Button("Button_L_rot_reset_toon", ls.L_rot_reset_toon);
            var gl = S<GUI_Light_Work>();
            foreach (var d in new[] { "up", "down", "left", "right" }) HoldPair(gl, "L_rot_" + d, "L_rot_" + d + "_off");
            Button("Button_L_rot_reset", gl.L_rot_reset);
            Button("Button_Save_color", S<S_color>().Save_color);
            Button("Button_Load_color", S<S_color>().Load_color);
            var sky = S<Skybox_sel>();
            // Three panoramic skybox materials, Sky1 to Sky3, fill the script's sky array;
            // Slider_skybox takes whole values 0 to 3.
            sky.sky = Enumerable.Range(1, 3).Select(i => new Material(Shader.Find("Skybox/Panoramic")) { name = "Sky" + i }).ToArray();
            Slider("Slider_skybox", 0, 3, 0, true, sky.Sky_sel);
            Slider("Slider_skybox_pos", 0, 360, 0, false, sky.Sky_pos);
            HoldPair(sky, "sky_rot_left", "sky_rot_left_off");
            HoldPair(sky, "sky_rot_right", "sky_rot_right_off");
            var ef = S<Ef_bloom>();
            Toggle("Toggle_bloom", false, ef.bloom_cam);
            Toggle("Toggle_eg", false, ef.Eg_cam);
            var fov = Slider("Slider_fov", 10, 120, 60);
            var fv = Put<FieldOfView>(fov.gameObject);
            fov.onValueChanged.AddListener(_ => fv.fieldOfView());
            // Ten hold pairs act on the Slider_cam instance, e.g. Hold_cam_zm_up runs cam_zm_up
            // and cam_zm_up_off.
            foreach (var d in new[] { "rot_up", "rot_down", "rot_left", "rot_right", "zm_up", "zm_down", "mov_up", "mov_down", "mov_left", "mov_right" })
                HoldPair(cam, "cam_" + d, "cam_" + d + "_off");
            // Binding uses exact names, so the case stays as written: cam_rot_reset beside
            // Cam_rot_up_1.
            foreach (var m in new[] { "cam_rot_reset", "Cam_rot_up_1", "Cam_rot_down_1", "Cam_rot_left_1", "Cam_rot_right_1", "Cam_rot_back_1", "cam_rot_reset_1" })
                Button("Button_" + m, A(cam, m));
            Toggle("Toggle_hand", false, cam.Hand_off);
            Toggle("Toggle_hand_1", false, cam.Hand_off_1);
            Toggle("Toggle_hi", false);
            Toggle("Toggle_cam_rot_sp", false);
            Slider("Slider_cam_rot_sp", 0, 2, 0.5f);
            S<Cam_turn>();
            var cp = UI("Button_cam_p", typeof(Button));
            var camPos = Put<Cam_posion>(cp);
            camPos.butt = cp;
            Button("Button_cam_p_save", camPos.cam_p_save);
            Button("Button_cam_p_load", camPos.cam_p_load);
        }

        static void HoldPair(MonoBehaviour target, string down, string up) => Hold("Hold_" + down, A(target, down), A(target, up));
        /// <summary>
        /// Binds a parameterless void method by its exact name; Delegate.CreateDelegate throws
        /// ArgumentException when the target has no such method, so a renamed method stops Build
        /// instead of failing on a click.
        /// </summary>
        static UnityAction A(MonoBehaviour target, string method) => (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method);

        /// <summary>Fills a [SerializeField] the scene file would have set.</summary>
        static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                  .SetValue(target, value);
    }
}
