// Small working replacement for UniGLTF (UniVRM's glTF layer), written from the app's calls:
// reads glTF binary files (12-byte header, JSON chunk, BIN chunk) and builds GameObjects from
// their nodes, meshes (SkinnedMeshRenderers with materials and morph-target names), materials
// (MToon values from VRMC_materials_mtoon) and embedded images.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace UniGLTF
{
    public interface IAwaitCaller { }
    /// <summary>Runs every step at once: a load with it is complete when it returns.</summary>
    public sealed class ImmediateCaller : IAwaitCaller { }

    public sealed class GltfData : IDisposable
    {
        public string TargetPath { get; }
        public JObject Json { get; }
        public byte[] Bin { get; }
        public GltfData(string path, JObject json, byte[] bin) { TargetPath = path; Json = json; Bin = bin; }
        public void Dispose() { }

        public JToken Extension(string name) => Json["extensions"]?[name];
        public JArray Array(string name) => Json[name] as JArray ?? new JArray();

        public byte[] BufferViewBytes(int index)
        {
            var view = Array("bufferViews")[index];
            int offset = (int?)view["byteOffset"] ?? 0, length = (int)view["byteLength"];
            var bytes = new byte[length];
            Buffer.BlockCopy(Bin, offset, bytes, 0, length);
            return bytes;
        }

        /// <summary>An accessor's values as floats (FLOAT components only), count * components.</summary>
        public float[] ReadFloats(int accessorIndex)
        {
            var acc = Array("accessors")[accessorIndex];
            if ((int)acc["componentType"] != 5126) throw new NotSupportedException("only FLOAT accessors are read");
            int comps = ComponentCount((string)acc["type"]), count = (int)acc["count"];
            var view = Array("bufferViews")[(int)acc["bufferView"]];
            int offset = ((int?)view["byteOffset"] ?? 0) + ((int?)acc["byteOffset"] ?? 0);
            int stride = (int?)view["byteStride"] ?? comps * 4;
            var result = new float[count * comps];
            for (int i = 0; i < count; i++)
                for (int c = 0; c < comps; c++)
                    result[i * comps + c] = BitConverter.ToSingle(Bin, offset + i * stride + c * 4);
            return result;
        }
        static int ComponentCount(string type)
        {
            switch (type) { case "SCALAR": return 1; case "VEC2": return 2; case "VEC3": return 3; case "VEC4": return 4; case "MAT4": return 16; }
            throw new NotSupportedException("accessor type " + type);
        }
    }

    public sealed class AutoGltfFileParser
    {
        readonly string path;
        public AutoGltfFileParser(string path) { this.path = path; }

        public GltfData Parse()
        {
            // Only glTF binary bytes are read here, and any other file throws FormatException;
            // UniGLTF's AutoGltfFileParser also accepts .gltf JSON files and zip archives, picking
            // a parser by file extension.
            var bytes = File.ReadAllBytes(path);
            if (bytes.Length < 20 || Encoding.ASCII.GetString(bytes, 0, 4) != "glTF")
                throw new FormatException($"{path}: not a glTF binary (no glTF magic)");
            if (BitConverter.ToUInt32(bytes, 4) != 2) throw new FormatException($"{path}: glTF version is not 2");
            JObject json = null;
            byte[] bin = new byte[0];
            int pos = 12, total = Math.Min((int)BitConverter.ToUInt32(bytes, 8), bytes.Length);
            while (pos + 8 <= total)
            {
                int len = (int)BitConverter.ToUInt32(bytes, pos);
                string type = Encoding.ASCII.GetString(bytes, pos + 4, 4);
                if (pos + 8 + len > total) throw new FormatException($"{path}: chunk past the end of the file");
                if (type == "JSON") json = JObject.Parse(Encoding.UTF8.GetString(bytes, pos + 8, len));
                else if (type == "BIN\0") { bin = new byte[len]; Buffer.BlockCopy(bytes, pos + 8, bin, 0, len); }
                pos += 8 + ((len + 3) & ~3);
            }
            if (json == null) throw new FormatException($"{path}: no JSON chunk");
            return new GltfData(path, json, bin);
        }
    }

    public class RuntimeGltfInstance : MonoBehaviour
    {
        public List<Transform> Nodes { get; } = new List<Transform>();
        public List<Material> Materials { get; } = new List<Material>();
        public List<Texture2D> Textures { get; } = new List<Texture2D>();
        public List<SkinnedMeshRenderer> Renderers { get; } = new List<SkinnedMeshRenderer>();
        public void ShowMeshes() { foreach (var r in Renderers) r.enabled = true; }
        public void EnableUpdateWhenOffscreen() { foreach (var r in Renderers) r.updateWhenOffscreen = true; }
    }

    /// <summary>Builds the scene of a parsed glTF under a new root object.</summary>
    public static class GltfBuilder
    {
        // glTF is right-handed: VRM 1.0 turns X over, VRM 0.x and plain glTF turn Z over.
        public static Vector3 Position(JToken t, bool reverseX) => t == null ? Vector3.zero
            : reverseX ? new Vector3(-(float)t[0], (float)t[1], (float)t[2]) : new Vector3((float)t[0], (float)t[1], -(float)t[2]);
        public static Quaternion Rotation(JToken r, bool reverseX) => r == null ? Quaternion.identity
            : reverseX ? new Quaternion((float)r[0], -(float)r[1], -(float)r[2], (float)r[3]) : new Quaternion(-(float)r[0], -(float)r[1], (float)r[2], (float)r[3]);

        public static RuntimeGltfInstance Build(GltfData data, string rootName, bool reverseX, bool showMeshes)
        {
            var root = new GameObject(rootName);
            var instance = root.AddComponent<RuntimeGltfInstance>();
            foreach (var image in data.Array("images"))
            {
                var tex = new Texture2D(2, 2) { name = (string)image["name"] ?? "" };
                if (image["bufferView"] != null) tex.LoadImage(data.BufferViewBytes((int)image["bufferView"]));
                instance.Textures.Add(tex);
            }
            foreach (var m in data.Array("materials")) instance.Materials.Add(BuildMaterial(data, m, instance.Textures));

            var nodes = data.Array("nodes");
            foreach (var n in nodes)
            {
                var go = new GameObject((string)n["name"] ?? $"node_{instance.Nodes.Count}");
                go.transform.localPosition = Position(n["translation"], reverseX);
                go.transform.localRotation = Rotation(n["rotation"], reverseX);
                var s = n["scale"];
                if (s != null) go.transform.localScale = new Vector3((float)s[0], (float)s[1], (float)s[2]);
                instance.Nodes.Add(go.transform);
            }
            for (int i = 0; i < nodes.Count; i++)
                foreach (var c in nodes[i]["children"] ?? new JArray())
                    instance.Nodes[(int)c].SetParent(instance.Nodes[i], false);
            var scenes = data.Array("scenes");
            var sceneRoots = scenes.Count > 0
                ? scenes[(int?)data.Json["scene"] ?? 0]["nodes"].Select(x => (int)x)
                : Enumerable.Range(0, nodes.Count).Where(i => instance.Nodes[i].parent == null);
            foreach (var i in sceneRoots.ToList()) instance.Nodes[i].SetParent(root.transform, false);

            var meshes = data.Array("meshes");
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i]["mesh"] == null) continue;
                var mesh = meshes[(int)nodes[i]["mesh"]];
                var smr = instance.Nodes[i].gameObject.AddComponent<SkinnedMeshRenderer>();
                smr.enabled = showMeshes;
                var prims = mesh["primitives"] as JArray ?? new JArray();
                smr.sharedMaterials = prims.Select(p => p["material"] == null ? new Material(Shader.Find("Standard"))
                                                        : instance.Materials[(int)p["material"]]).ToArray();
                // The mesh gets only a name and morph-target names, with no vertices, indices or
                // bone weights, whereas UniGLTF's importer builds geometry and skinning from the
                // accessors.
                smr.sharedMesh = new Mesh { name = (string)mesh["name"] ?? "" };
                var names = mesh["extras"]?["targetNames"] ?? (prims.Count > 0 ? prims[0]["extras"]?["targetNames"] : null);
                if (names != null) smr.sharedMesh.blendShapeNames.AddRange(names.Select(x => (string)x));
                instance.Renderers.Add(smr);
            }
            return instance;
        }

        static Material BuildMaterial(GltfData data, JToken m, List<Texture2D> textures)
        {
            var mtoon = m["extensions"]?["VRMC_materials_mtoon"];
            var shader = mtoon != null ? "VRM10/MToon10" : m["extensions"]?["KHR_materials_unlit"] != null ? "UniGLTF/UniUnlit" : "Standard";
            var mat = new Material(Shader.Find(shader)) { name = (string)m["name"] ?? "" };
            var pbr = m["pbrMetallicRoughness"];
            mat.SetColor("_Color", ToColor(pbr?["baseColorFactor"], Color.white));
            Texture2D Tex(JToken info)
            {
                if (info?["index"] == null) return null;
                var src = data.Array("textures")[(int)info["index"]]["source"];
                return src == null ? null : textures[(int)src];
            }
            var main = Tex(pbr?["baseColorTexture"]);
            if (main != null) mat.SetTexture("_MainTex", main);
            if (m["emissiveFactor"] is JArray e) mat.SetColor("_EmissionColor", new Color((float)e[0], (float)e[1], (float)e[2], 1f));
            if (mtoon != null)
            {
                mat.SetColor("_ShadeColor", ToColor(mtoon["shadeColorFactor"], Color.white));
                var shade = Tex(mtoon["shadeMultiplyTexture"]);
                if (shade != null) mat.SetTexture("_ShadeTex", shade);
                mat.SetFloat("_ShadingToonyFactor", (float?)mtoon["shadingToonyFactor"] ?? 0.9f);
                mat.SetFloat("_ShadingShiftFactor", (float?)mtoon["shadingShiftFactor"] ?? 0f);
                string mode = (string)mtoon["outlineWidthMode"] ?? "none";
                mat.SetFloat("_OutlineWidthMode", mode == "worldCoordinates" ? 1 : mode == "screenCoordinates" ? 2 : 0);
                mat.SetFloat("_OutlineWidth", (float?)mtoon["outlineWidthFactor"] ?? 0f);
                mat.SetColor("_OutlineColor", ToColor(mtoon["outlineColorFactor"], Color.black));
                if (mode == "worldCoordinates") mat.EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");
            }
            return mat;
        }

        public static Color ToColor(JToken c, Color fallback) =>
            c is JArray a ? new Color((float)a[0], (float)a[1], (float)a[2], a.Count > 3 ? (float)a[3] : 1f) : fallback;
    }
}
