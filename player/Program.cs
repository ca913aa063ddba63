// The start of the app: plays the Unity player's part. Builds the scene (Scene.cs), runs every
// Awake and Start, then reads one command a line from standard input and runs frames between
// commands. A first argument is a VRM to open, as inport_vrm.Start reads it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandIn;

namespace Player
{
    /// <summary>
    /// Entry point. It builds and starts the scene once, then runs each command line from standard
    /// input until the input ends or a line reads quit.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// A single-threaded apartment is what Windows Forms, used here for the file dialogs, needs
        /// on the thread that shows them.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // With the invariant culture, numbers are formatted and parsed with a '.' on any
            // machine, so "0.5" reads the same everywhere.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Start();
            // Printed once, after the scene is built and its first frame has run, so whatever
            // feeds standard input knows commands can now be sent.
            Console.WriteLine("ready");
            string line;
            // A null from ReadLine means standard input has closed, which ends the loop just as
            // quit does.
            while ((line = Console.ReadLine()) != null)
            {
                // quit is matched after trimming and never reaches Commands.Run, which would
                // report it as an unknown command.
                if (line.Trim() == "quit") break;
                var output = Commands.Run(line);
                // Commands that succeed without output return an empty string, and nothing is
                // printed for them.
                if (output.Length > 0) Console.WriteLine(output);
            }
            return 0;
        }

        /// <summary>Builds the scene, runs every Awake and Start and the first frame.</summary>
        public static void Start()
        {
            // Unity's own synchronization context stays the main thread's, even while a dialog is open
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
            // Start runs at the top of every test and twice within one, so the engine is reset
            // before the scene is built again; the scene must exist before Boot, and Boot must run
            // before the first Frame.
            Engine.Reset();
            Scene.Build();
            Engine.Boot();
            Engine.Frame();
        }
    }

    /// <summary>
    /// Turns one text command into input and UI events sent through the engine. Every command
    /// except show and quit ends with at least one frame, so scripts' Update code sees the change
    /// before the next command.
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// A drag is spread over this many frames. For example, dx = 30 gives steps of 3 pixels in
        /// each of the 10 frames.
        /// </summary>
        public const int DragFrames = 10;

        /// <summary>Runs one command line; returns what it prints.</summary>
        public static string Run(string line)
        {
            var words = Split(line);
            // A blank line yields no words and runs nothing.
            if (words.Count == 0) return "";
            // Only CommandError and FormatException (from int.Parse or float.Parse) turn into an
            // "error:" line; any other exception leaves Run.
            try
            {
                switch (words[0])
                {
                    case "click": Click(Need(words, 1)); break;
                    case "set": SetValue(Need(words, 1), Need(words, 2)); break;
                    // Without a count, the keys are held for one frame.
                    case "key": Keys(Need(words, 1), words.Count > 2 ? int.Parse(words[2]) : 1); break;
                    // Without a button number, the left button (0) is used.
                    case "mouse": Mouse(Need(words, 1), F(Need(words, 2)), F(Need(words, 3)), words.Count > 4 ? int.Parse(words[4]) : 0); break;
                    case "wheel": Engine.SetAxis("Mouse ScrollWheel", F(Need(words, 1))); Engine.Frame(); break;
                    case "hold": Engine.Press(Key(Need(words, 1))); Engine.Frame(); break;
                    case "release": Engine.Release(Key(Need(words, 1))); Engine.Frame(); break;
                    // A count of zero or less runs no frames.
                    case "frames": for (int i = int.Parse(Need(words, 1)); i > 0; i--) Engine.Frame(); break;
                    // show passes mustBeActive false, so inactive objects can also be described.
                    case "show": return Show(Lookup(Need(words, 1), false));
                    default: return $"error: unknown command '{words[0]}' (click, set, key, mouse, wheel, hold, release, frames, show, quit)";
                }
            }
            catch (CommandError e) { return "error: " + e.Message; }
            catch (FormatException e) { return "error: " + e.Message; }
            return "";
        }

        /// <summary>
        /// Marks errors in the command itself; Pointer rethrows these instead of reporting them as
        /// handler failures.
        /// </summary>
        class CommandError : Exception { public CommandError(string m) : base(m) { } }

        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
        /// <summary>
        /// Throws when argument i is missing; for example, "set Slider" without a value fails on
        /// index 2.
        /// </summary>
        static string Need(List<string> w, int i) => i < w.Count ? w[i] : throw new CommandError($"'{w[0]}' needs more arguments");

        /// <summary>Words; names with spaces are written in quotes: click "Text (1)".</summary>
        static List<string> Split(string line)
        {
            // For example, click "Text (1)" splits into [click, Text (1)]; the quote marks are
            // dropped and the spaces inside them are kept.
            var words = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false;
            // The appended space makes the last word get flushed like the others.
            foreach (var c in line.Trim() + " ")
            {
                if (c == '"') { quoted = !quoted; continue; }
                // Runs of spaces give no empty words, because a word is added only when the buffer
                // holds something.
                if (c == ' ' && !quoted) { if (sb.Length > 0) words.Add(sb.ToString()); sb.Clear(); }
                else sb.Append(c);
            }
            return words;
        }

        /// <summary>An object by name or path (a/b/c); active ones first, as the user sees them.</summary>
        public static GameObject Lookup(string name, bool mustBeActive = true)
        {
            // GameObject.Find only finds active objects, so a match here means the object is
            // visible in the hierarchy.
            var go = GameObject.Find(name);
            if (go == null)
            {
                // The fallback also covers inactive objects. It matches the full path, or a path
                // ending in "/" + name, so "Text" matches "Canvas/Text" but not "MyText". The
                // first match in Engine.Objects order wins.
                go = Engine.Objects.FirstOrDefault(o => Path(o).EndsWith("/" + name) || Path(o) == name);
                // An object found only by the fallback is inactive, which click, set and mouse
                // refuse.
                if (go != null && mustBeActive) throw new CommandError($"'{name}' is not active");
            }
            return go ?? throw new CommandError($"no object '{name}'");
        }
        /// <summary>
        /// Builds the path from the root down by recursing through the parents, for example
        /// "Canvas/Panel1/Button".
        /// </summary>
        static string Path(GameObject o) => o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;

        static void Click(string name)
        {
            var go = Lookup(name);
            // Button wins over Toggle, and Toggle over HoldButton, when an object has more than
            // one. A HoldButton gets its down and up calls one frame apart, as a quick press does.
            Pointer(go, () =>
            {
                if (go.GetComponent<Button>() is Button b) b.onClick.Invoke();
                else if (go.GetComponent<Toggle>() is Toggle t) t.isOn = !t.isOn;
                else if (go.GetComponent<HoldButton>() is HoldButton h) { h.onDown.Invoke(); Engine.Frame(); h.onUp.Invoke(); }
                else throw new CommandError($"'{name}' has no Button, Toggle or hold button");
            });
            // This extra frame lets scripts' Update react to the click.
            Engine.Frame();
        }

        static void SetValue(string name, string value)
        {
            var go = Lookup(name);
            // For an InputField, onEndEdit is raised with the value after the text is set, as when
            // typing ends.
            Pointer(go, () =>
            {
                // Slider text is parsed with the invariant culture. A Toggle turns on only for
                // "on", "true" or "1" and off for anything else. A Dropdown takes an option index.
                if (go.GetComponent<Slider>() is Slider s) s.value = F(value);
                else if (go.GetComponent<Toggle>() is Toggle t) t.isOn = value == "on" || value == "true" || value == "1";
                else if (go.GetComponent<Dropdown>() is Dropdown d) d.value = int.Parse(value);
                else if (go.GetComponent<InputField>() is InputField i) { i.text = value; i.onEndEdit.Invoke(value); }
                else throw new CommandError($"'{name}' has no Slider, Toggle, Dropdown or InputField");
            });
            Engine.Frame();
        }

        /// <summary>Runs a UI action with the pointer on that element, as a click does.</summary>
        static void Pointer(GameObject go, Action action)
        {
            // EventSystem.current may be null, and then the pointer-over state is simply left
            // alone.
            var es = EventSystem.current;
            if (es != null) es.PointerOver = go;
            try
            {
                // Any PointerDown component on the element fires before the action, matching the
                // order of a real press.
                go.GetComponent<PointerDown>()?.onDown.Invoke();
                // A CommandError must still reach Run as an error line, while other exceptions are
                // handed to Engine.Report, so one failing handler doesn't abort the command. The
                // finally clears the pointer even after an error.
                action();
            }
            catch (CommandError) { throw; }
            catch (Exception e) { Engine.Report("a handler of " + go.name, e); }   // Unity logs it and goes on
            finally { if (es != null) es.PointerOver = null; }
        }

        static void Keys(string keys, int frames)
        {
            // A chord such as "LeftControl+S" gives two codes; all are pressed together and later
            // released together.
            var codes = keys.Split('+').Select(Key).ToList();
            foreach (var c in codes) Engine.Press(c);
            // At least one frame runs while held, even for a count of 0 or below; for example,
            // "key F10" gives press, 1 frame, release, 1 frame.
            for (int i = 0; i < Math.Max(1, frames); i++) Engine.Frame();
            foreach (var c in codes) Engine.Release(c);
            Engine.Frame();
        }

        /// <summary>
        /// Key names are matched without regard to case, so "f10" and "F10" are the same.
        /// </summary>
        static KeyCode Key(string k) => Enum.TryParse(k, true, out KeyCode c) ? c : throw new CommandError($"unknown key '{k}'");

        /// <summary>Press on the object, drag dx,dy pixels over DragFrames frames, release.</summary>
        static void Mouse(string name, float dx, float dy, int button)
        {
            // An object with a RectTransform takes the UI drag path and returns early, and button
            // is not used there. Any other object takes the world path below, which needs a main
            // camera.
            var go = Lookup(name);
            // Counts from Mouse0: button 1 gives Mouse1.
            var key = KeyCode.Mouse0 + button;
            if (go.GetComponent<RectTransform>() != null)
            {
                var es = EventSystem.current;
                es.PointerOver = go;
                var hold = go.GetComponent<HoldButton>();
                // data.position starts at zero and adds up the per-frame deltas. With dx 30 and dy
                // -20 it ends at (30, -20) after the ten OnDrag calls.
                var data = new PointerEventData(es) { pointerDrag = go };
                // Every MonoBehaviour on the object is asked for each drag interface, so several
                // handlers on one object all get the events.
                var drags = go.GetComponents<MonoBehaviour>();
                try
                {
                    hold?.onDown.Invoke();
                    foreach (var h in drags.OfType<IBeginDragHandler>()) h.OnBeginDrag(data);
                    for (int i = 0; i < DragFrames; i++)
                    {
                        data.delta = new Vector2(dx / DragFrames, dy / DragFrames);
                        data.position += data.delta;
                        foreach (var h in drags.OfType<IDragHandler>()) h.OnDrag(data);
                        Engine.Frame();
                    }
                    foreach (var h in drags.OfType<IEndDragHandler>()) h.OnEndDrag(data);
                }
                catch (Exception e) { Engine.Report("a handler of " + go.name, e); }   // Unity logs it and goes on
                finally
                {
                    // The hold button always gets its up call and the pointer is cleared, even if
                    // a drag handler threw.
                    hold?.onUp.Invoke();
                    es.PointerOver = null;
                }
                Engine.Frame();
                return;
            }
            var camera = Camera.main ?? throw new CommandError("no main camera");
            // The press starts at the object's pivot as projected to the screen, with the mouse z
            // set to 0.
            var start = camera.WorldToScreenPoint(go.transform.position);
            Engine.SetMouse(new Vector3(start.x, start.y, 0), 0, 0);
            Engine.Frame();                                             // the pointer is on the object before the press
            Engine.Press(key);
            Engine.Send(go, "OnMouseDown");
            Engine.Frame();
            for (int i = 1; i <= DragFrames; i++)
            {
                // Each frame moves the mouse to the next tenth of the way, for example 3, 6 … 30
                // px for dx 30. The last two arguments are a tenth of each step, 0.3 here.
                Engine.SetMouse(new Vector3(start.x + dx * i / DragFrames, start.y + dy * i / DragFrames, 0), dx / DragFrames * 0.1f, dy / DragFrames * 0.1f);
                Engine.Send(go, "OnMouseDrag");
                Engine.Frame();
            }
            Engine.Release(key);
            Engine.Send(go, "OnMouseUp");
            // OnMouseUpAsButton is sent after OnMouseUp whatever the distance dragged.
            Engine.Send(go, "OnMouseUpAsButton");
            Engine.Frame();
        }

        // ---- show ----
        static string V(Vector3 v) => $"({v.x:0.###}, {v.y:0.###}, {v.z:0.###})";
        /// <summary>
        /// Colours are printed with at most three decimals per channel, like vectors.
        /// </summary>
        static string C(Color c) => $"RGBA({c.r:0.###}, {c.g:0.###}, {c.b:0.###}, {c.a:0.###})";

        /// <summary>
        /// Prints the full path, activeSelf against activeInHierarchy, world position and rotation,
        /// and local scale. Then it prints one indented line per component that Describe knows, and
        /// the names of the direct children only; TrimEnd drops the last newline.
        /// </summary>
        public static string Show(GameObject go)
        {
            var sb = new StringBuilder();
            var t = go.transform;
            sb.AppendLine($"{Path(go)}: active={go.activeSelf} inHierarchy={go.activeInHierarchy} position={V(t.position)} euler={V(t.eulerAngles)} scale={V(t.localScale)}");
            foreach (var c in go.GetComponents<Component>())
            {
                var line = Describe(c);
                if (line != null) sb.AppendLine("  " + line);
            }
            var children = t.Cast<Transform>().Select(x => x.name).ToList();
            if (children.Count > 0) sb.AppendLine("  children: " + string.Join(", ", children));
            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// The first matching case wins. The UI controls and ColorCorrectionCurves come before the
        /// wider Behaviour and MonoBehaviour cases, which would otherwise catch them. Null (for
        /// example for Transform) makes Show skip the component.
        /// </summary>
        static string Describe(Component c)
        {
            switch (c)
            {
                case Slider s: return $"Slider value={s.value:0.###} min={s.minValue:0.###} max={s.maxValue:0.###}";
                case Toggle t: return $"Toggle isOn={t.isOn}";
                case Dropdown d: return $"Dropdown value={d.value} options=[{string.Join(", ", d.options.Select(o => o.text))}]";
                case InputField i: return $"InputField text=\"{i.text}\"";
                case Text x: return $"Text text=\"{x.text.Replace("\n", "\\n")}\" color={C(x.color)}";
                case Button _: return "Button";
                // Each shared material is printed on its own indented line with its index. Blend
                // shapes are listed only for a SkinnedMeshRenderer whose mesh has at least one.
                case Renderer r: return $"{r.GetType().Name} enabled={r.enabled} shadowCasting={r.shadowCastingMode}" + string.Concat(r.sharedMaterials.Select((m, i) => "\n    [" + i + "] " + Material(m)))
                                        + (r is SkinnedMeshRenderer smr && smr.sharedMesh != null && smr.sharedMesh.blendShapeCount > 0
                                           ? "\n    blendShapes: " + string.Join(", ", smr.sharedMesh.blendShapeNames.Select((n, i) => $"{n}={smr.GetBlendShapeWeight(i):0.#}")) : "");
                case Light l: return $"Light color={C(l.color)} intensity={l.intensity:0.###} shadows={l.shadows} shadowStrength={l.shadowStrength:0.###}";
                case Camera k: return $"Camera fieldOfView={k.fieldOfView:0.###} clearFlags={k.clearFlags} background={C(k.backgroundColor)} target={(k.targetTexture == null ? "screen" : k.targetTexture.width + "x" + k.targetTexture.height)}";
                case Animator a:
                    // normalizedTime is read from layer 0 only. It is followed by every IK goal
                    // and the look-at target.
                    return $"Animator enabled={a.enabled} controller={(a.runtimeAnimatorController == null ? "none" : a.runtimeAnimatorController.name)} state={a.GetCurrentAnimatorStateInfo(0).normalizedTime:0.###} speed={a.speed}"
                         + string.Concat(a.Goals.Select(g => $"\n    IK {g.Key} position={V(g.Value.position)} weight={g.Value.positionWeight:0.##} rotation={V(g.Value.rotation.eulerAngles)} weight={g.Value.rotationWeight:0.##}"))
                         + $"\n    lookAt position={V(a.LookAtPosition)} weights={a.LookAtWeight}";
                case UniVRM10.Vrm10Instance v:
                    // Only expressions with a weight above zero are printed. The animation counts
                    // only if it is a UnityEngine.Object that still tests true, so a destroyed one
                    // prints "none".
                    return $"Vrm10Instance name=\"{v.Vrm.Meta.Name}\" lookAtTarget={(v.LookAtTarget == null ? "none" : v.LookAtTarget.name)} animation={(v.Runtime.VrmAnimation is UnityEngine.Object o && o ? o.name : "none")}"
                         + " expressions: " + string.Join(", ", v.Runtime.Expression.Weights.Where(w => w.Value > 0).Select(w => $"{w.Key}={w.Value:0.##}"))
                         + " springJoints: " + string.Join(", ", v.Runtime.SpringBone.Joints.Select(j => $"{j.joint.name}(gravity={j.gravityPower:0.##})"));
                case Animation an: return $"Animation enabled={an.enabled} playing={an.isPlaying} time={an.time:0.###}";
                case UniVRM10.VRM10SpringBoneJoint j: return $"VRM10SpringBoneJoint gravityPower={j.m_gravityPower:0.###} gravityDir={V(j.m_gravityDir)} radius={j.m_jointRadius:0.###}";
                case UniVRM10.VRM10SpringBoneColliderGroup g: return "VRM10SpringBoneColliderGroup " + string.Join(", ", g.Colliders.Select(x => "offset=" + V(x.Offset)));
                case UnityEngine.Animations.AimConstraint ac: return $"AimConstraint active={ac.constraintActive} sources={ac.sourceCount}";
                case UnityStandardAssets.ImageEffects.ColorCorrectionCurves cc: return $"ColorCorrectionCurves enabled={cc.enabled} saturation={cc.saturation:0.###}";
                case Behaviour b when b.GetType().Namespace == "UnityStandardAssets.ImageEffects": return $"{b.GetType().Name} enabled={b.enabled}";
                // Describes the scene's RenderSettings.skybox material, not fields of this
                // component.
                case Skybox_sel _: return "skybox " + Material(RenderSettings.skybox);
                case MonoBehaviour m: return m.GetType().Name + (m.enabled ? "" : " (disabled)");
                default: return null;
            }
        }

        static string Material(Material m)
        {
            // A missing material slot prints "none" instead of failing.
            if (m == null) return "none";
            var props = m.Floats.Select(f => $"{f.Key}={f.Value:0.###}")
                .Concat(m.Colors.Select(c => $"{c.Key}={C(c.Value)}"))
                .Concat(m.Textures.Select(x => $"{x.Key}={(x.Value == null ? "none" : $"{x.Value.name}({x.Value.width}x{x.Value.height})")}"));
            var kw = m.shaderKeywords;
            // Floats, then colours, then textures are joined by spaces; keywords appear only when
            // the material has any.
            return $"\"{m.name}\" shader={m.shader.name} {string.Join(" ", props)}" + (kw.Length > 0 ? " keywords=" + string.Join(",", kw) : "");
        }
    }
}
