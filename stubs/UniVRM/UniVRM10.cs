// Small working replacement for UniVRM10 (VRM 1.0 runtime), written from the app's calls:
// Vrm10.LoadPathAsync builds the model "VRM1" from a .vrm (VRMC_vrm meta, humanoid, expressions,
// look-at; VRMC_springBone joints and colliders), and VrmAnimationImporter loads a .vrma whose
// motion the model's runtime plays. VRM 0.x files load with their meta (permissions and licence
// mapped onto the 1.0 fields) and humanoid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UniGLTF;
using UnityEngine;

namespace UniVRM10
{
    public enum ControlRigGenerationOption { None, Generate }
    public enum AvatarPermissionType { onlyAuthor, onlySeparatelyLicensedPerson, everyone }
    public enum CommercialUsageType { personalNonProfit, personalProfit, corporation }
    public enum CreditNotationType { required, unnecessary }
    public enum ModificationType { prohibited, allowModification, allowModificationRedistribution }

    public class VRM10ObjectMeta
    {
        public string Name = "", Version = "", CopyrightInformation = "", ContactInformation = "", ThirdPartyLicenses = "", OtherLicenseUrl = "";
        public List<string> Authors = new List<string>();
        public List<string> References = new List<string>();
        public AvatarPermissionType AvatarPermission;
        public bool ViolentUsage, SexualUsage, PoliticalOrReligiousUsage, AntisocialOrHateUsage, Redistribution;
        public CommercialUsageType CommercialUsage;
        public CreditNotationType CreditNotation;
        public ModificationType Modification;
    }

    public class VRM10Object { public VRM10ObjectMeta Meta = new VRM10ObjectMeta(); }

    public enum ExpressionPreset
    {
        custom, happy, angry, sad, relaxed, surprised, aa, ih, ou, ee, oh, blink, blinkLeft, blinkRight,
        lookUp, lookDown, lookLeft, lookRight, neutral
    }

    public readonly struct ExpressionKey : IEquatable<ExpressionKey>
    {
        public readonly ExpressionPreset Preset;
        public readonly string Name;
        public ExpressionKey(ExpressionPreset preset, string name = null) { Preset = preset; Name = preset == ExpressionPreset.custom ? name : preset.ToString(); }
        public static ExpressionKey CreateCustom(string name) => new ExpressionKey(ExpressionPreset.custom, name);
        public static ExpressionKey Happy => new ExpressionKey(ExpressionPreset.happy);
        public static ExpressionKey Angry => new ExpressionKey(ExpressionPreset.angry);
        public static ExpressionKey Sad => new ExpressionKey(ExpressionPreset.sad);
        public static ExpressionKey Relaxed => new ExpressionKey(ExpressionPreset.relaxed);
        public static ExpressionKey Surprised => new ExpressionKey(ExpressionPreset.surprised);
        public static ExpressionKey Aa => new ExpressionKey(ExpressionPreset.aa);
        public static ExpressionKey Ih => new ExpressionKey(ExpressionPreset.ih);
        public static ExpressionKey Ou => new ExpressionKey(ExpressionPreset.ou);
        public static ExpressionKey Ee => new ExpressionKey(ExpressionPreset.ee);
        public static ExpressionKey Oh => new ExpressionKey(ExpressionPreset.oh);
        public static ExpressionKey Blink => new ExpressionKey(ExpressionPreset.blink);
        public static ExpressionKey BlinkLeft => new ExpressionKey(ExpressionPreset.blinkLeft);
        public static ExpressionKey BlinkRight => new ExpressionKey(ExpressionPreset.blinkRight);
        public static ExpressionKey Neutral => new ExpressionKey(ExpressionPreset.neutral);
        public bool Equals(ExpressionKey o) => Preset == o.Preset && Name == o.Name;
        public override bool Equals(object o) => o is ExpressionKey k && Equals(k);
        public override int GetHashCode() => (int)Preset ^ (Name ?? "").GetHashCode();
        public override string ToString() => Name;
    }

    public class Vrm10RuntimeExpression
    {
        readonly Dictionary<ExpressionKey, float> weights = new Dictionary<ExpressionKey, float>();
        internal readonly Dictionary<ExpressionKey, List<(SkinnedMeshRenderer renderer, int index, float weight)>> binds =
            new Dictionary<ExpressionKey, List<(SkinnedMeshRenderer, int, float)>>();
        public void SetWeight(ExpressionKey key, float weight) => weights[key] = Mathf.Clamp01(weight);
        public float GetWeight(ExpressionKey key) => weights.TryGetValue(key, out var w) ? w : 0f;
        public IReadOnlyDictionary<ExpressionKey, float> Weights => weights;

        /// <summary>Sets each morph target from the weights of the expressions bound to it.</summary>
        internal void Process()
        {
            var sums = new Dictionary<(SkinnedMeshRenderer, int), float>();
            // Only morph target binds are applied here, summed per renderer and index and capped
            // at 100: an expression at 0.6 with a bind weight of 0.5 gives 30, and another at 0.8
            // with weight 1.0 on the same target adds 80, so 110 is set as 100. UniVRM also
            // applies material color and texture transform binds and lets expressions override
            // blink, look-at and mouth ones, which this stub does not do.
            foreach (var kv in binds)
                foreach (var (r, i, w) in kv.Value)
                {
                    sums.TryGetValue((r, i), out var s);
                    sums[(r, i)] = s + GetWeight(kv.Key) * w * 100f;
                }
            foreach (var kv in sums) if (kv.Key.Item1) kv.Key.Item1.SetBlendShapeWeight(kv.Key.Item2, Mathf.Min(kv.Value, 100f));
        }
    }

    /// <summary>
    /// SetLookAtYawPitch only stores the angles, and nothing here turns the eyes or head from them
    /// or from LookAtTarget, unlike UniVRM, which applies look-at to the model.
    /// </summary>
    public class Vrm10RuntimeLookAt
    {
        public float Yaw { get; private set; }
        public float Pitch { get; private set; }
        public void SetLookAtYawPitch(float yaw, float pitch) { Yaw = yaw; Pitch = pitch; }
    }

    public interface IVrm10SpringBoneRuntime { }
    /// <summary>
    /// Build only records each joint's settings, and nothing here moves the joints, whereas
    /// UniVRM's spring-bone runtime simulates them every frame.
    /// </summary>
    public class Vrm10SpringBoneRuntime : IVrm10SpringBoneRuntime
    {
        /// <summary>The joints' settings as last (re)built.</summary>
        public List<(VRM10SpringBoneJoint joint, float stiffness, float gravityPower, Vector3 gravityDir, float drag, float radius)> Joints { get; } =
            new List<(VRM10SpringBoneJoint, float, float, Vector3, float, float)>();
        internal void Build(Vrm10Instance owner)
        {
            Joints.Clear();
            foreach (var j in owner.GetComponentsInChildren<VRM10SpringBoneJoint>(true))
                Joints.Add((j, j.m_stiffnessForce, j.m_gravityPower, j.m_gravityDir, j.m_dragForce, j.m_jointRadius));
        }
    }

    public interface IVrm10Animation : IDisposable
    {
        IReadOnlyDictionary<HumanBodyBones, Transform> Bones { get; }
    }

    public class Vrm10Runtime
    {
        readonly Vrm10Instance owner;
        internal readonly Dictionary<HumanBodyBones, (Transform bone, Quaternion rest, Vector3 restPosition)> humanoid =
            new Dictionary<HumanBodyBones, (Transform, Quaternion, Vector3)>();
        public Vrm10RuntimeExpression Expression { get; } = new Vrm10RuntimeExpression();
        public Vrm10RuntimeLookAt LookAt { get; } = new Vrm10RuntimeLookAt();
        public Vrm10SpringBoneRuntime SpringBone { get; } = new Vrm10SpringBoneRuntime();
        public IVrm10Animation VrmAnimation { get; set; }
        internal Vrm10Runtime(Vrm10Instance owner) { this.owner = owner; }
        public void ReconstructSpringBone() => SpringBone.Build(owner);

        /// <summary>One frame: the motion's bones onto the model's (the hips' move scaled by the hips' heights), then the expressions.</summary>
        public void Process()
        {
            // Only the motion and the expressions are applied here, whereas UniVRM's per-frame
            // process also runs constraints, look-at and spring bones.
            if (VrmAnimation is Vrm10AnimationInstance anim && anim)
                foreach (var kv in anim.Bones)
                    if (humanoid.TryGetValue(kv.Key, out var target) && target.bone && anim.rest.TryGetValue(kv.Key, out var src))
                    {
                        target.bone.localRotation = target.rest * Quaternion.Inverse(src.rotation) * kv.Value.localRotation;
                        if (kv.Key == HumanBodyBones.Hips)
                            target.bone.localPosition = target.restPosition + (kv.Value.localPosition - src.position) * (src.position.y > 0 ? target.restPosition.y / src.position.y : 1f);
                    }
            Expression.Process();
        }
    }

    public class Vrm10Instance : MonoBehaviour
    {
        public VRM10Object Vrm = new VRM10Object();
        public Transform LookAtTarget;
        Vrm10Runtime runtime;
        public Vrm10Runtime Runtime => runtime ?? (runtime = new Vrm10Runtime(this));
        void LateUpdate() => Runtime.Process();
    }

    public class VRM10SpringBoneJoint : MonoBehaviour
    {
        public float m_stiffnessForce = 1.0f;
        public float m_gravityPower;
        public Vector3 m_gravityDir = new Vector3(0, -1, 0);
        public float m_dragForce = 0.4f;
        public float m_jointRadius = 0.02f;
    }

    public enum VRM10SpringBoneColliderTypes { Sphere, Capsule }
    public class VRM10SpringBoneCollider : MonoBehaviour
    {
        public VRM10SpringBoneColliderTypes ColliderType;
        public Vector3 Offset;
        public float Radius;
        public Vector3 Tail;
    }
    public class VRM10SpringBoneColliderGroup : MonoBehaviour
    {
        public string Name = "";
        public List<VRM10SpringBoneCollider> Colliders = new List<VRM10SpringBoneCollider>();
    }

    public static class Vrm10
    {
        /// <summary>
        /// awaitCaller and controlRigGenerationOption are ignored, so no control rig is built.
        /// Parsing and building run synchronously, and the Task is already complete when returned,
        /// whereas UniVRM awaits through the caller and can generate a control rig.
        /// </summary>
        public static Task<Vrm10Instance> LoadPathAsync(string path, bool canLoadVrm0X = true,
            ControlRigGenerationOption controlRigGenerationOption = ControlRigGenerationOption.Generate,
            bool showMeshes = true, IAwaitCaller awaitCaller = null)
        {
            using (var data = new AutoGltfFileParser(path).Parse())
                return Task.FromResult(Load(data, canLoadVrm0X, showMeshes));
        }

        static Vrm10Instance Load(GltfData data, bool canLoadVrm0X, bool showMeshes)
        {
            var vrm1 = data.Extension("VRMC_vrm");
            var vrm0 = data.Extension("VRM");
            if (vrm1 == null && (vrm0 == null || !canLoadVrm0X))
                throw new InvalidDataException($"{data.TargetPath}: no VRMC_vrm extension" + (vrm0 != null ? " (VRM 0.x not allowed)" : ""));
            var gltf = GltfBuilder.Build(data, "VRM1", vrm1 != null, showMeshes);
            var root = gltf.gameObject;
            var animator = root.AddComponent<Animator>();
            var vrm = root.AddComponent<Vrm10Instance>();
            var rt = vrm.Runtime;

            void Bone(string name, int node)
            {
                if (node < 0 || node >= gltf.Nodes.Count) return;
                if (!Enum.TryParse(name, true, out HumanBodyBones hb)) return;
                animator.SetBone(hb, gltf.Nodes[node]);
                rt.humanoid[hb] = (gltf.Nodes[node], gltf.Nodes[node].localRotation, gltf.Nodes[node].localPosition);
            }
            var meta = vrm.Vrm.Meta;
            if (vrm1 != null)
            {
                foreach (var p in (vrm1["humanoid"]?["humanBones"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
                    Bone(p.Name, (int?)p.Value["node"] ?? -1);
                ReadMeta(vrm1["meta"], meta);
                ReadExpressions(vrm1["expressions"], rt.Expression, gltf, data);
                ReadSpringBones(data.Extension("VRMC_springBone"), gltf);
            }
            else
            {
                foreach (var b in vrm0["humanoid"]?["humanBones"] ?? new JArray())
                    Bone((string)b["bone"], (int?)b["node"] ?? -1);
                var m = vrm0["meta"];
                meta.Name = (string)m?["title"] ?? "";
                meta.Version = (string)m?["version"] ?? "";
                meta.ContactInformation = (string)m?["contactInformation"] ?? "";
                meta.Authors.Add((string)m?["author"] ?? "");
                if (m?["reference"] != null) meta.References.Add((string)m["reference"]);
                string S(string key) => (string)m?[key] ?? "";
                var license = S("licenseName");                       // Redistribution_Prohibited, CC0, CC_BY(_NC)(_SA|_ND), Other
                meta.OtherLicenseUrl = S("otherLicenseUrl") != "" ? S("otherLicenseUrl") : S("otherPermissionUrl");
                meta.AvatarPermission = S("allowedUserName") == "Everyone" ? AvatarPermissionType.everyone
                    : S("allowedUserName") == "ExplicitlyLicensedPerson" ? AvatarPermissionType.onlySeparatelyLicensedPerson : AvatarPermissionType.onlyAuthor;
                meta.ViolentUsage = S("violentUssageName") == "Allow";
                meta.SexualUsage = S("sexualUssageName") == "Allow";
                meta.CommercialUsage = S("commercialUssageName") == "Allow" && !license.Contains("_NC") ? CommercialUsageType.personalProfit : CommercialUsageType.personalNonProfit;
                meta.CreditNotation = license == "CC0" ? CreditNotationType.unnecessary : CreditNotationType.required;
                meta.Redistribution = license.StartsWith("CC");
                meta.Modification = license.StartsWith("CC") && !license.EndsWith("_ND") ? ModificationType.allowModificationRedistribution : ModificationType.prohibited;
            }
            rt.ReconstructSpringBone();
            return vrm;
        }

        static void ReadMeta(JToken m, VRM10ObjectMeta meta)
        {
            if (m == null) return;
            T E<T>(string key, T fallback) where T : struct => Enum.TryParse((string)m[key], out T v) ? v : fallback;
            meta.Name = (string)m["name"] ?? "";
            meta.Version = (string)m["version"] ?? "";
            meta.CopyrightInformation = (string)m["copyrightInformation"] ?? "";
            meta.ContactInformation = (string)m["contactInformation"] ?? "";
            meta.ThirdPartyLicenses = (string)m["thirdPartyLicenses"] ?? "";
            meta.OtherLicenseUrl = (string)m["otherLicenseUrl"] ?? "";
            meta.Authors.AddRange((m["authors"] ?? new JArray()).Select(x => (string)x));
            meta.References.AddRange((m["references"] ?? new JArray()).Select(x => (string)x));
            meta.AvatarPermission = E("avatarPermission", AvatarPermissionType.onlyAuthor);
            meta.ViolentUsage = (bool?)m["allowExcessivelyViolentUsage"] ?? false;
            meta.SexualUsage = (bool?)m["allowExcessivelySexualUsage"] ?? false;
            meta.PoliticalOrReligiousUsage = (bool?)m["allowPoliticalOrReligiousUsage"] ?? false;
            meta.AntisocialOrHateUsage = (bool?)m["allowAntisocialOrHateUsage"] ?? false;
            meta.Redistribution = (bool?)m["allowRedistribution"] ?? false;
            meta.CommercialUsage = E("commercialUsage", CommercialUsageType.personalNonProfit);
            meta.CreditNotation = E("creditNotation", CreditNotationType.required);
            meta.Modification = E("modification", ModificationType.prohibited);
        }

        static void ReadExpressions(JToken expressions, Vrm10RuntimeExpression expression, RuntimeGltfInstance gltf, GltfData data)
        {
            void Add(ExpressionKey key, JToken e)
            {
                var list = new List<(SkinnedMeshRenderer, int, float)>();
                foreach (var b in e["morphTargetBinds"] ?? new JArray())
                {
                    var r = gltf.Nodes[(int)b["node"]].GetComponent<SkinnedMeshRenderer>();
                    if (r != null) list.Add((r, (int)b["index"], (float?)b["weight"] ?? 1f));
                }
                expression.binds[key] = list;
            }
            foreach (var p in (expressions?["preset"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
                if (Enum.TryParse(p.Name, out ExpressionPreset preset)) Add(new ExpressionKey(preset), p.Value);
            foreach (var p in (expressions?["custom"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
                Add(ExpressionKey.CreateCustom(p.Name), p.Value);
        }

        static void ReadSpringBones(JToken sb, RuntimeGltfInstance gltf)
        {
            if (sb == null) return;
            var colliders = new List<VRM10SpringBoneCollider>();
            foreach (var c in sb["colliders"] ?? new JArray())
            {
                var col = gltf.Nodes[(int)c["node"]].gameObject.AddComponent<VRM10SpringBoneCollider>();
                var shape = c["shape"]?["sphere"] ?? c["shape"]?["capsule"];
                // A capsule's tail is not read here, so Tail keeps its default of zero, whereas
                // UniVRM sets it from the capsule shape.
                col.ColliderType = c["shape"]?["capsule"] != null ? VRM10SpringBoneColliderTypes.Capsule : VRM10SpringBoneColliderTypes.Sphere;
                col.Offset = GltfBuilder.Position(shape?["offset"], true);
                col.Radius = (float?)shape?["radius"] ?? 0f;
                colliders.Add(col);
            }
            foreach (var g in sb["colliderGroups"] ?? new JArray())
            {
                var members = (g["colliders"] ?? new JArray()).Select(i => colliders[(int)i]).ToList();
                if (members.Count == 0) continue;
                var group = members[0].gameObject.AddComponent<VRM10SpringBoneColliderGroup>();
                group.Name = (string)g["name"] ?? "";
                group.Colliders = members;
            }
            foreach (var spring in sb["springs"] ?? new JArray())
                foreach (var j in spring["joints"] ?? new JArray())
                {
                    var joint = gltf.Nodes[(int)j["node"]].gameObject.AddComponent<VRM10SpringBoneJoint>();
                    joint.m_stiffnessForce = (float?)j["stiffness"] ?? 1f;
                    joint.m_gravityPower = (float?)j["gravityPower"] ?? 0f;
                    if (j["gravityDir"] is JArray d) joint.m_gravityDir = GltfBuilder.Position(d, true);
                    joint.m_dragForce = (float?)j["dragForce"] ?? 0.5f;
                    joint.m_jointRadius = (float?)j["hitRadius"] ?? 0f;
                }
        }
    }

    // ---- VRM Animation (.vrma) ----

    public sealed class VrmAnimationData : IDisposable
    {
        public GltfData Data { get; }
        public VrmAnimationData(GltfData data)
        {
            if (data.Extension("VRMC_vrm_animation") == null) throw new InvalidDataException($"{data.TargetPath}: no VRMC_vrm_animation extension");
            Data = data;
        }
        public void Dispose() { }
    }

    public sealed class VrmAnimationImporter : IDisposable
    {
        readonly VrmAnimationData vrma;
        public VrmAnimationImporter(VrmAnimationData data) { vrma = data; }
        public void Dispose() { }

        /// <summary>
        /// awaitCaller is ignored, and the whole import runs before the already completed Task is
        /// returned.
        /// </summary>
        public Task<RuntimeGltfInstance> LoadAsync(IAwaitCaller awaitCaller)
        {
            var data = vrma.Data;
            var gltf = GltfBuilder.Build(data, Path.GetFileNameWithoutExtension(data.TargetPath), true, true);
            var anim = gltf.gameObject.AddComponent<Vrm10AnimationInstance>();
            foreach (var p in (data.Extension("VRMC_vrm_animation")["humanoid"]?["humanBones"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
                if (Enum.TryParse(p.Name, true, out HumanBodyBones hb) && (int?)p.Value["node"] is int n && n < gltf.Nodes.Count)
                {
                    anim.bones[hb] = gltf.Nodes[n];
                    anim.rest[hb] = (gltf.Nodes[n].localRotation, gltf.Nodes[n].localPosition);
                }
            var clip = new AnimationClip { name = "vrma" };
            var gAnim = data.Array("animations").FirstOrDefault();
            if (gAnim != null)
                foreach (var ch in gAnim["channels"])
                {
                    var sampler = gAnim["samplers"][(int)ch["sampler"]];
                    var times = data.ReadFloats((int)sampler["input"]);
                    var values = data.ReadFloats((int)sampler["output"]);
                    var node = gltf.Nodes[(int)ch["target"]["node"]];
                    var path = (string)ch["target"]["path"];
                    if (path == "rotation" || path == "translation")
                        anim.curves.Add(new Vrm10AnimationInstance.Curve(node, path == "rotation", times, values));
                    // Unity's AnimationClip.length is read-only and comes from the clip's curves,
                    // but here it is written. The stub's default of 1 is dropped when the first
                    // rotation or translation channel is read, so a motion whose last key is at
                    // 0.5 gets 0.5, not 1; if the first channel is scale, the 1 stays.
                    if (times.Length > 0) clip.length = Math.Max(clip.length == 1f && anim.curves.Count == 1 ? 0 : clip.length, times[times.Length - 1]);
                }
            var animation = gltf.gameObject.AddComponent<Animation>();
            animation.clip = clip;
            // BoxMan here is an empty SkinnedMeshRenderer on the root with no mesh, unlike
            // UniVRM's generated box figure.
            anim.BoxMan = gltf.gameObject.AddComponent<SkinnedMeshRenderer>();
            anim.BoxMan.name = "BoxMan";
            return Task.FromResult(gltf);
        }
    }

    public class Vrm10AnimationInstance : MonoBehaviour, IVrm10Animation
    {
        internal sealed class Curve
        {
            readonly Transform node; readonly bool rotation; readonly float[] times, values;
            public Curve(Transform node, bool rotation, float[] times, float[] values) { this.node = node; this.rotation = rotation; this.times = times; this.values = values; }
            public void Sample(float t)
            {
                if (!node || times.Length == 0) return;
                int i = 0;
                while (i < times.Length - 1 && times[i + 1] <= t) i++;
                int j = Math.Min(i + 1, times.Length - 1);
                float f = j == i || times[j] <= times[i] ? 0f : Mathf.Clamp01((t - times[i]) / (times[j] - times[i]));
                if (rotation)
                {
                    Quaternion Q(int k) => new Quaternion(values[k * 4], -values[k * 4 + 1], -values[k * 4 + 2], values[k * 4 + 3]);
                    Quaternion a = Q(i), b = Q(j);
                    if (Quaternion.Dot(a, b) < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                    node.localRotation = new Quaternion(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f, a.w + (b.w - a.w) * f);
                }
                else
                {
                    Vector3 V(int k) => new Vector3(-values[k * 3], values[k * 3 + 1], values[k * 3 + 2]);
                    node.localPosition = Vector3.Lerp(V(i), V(j), f);
                }
            }
        }
        internal readonly Dictionary<HumanBodyBones, Transform> bones = new Dictionary<HumanBodyBones, Transform>();
        internal readonly Dictionary<HumanBodyBones, (Quaternion rotation, Vector3 position)> rest = new Dictionary<HumanBodyBones, (Quaternion, Vector3)>();
        internal readonly List<Curve> curves = new List<Curve>();
        public SkinnedMeshRenderer BoxMan;
        public IReadOnlyDictionary<HumanBodyBones, Transform> Bones => bones;

        /// <summary>While its Animation plays, the motion advances and poses the motion's bones.</summary>
        void Update()
        {
            var animation = GetComponent<Animation>();
            if (animation == null || !animation.enabled || !animation.isPlaying) return;
            var length = animation.clip.length > 0 ? animation.clip.length : 1f;
            // Animation in this stub has no playback of its own, so this Update advances the time
            // by Time.deltaTime and wraps it at the clip length (2.3 s into a 2 s clip gives 0.3
            // s), then samples the curves. In Unity, the Animation component advances and samples
            // the clip itself.
            animation.time = (animation.time + Time.deltaTime) % length;
            foreach (var c in curves) c.Sample(animation.time);
        }

        public void Dispose()
        {
            bones.Clear();
            curves.Clear();
        }
    }
}

namespace VRM { public static class VRMVersion { public const string VERSION = "0.x replacement"; } }
namespace VRM10 { public static class VRM10Version { public const string VERSION = "1.0 replacement"; } }
