// Small .vrm / .vrma files of the tests' own making (glTF binary: header, JSON chunk, BIN chunk),
// VRoid-style names as the scripts find them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

public static class Models
{
    /// <summary>
    /// Evaluated once per process with a fresh GUID in the folder name, so separate runs write to
    /// separate folders; every file made here lands in it, and tests build their own paths under it
    /// as well.
    /// </summary>
    public static string Dir { get; } = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vrm-tests-" + Guid.NewGuid().ToString("N"))).FullName;

    /// <summary>
    /// Encodes a 4 by 2 opaque PNG of a single colour; Vrm uses the colour to tell its fourteen
    /// textures apart.
    /// </summary>
    static byte[] Png(byte r, byte g, byte b)
    {
        using (var bmp = new System.Drawing.Bitmap(4, 2))
        using (var ms = new MemoryStream())
        {
            // Each of the eight pixels gets alpha 255 and the given colour.
            for (int x = 0; x < 4; x++) for (int y = 0; y < 2; y++) bmp.SetPixel(x, y, System.Drawing.Color.FromArgb(255, r, g, b));
            bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            // ToArray copies the whole stream whatever its position, so no rewind is needed after
            // Save.
            return ms.ToArray();
        }
    }

    /// <summary>
    /// Lays out a glTF 2.0 binary: a 12-byte header of magic, version and total length, then a JSON
    /// chunk and a BIN chunk, each led by an 8-byte length and type; BinaryWriter writes the
    /// integers little-endian, and the BIN chunk is written even when bin is empty.
    /// </summary>
    public static byte[] Glb(JObject json, byte[] bin)
    {
        var js = Encoding.UTF8.GetBytes(json.ToString(Newtonsoft.Json.Formatting.None));
        // Chunks must be 4-byte aligned; JSON is padded with spaces so it stays valid text, BIN
        // with zeros. The outer modulo leaves aligned data alone: 13 bytes get (4 - 1) % 4 = 3
        // bytes of padding, 12 bytes get (4 - 0) % 4 = 0 rather than 4.
        var jsPad = js.Concat(Enumerable.Repeat((byte)' ', (4 - js.Length % 4) % 4)).ToArray();
        var binPad = bin.Concat(new byte[(4 - bin.Length % 4) % 4]).ToArray();
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        // The total covers every byte written: with 100 bytes of padded JSON and 40 of BIN it is
        // 12 + 8 + 100 + 8 + 40 = 168.
        w.Write(Encoding.ASCII.GetBytes("glTF")); w.Write(2u); w.Write((uint)(12 + 8 + jsPad.Length + 8 + binPad.Length));
        w.Write((uint)jsPad.Length); w.Write(Encoding.ASCII.GetBytes("JSON")); w.Write(jsPad);
        w.Write((uint)binPad.Length); w.Write(Encoding.ASCII.GetBytes("BIN\0")); w.Write(binPad);
        return ms.ToArray();
    }

    /// <summary>
    /// Entries read "node:parent", with an empty parent for a scene root (Root and secondary); an
    /// entry's position is its node index, so Root is node 0, J_Bip_C_Hips node 1 and secondary
    /// node 29. Parents are linked in a second pass, so an entry need not come after its parent.
    /// </summary>
    static readonly string[] Bones =
    {
        "Root:", "J_Bip_C_Hips:Root", "J_Bip_C_Spine:J_Bip_C_Hips", "J_Bip_C_Chest:J_Bip_C_Spine", "J_Bip_C_UpperChest:J_Bip_C_Chest",
        "J_Bip_C_Neck:J_Bip_C_UpperChest", "J_Bip_C_Head:J_Bip_C_Neck",
        "J_Bip_L_Shoulder:J_Bip_C_UpperChest", "J_Bip_L_UpperArm:J_Bip_L_Shoulder", "J_Bip_L_LowerArm:J_Bip_L_UpperArm", "J_Bip_L_Hand:J_Bip_L_LowerArm",
        "J_Bip_R_Shoulder:J_Bip_C_UpperChest", "J_Bip_R_UpperArm:J_Bip_R_Shoulder", "J_Bip_R_LowerArm:J_Bip_R_UpperArm", "J_Bip_R_Hand:J_Bip_R_LowerArm",
        "J_Bip_L_UpperLeg:J_Bip_C_Hips", "J_Bip_L_LowerLeg:J_Bip_L_UpperLeg", "J_Bip_L_Foot:J_Bip_L_LowerLeg", "J_Bip_L_ToeBase:J_Bip_L_Foot",
        "J_Bip_R_UpperLeg:J_Bip_C_Hips", "J_Bip_R_LowerLeg:J_Bip_R_UpperLeg", "J_Bip_R_Foot:J_Bip_R_LowerLeg", "J_Bip_R_ToeBase:J_Bip_R_Foot",
        "J_Sec_L_Bust1:J_Bip_C_UpperChest", "J_Sec_L_Bust2:J_Sec_L_Bust1", "J_Sec_R_Bust1:J_Bip_C_UpperChest", "J_Sec_R_Bust2:J_Sec_R_Bust1",
        "J_Bip_L_Index1:J_Bip_L_Hand", "J_Bip_R_Index1:J_Bip_R_Hand", "secondary:",
    };
    /// <summary>
    /// Translations relative to the parent, before Vrm negates x; bones missing here get no
    /// translation. Summed along its chain the left hand sits at x -(0.05 + 0.1 + 0.25 + 0.25) =
    /// -0.65 and y 0.9 + 0.1 * 4 = 1.3.
    /// </summary>
    static readonly Dictionary<string, float[]> Places = new Dictionary<string, float[]>
    {
        ["J_Bip_C_Hips"] = new[] { 0f, 0.9f, 0 }, ["J_Bip_C_Spine"] = new[] { 0f, 0.1f, 0 }, ["J_Bip_C_Chest"] = new[] { 0f, 0.1f, 0 },
        ["J_Bip_C_UpperChest"] = new[] { 0f, 0.1f, 0 }, ["J_Bip_C_Neck"] = new[] { 0f, 0.15f, 0 }, ["J_Bip_C_Head"] = new[] { 0f, 0.1f, 0 },
        ["J_Bip_L_Shoulder"] = new[] { 0.05f, 0.1f, 0 }, ["J_Bip_L_UpperArm"] = new[] { 0.1f, 0, 0 }, ["J_Bip_L_LowerArm"] = new[] { 0.25f, 0, 0 }, ["J_Bip_L_Hand"] = new[] { 0.25f, 0, 0 },
        ["J_Bip_R_Shoulder"] = new[] { -0.05f, 0.1f, 0 }, ["J_Bip_R_UpperArm"] = new[] { -0.1f, 0, 0 }, ["J_Bip_R_LowerArm"] = new[] { -0.25f, 0, 0 }, ["J_Bip_R_Hand"] = new[] { -0.25f, 0, 0 },
        ["J_Bip_L_UpperLeg"] = new[] { 0.1f, -0.05f, 0 }, ["J_Bip_L_LowerLeg"] = new[] { 0f, -0.4f, 0 }, ["J_Bip_L_Foot"] = new[] { 0f, -0.4f, 0 }, ["J_Bip_L_ToeBase"] = new[] { 0f, -0.05f, 0.1f },
        ["J_Bip_R_UpperLeg"] = new[] { -0.1f, -0.05f, 0 }, ["J_Bip_R_LowerLeg"] = new[] { 0f, -0.4f, 0 }, ["J_Bip_R_Foot"] = new[] { 0f, -0.4f, 0 }, ["J_Bip_R_ToeBase"] = new[] { 0f, -0.05f, 0.1f },
    };
    /// <summary>
    /// Maps humanoid bone names to node names; shoulders, bust, fingers and Root are left out. Vrm
    /// writes it as an object keyed by bone for VRM 1.0 and as an array of bone/node pairs for VRM
    /// 0.x.
    /// </summary>
    static readonly Dictionary<string, string> Humanoid = new Dictionary<string, string>
    {
        ["hips"] = "J_Bip_C_Hips", ["spine"] = "J_Bip_C_Spine", ["chest"] = "J_Bip_C_Chest", ["upperChest"] = "J_Bip_C_UpperChest",
        ["neck"] = "J_Bip_C_Neck", ["head"] = "J_Bip_C_Head", ["leftUpperArm"] = "J_Bip_L_UpperArm", ["leftLowerArm"] = "J_Bip_L_LowerArm",
        ["leftHand"] = "J_Bip_L_Hand", ["rightUpperArm"] = "J_Bip_R_UpperArm", ["rightLowerArm"] = "J_Bip_R_LowerArm", ["rightHand"] = "J_Bip_R_Hand",
        ["leftUpperLeg"] = "J_Bip_L_UpperLeg", ["leftLowerLeg"] = "J_Bip_L_LowerLeg", ["leftFoot"] = "J_Bip_L_Foot", ["leftToes"] = "J_Bip_L_ToeBase",
        ["rightUpperLeg"] = "J_Bip_R_UpperLeg", ["rightLowerLeg"] = "J_Bip_R_LowerLeg", ["rightFoot"] = "J_Bip_R_Foot", ["rightToes"] = "J_Bip_R_ToeBase",
    };

    /// <summary>A VRM 1.0 model: bones, Face/Body/Hair meshes, textures, meta, expressions, spring bones;
    /// with vrm0Meta, a VRM 0.x model of that meta and the same humanoid; edit changes its glTF JSON last.</summary>
    public static string Vrm(string name = "Test Girl", string file = null, string prefix = "F00", string hair = "Hair", JObject vrm0Meta = null, Action<JObject> edit = null)
    {
        // bin collects the BIN chunk and views its bufferViews; both grow only through View.
        var bin = new List<byte>();
        var views = new JArray();
        // Appends data at the current end of bin, records that offset and length as a new
        // bufferView, zero-pads bin to a multiple of 4 so the next view starts aligned, and
        // returns the view's index; a 75-byte PNG at offset 0 leaves the next view starting at 76.
        int View(byte[] data) { views.Add(new JObject { ["buffer"] = 0, ["byteOffset"] = bin.Count, ["byteLength"] = data.Length }); bin.AddRange(data); while (bin.Count % 4 != 0) bin.Add(0); return views.Count - 1; }
        // one texture a material, its colour telling which: red = 10 * material index
        var images = new JArray(Enumerable.Range(0, 14).Select(i => new JObject { ["name"] = "tex" + i, ["mimeType"] = "image/png", ["bufferView"] = View(Png((byte)(10 * i), 100, 200)) }));
        // Texture i uses image i, and material i below uses texture i, so material 12, the first
        // hair material, shows red 120.
        var textures = new JArray(Enumerable.Range(0, 14).Select(i => new JObject { ["source"] = i }));
        // The order of these lists fixes material indices: face 0 to 8, body 9 to 11, hair 12 and
        // 13, fourteen in all to match the fourteen textures; with prefix F00 the first name is
        // F00_000_00_Face_00_SKIN.
        var faceMats = new[] { "Face_00_SKIN", "FaceMouth_00_FACE", "EyeIris_00_EYE", "EyeHighlight_00_EYE", "Face_00_SKIN2", "EyeWhite_00_EYE",
                               "FaceBrow_00_FACE", "FaceEyeline_00_FACE", "FaceEyelash_00_FACE" }.Select(m => $"{prefix}_000_00_{m}").ToList();
        var bodyMats = new[] { $"{prefix}_000_00_Body_00_SKIN", $"{prefix}_000_00_Tops_01_CLOTH", $"{prefix}_000_00_Shoes_01_CLOTH" };
        var hairMats = new[] { $"{prefix}_000_Hair_00_HAIR", $"{prefix}_000_HairBack_00_HAIR" };
        // Mesh looks materials up with IndexOf in this list, which returns the first match, so the
        // names have to stay unique.
        var allMats = faceMats.Concat(bodyMats).Concat(hairMats).ToList();
        // Every material gets a white base colour factor, its own texture and the same MToon
        // extension values.
        var materials = new JArray(allMats.Select((m, i) => new JObject
        {
            ["name"] = m,
            ["pbrMetallicRoughness"] = new JObject { ["baseColorFactor"] = new JArray(1, 1, 1, 1), ["baseColorTexture"] = new JObject { ["index"] = i } },
            ["extensions"] = new JObject
            {
                ["VRMC_materials_mtoon"] = new JObject
                {
                    ["specVersion"] = "1.0", ["shadeColorFactor"] = new JArray(0.97, 0.81, 0.86), ["shadingToonyFactor"] = 0.9, ["shadingShiftFactor"] = 0,
                    ["outlineWidthMode"] = "worldCoordinates", ["outlineWidthFactor"] = 0.002, ["outlineColorFactor"] = new JArray(0.2, 0.1, 0.1),
                },
            },
        }));
        // Builds a mesh with one primitive per material and empty attributes, so it carries no
        // vertex data; the positions of its target names are the indices the expressions bind:
        // Fcl_MTH_A 0 for aa, Fcl_EYE_Close 1 for blink, Fcl_ALL_Joy 2 for happy.
        JObject Mesh(string n, IEnumerable<string> mats, string[] targets) => new JObject
        {
            ["name"] = n,
            ["primitives"] = new JArray(mats.Select(m => new JObject { ["attributes"] = new JObject(), ["material"] = allMats.IndexOf(m) })),
            ["extras"] = new JObject { ["targetNames"] = new JArray(targets) },
        };
        // Mesh indices are Face 0, Body 1 and Hair 2, which the node loop below repeats.
        var meshes = new JArray(Mesh("Face", faceMats, new[] { "Fcl_MTH_A", "Fcl_EYE_Close", "Fcl_ALL_Joy" }), Mesh("Body", bodyMats, new string[0]), Mesh("Hair", hairMats, new string[0]));

        var nodes = new JArray();
        // Maps node names to node indices, mesh holders included; those are keyed Face, Body and
        // Hair even when the hair node is renamed.
        var index = new Dictionary<string, int>();
        // First pass creates every bone node so that all names have an index before any parent is
        // linked.
        foreach (var b in Bones)
        {
            var n = b.Split(':')[0];
            index[n] = nodes.Count;
            var node = new JObject { ["name"] = n };
            // Negating x puts left-side bones, which Places gives +x, at -x in the file, and
            // right-side ones at +x.
            if (Places.TryGetValue(n, out var p)) node["translation"] = new JArray(-p[0], p[1], p[2]);
            nodes.Add(node);
        }
        // The mesh holders follow the thirty bones as nodes 30, 31 and 32; only the hair node's
        // name follows the hair argument.
        foreach (var (mesh, i) in new[] { ("Face", 0), ("Body", 1), ("Hair", 2) }) { index[mesh] = nodes.Count; nodes.Add(new JObject { ["name"] = mesh == "Hair" ? hair : mesh, ["mesh"] = i }); }
        foreach (var b in Bones)
        {
            var parts = b.Split(':');
            // An empty parent marks a scene root, which gets no parent link.
            if (parts[1] == "") continue;
            var parent = (JObject)nodes[index[parts[1]]];
            // children is created on first use, so leaf nodes carry no children key.
            if (parent["children"] == null) parent["children"] = new JArray();
            ((JArray)parent["children"]).Add(index[parts[0]]);
        }
        // Root, secondary and the three mesh holders are the scene roots; expressions bind the
        // Face node's morph targets, and the single spring joint is the left Bust1 bone, tested
        // against both hand collider groups.
        var json = new JObject
        {
            ["asset"] = new JObject { ["version"] = "2.0", ["generator"] = "tests" },
            ["extensionsUsed"] = new JArray("VRMC_vrm", "VRMC_springBone", "VRMC_materials_mtoon"),
            ["buffers"] = new JArray(new JObject { ["byteLength"] = 0 }),
            ["bufferViews"] = views, ["images"] = images, ["textures"] = textures, ["materials"] = materials, ["meshes"] = meshes, ["nodes"] = nodes,
            ["scene"] = 0,
            ["scenes"] = new JArray(new JObject { ["nodes"] = new JArray(index["Root"], index["secondary"], index["Face"], index["Body"], index["Hair"]) }),
            ["extensions"] = new JObject
            {
                ["VRMC_vrm"] = new JObject
                {
                    ["specVersion"] = "1.0",
                    ["meta"] = new JObject
                    {
                        ["name"] = name, ["version"] = "1.2", ["authors"] = new JArray("Alice", "Bob"), ["copyrightInformation"] = "(c) Alice",
                        ["contactInformation"] = "alice@example.org", ["references"] = new JArray("ref-1"), ["thirdPartyLicenses"] = "none",
                        ["licenseUrl"] = "https://vrm.dev/licenses/1.0/", ["otherLicenseUrl"] = "https://example.org/license",
                        ["avatarPermission"] = "everyone", ["allowExcessivelyViolentUsage"] = false, ["allowExcessivelySexualUsage"] = true,
                        ["commercialUsage"] = "personalProfit", ["creditNotation"] = "unnecessary", ["allowRedistribution"] = true, ["modification"] = "allowModification",
                    },
                    ["humanoid"] = new JObject { ["humanBones"] = new JObject(Humanoid.Select(h => new JProperty(h.Key, new JObject { ["node"] = index[h.Value] }))) },
                    ["expressions"] = new JObject
                    {
                        ["preset"] = new JObject
                        {
                            ["aa"] = new JObject { ["morphTargetBinds"] = new JArray(new JObject { ["node"] = index["Face"], ["index"] = 0, ["weight"] = 1.0 }) },
                            ["blink"] = new JObject { ["morphTargetBinds"] = new JArray(new JObject { ["node"] = index["Face"], ["index"] = 1, ["weight"] = 1.0 }) },
                            ["happy"] = new JObject { ["morphTargetBinds"] = new JArray(new JObject { ["node"] = index["Face"], ["index"] = 2, ["weight"] = 1.0 }) },
                        },
                    },
                },
                ["VRMC_springBone"] = new JObject
                {
                    ["specVersion"] = "1.0",
                    ["colliders"] = new JArray(
                        new JObject { ["node"] = index["J_Bip_L_Hand"], ["shape"] = new JObject { ["sphere"] = new JObject { ["offset"] = new JArray(0, 0, 0), ["radius"] = 0.05 } } },
                        new JObject { ["node"] = index["J_Bip_R_Hand"], ["shape"] = new JObject { ["sphere"] = new JObject { ["offset"] = new JArray(0, 0, 0), ["radius"] = 0.05 } } }),
                    ["colliderGroups"] = new JArray(new JObject { ["name"] = "LeftHand", ["colliders"] = new JArray(0) }, new JObject { ["name"] = "RightHand", ["colliders"] = new JArray(1) }),
                    ["springs"] = new JArray(new JObject
                    {
                        ["name"] = "Bust",
                        ["joints"] = new JArray(new JObject { ["node"] = index["J_Sec_L_Bust1"], ["hitRadius"] = 0.03, ["stiffness"] = 1.0, ["gravityPower"] = 0.0, ["gravityDir"] = new JArray(0, -1, 0), ["dragForce"] = 0.4 }),
                        ["colliderGroups"] = new JArray(0, 1),
                    }),
                },
            },
        };
        // All images went through View before this, so bin.Count is already the final, 4-aligned
        // buffer length.
        json["buffers"][0]["byteLength"] = bin.Count;
        // With vrm0Meta the whole VRMC_vrm property (Parent is its JProperty) is replaced in place
        // by a VRM property holding that meta and an array of bone/node pairs; VRMC_springBone
        // stays as built.
        if (vrm0Meta != null)
            json["extensions"]["VRMC_vrm"].Parent.Replace(new JProperty("VRM", new JObject
            {
                ["meta"] = vrm0Meta,
                ["humanoid"] = new JObject { ["humanBones"] = new JArray(Humanoid.Select(h => new JObject { ["bone"] = h.Key, ["node"] = index[h.Value] })) },
            }));
        // edit sees the finished JSON, VRM 0.x replacement included, so it can change anything
        // above; it only receives the JSON, so bin and its images stay as built.
        edit?.Invoke(json);
        // Without file the name gives the file name with spaces as underscores, so the default is
        // Test_Girl.vrm; a later call with the same name overwrites the earlier file.
        var path = Path.Combine(Dir, (file ?? name.Replace(' ', '_')) + ".vrm");
        File.WriteAllBytes(path, Glb(json, bin.ToArray()));
        return path;
    }

    /// <summary>A VRM animation: hips and left upper arm, one second, the arm raised 90 degrees and the hips 0.3 at the end.</summary>
    public static string Vrma(string file = "wave")
    {
        // The buffer holds 16 floats in three runs: 2 times at byte 0, 2 quaternions at byte 8 and
        // 2 positions at byte 40, matching the bufferViews of 8, 32 and 24 bytes.
        var floats = new List<float> { 0f, 1f };                      // times
        // Quaternions are x, y, z, w; 0.7071068 is both sin 45° and cos 45°, the half angle of a
        // 90° turn about z.
        floats.AddRange(new[] { 0f, 0f, 0f, 1f, 0f, 0f, 0.7071068f, 0.7071068f }); // rotations (z 0 -> 90)
        // Linear sampling puts the hips at y 0.9 + (1.2 - 0.9) * 0.5 = 1.05 halfway through.
        floats.AddRange(new[] { 0f, 0.9f, 0f, 0f, 1.2f, 0f });                      // hips translations
        // 16 floats of 4 bytes give the 64 bytes declared as the buffer length.
        var bin = floats.SelectMany(BitConverter.GetBytes).ToArray();
        // Both samplers share accessor 0 as their times, and componentType 5126 is glTF's float;
        // node 1, leftUpperArm, is a child of hips and takes the rotation channel, while hips
        // takes the translation.
        var json = new JObject
        {
            ["asset"] = new JObject { ["version"] = "2.0" },
            ["extensionsUsed"] = new JArray("VRMC_vrm_animation"),
            ["buffers"] = new JArray(new JObject { ["byteLength"] = bin.Length }),
            ["bufferViews"] = new JArray(new JObject { ["buffer"] = 0, ["byteOffset"] = 0, ["byteLength"] = 8 }, new JObject { ["buffer"] = 0, ["byteOffset"] = 8, ["byteLength"] = 32 },
                                        new JObject { ["buffer"] = 0, ["byteOffset"] = 40, ["byteLength"] = 24 }),
            ["accessors"] = new JArray(
                new JObject { ["bufferView"] = 0, ["componentType"] = 5126, ["count"] = 2, ["type"] = "SCALAR" },
                new JObject { ["bufferView"] = 1, ["componentType"] = 5126, ["count"] = 2, ["type"] = "VEC4" },
                new JObject { ["bufferView"] = 2, ["componentType"] = 5126, ["count"] = 2, ["type"] = "VEC3" }),
            ["nodes"] = new JArray(new JObject { ["name"] = "hips", ["translation"] = new JArray(0, 0.9, 0), ["children"] = new JArray(1) }, new JObject { ["name"] = "leftUpperArm" }),
            ["scene"] = 0, ["scenes"] = new JArray(new JObject { ["nodes"] = new JArray(0) }),
            ["animations"] = new JArray(new JObject
            {
                ["channels"] = new JArray(new JObject { ["sampler"] = 0, ["target"] = new JObject { ["node"] = 1, ["path"] = "rotation" } },
                                          new JObject { ["sampler"] = 1, ["target"] = new JObject { ["node"] = 0, ["path"] = "translation" } }),
                ["samplers"] = new JArray(new JObject { ["input"] = 0, ["output"] = 1, ["interpolation"] = "LINEAR" },
                                          new JObject { ["input"] = 0, ["output"] = 2, ["interpolation"] = "LINEAR" }),
            }),
            ["extensions"] = new JObject
            {
                ["VRMC_vrm_animation"] = new JObject
                {
                    ["specVersion"] = "1.0",
                    ["humanoid"] = new JObject { ["humanBones"] = new JObject { ["hips"] = new JObject { ["node"] = 0 }, ["leftUpperArm"] = new JObject { ["node"] = 1 } } },
                },
            },
        };
        // Defaults to wave.vrma; as with Vrm, a second call with the same name overwrites the
        // file.
        var path = Path.Combine(Dir, file + ".vrma");
        File.WriteAllBytes(path, Glb(json, bin));
        return path;
    }
}
