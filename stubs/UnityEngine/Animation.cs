// Stand-in for Unity's animation types. The Animator stores IK goals, hints, look-at, bone
// rotations and its state (Play, speed) and solves nothing; Animation keeps its clip state.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HumanBodyBones
    {
        Hips, LeftUpperLeg, RightUpperLeg, LeftLowerLeg, RightLowerLeg, LeftFoot, RightFoot, Spine, Chest, Neck, Head,
        LeftShoulder, RightShoulder, LeftUpperArm, RightUpperArm, LeftLowerArm, RightLowerArm, LeftHand, RightHand,
        LeftToes, RightToes, LeftEye, RightEye, Jaw, UpperChest = 54, LastBone = 55
    }
    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }
    public enum AvatarIKHint { LeftKnee, RightKnee, LeftElbow, RightElbow }
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }

    public class RuntimeAnimatorController : Object { }
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    }
    /// <summary>
    /// length is writable here with a default of 1, whereas in Unity it is read-only.
    /// </summary>
    public class AnimationClip : Object { public float length { get; set; } = 1f; }

    public struct AnimatorStateInfo
    {
        public int nameHash { get; internal set; }
        public int fullPathHash => nameHash;
        public float normalizedTime { get; internal set; }
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<HumanBodyBones, Transform> boneMap = new Dictionary<HumanBodyBones, Transform>();
        public readonly Dictionary<AvatarIKGoal, (Vector3 position, Quaternion rotation, float positionWeight, float rotationWeight)> Goals =
            new Dictionary<AvatarIKGoal, (Vector3, Quaternion, float, float)>();
        public readonly Dictionary<AvatarIKHint, (Vector3 position, float weight)> Hints = new Dictionary<AvatarIKHint, (Vector3, float)>();
        public readonly Dictionary<HumanBodyBones, Quaternion> BoneRotations = new Dictionary<HumanBodyBones, Quaternion>();
        AnimatorStateInfo state = new AnimatorStateInfo { nameHash = StringToHash("Idle") };

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public float speed { get; set; } = 1f;
        public Vector3 LookAtPosition { get; private set; }
        public (float weight, float body, float head, float eyes, float clamp) LookAtWeight { get; private set; }

        /// <summary>
        /// This uses string.GetHashCode, which .NET may randomize per process, unlike Unity's fixed
        /// hash, so these hashes must not be stored or compared across runs.
        /// </summary>
        public static int StringToHash(string name) => name.GetHashCode();
        public Transform GetBoneTransform(HumanBodyBones bone) => boneMap.TryGetValue(bone, out var t) ? t : null;
        public void SetBone(HumanBodyBones bone, Transform t) => boneMap[bone] = t;

        /// <summary>
        /// The layer is ignored, and one state is shared by all layers, changed only by Play. Unity
        /// keeps a state per layer and advances normalizedTime, which here stays at the value Play
        /// set.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => state;
        public void Play(int stateNameHash, int layer, float normalizedTime) => state = new AnimatorStateInfo { nameHash = stateNameHash, normalizedTime = normalizedTime };
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => Play(StringToHash(stateName), layer, normalizedTime);

        (Vector3, Quaternion, float, float) Goal(AvatarIKGoal g) => Goals.TryGetValue(g, out var v) ? v : (Vector3.zero, Quaternion.identity, 0f, 0f);
        public void SetIKPosition(AvatarIKGoal g, Vector3 p) { var v = Goal(g); v.Item1 = p; Goals[g] = v; }
        public void SetIKRotation(AvatarIKGoal g, Quaternion r) { var v = Goal(g); v.Item2 = r; Goals[g] = v; }
        public void SetIKPositionWeight(AvatarIKGoal g, float w) { var v = Goal(g); v.Item3 = w; Goals[g] = v; }
        public void SetIKRotationWeight(AvatarIKGoal g, float w) { var v = Goal(g); v.Item4 = w; Goals[g] = v; }
        public Vector3 GetIKPosition(AvatarIKGoal g) => Goal(g).Item1;
        public void SetIKHintPosition(AvatarIKHint h, Vector3 p) => Hints[h] = (p, Hints.TryGetValue(h, out var v) ? v.weight : 0f);
        public void SetIKHintPositionWeight(AvatarIKHint h, float w) => Hints[h] = (Hints.TryGetValue(h, out var v) ? v.position : Vector3.zero, w);
        public void SetLookAtPosition(Vector3 p) => LookAtPosition = p;
        public void SetLookAtWeight(float weight, float bodyWeight = 0f, float headWeight = 1f, float eyesWeight = 0f, float clampWeight = 0.5f) =>
            LookAtWeight = (weight, bodyWeight, headWeight, eyesWeight, clampWeight);
        public void SetBoneLocalRotation(HumanBodyBones bone, Quaternion r) => BoneRotations[bone] = r;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public float time { get; set; }
        public bool Play() { isPlaying = clip != null; return isPlaying; }
        public void Rewind() => time = 0;
    }

    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public void Play() { }
        public void PlayOneShot(AudioClip c) { }
    }
}
