// Stand-in for the smaller Unity namespaces the scripts import (Animations, AI, Networking,
// Windows, SceneManagement) and for Unity's Standard Assets image effects
// (UnityStandardAssets.ImageEffects): components that keep their settings; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Animations
{
    public struct ConstraintSource
    {
        public Transform sourceTransform { get; set; }
        public float weight { get; set; }
    }

    public class AimConstraint : Behaviour
    {
        readonly List<ConstraintSource> sources = new List<ConstraintSource>();
        public bool constraintActive { get; set; }
        public int sourceCount => sources.Count;
        public int AddSource(ConstraintSource source) { sources.Add(source); return sources.Count - 1; }
        public ConstraintSource GetSource(int index) => sources[index];
    }
}

namespace UnityEngine.AI { public class NavMeshAgent : Behaviour { } }
namespace UnityEngine.Networking { public class UnityWebRequest { } }
namespace UnityEngine.Windows { public static class CrashReporting { } }
namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name { get; internal set; } }
    /// <summary>
    /// This stub always returns a scene named SampleScene; Unity returns the scene that is actually
    /// loaded and active.
    /// </summary>
    public static class SceneManager { public static Scene GetActiveScene() => new Scene { name = "SampleScene" }; }
}

namespace UnityStandardAssets.ImageEffects
{
    using UnityEngine;
    public class PostEffectsBase : MonoBehaviour { }
    public class ColorCorrectionCurves : PostEffectsBase { public float saturation = 1f; }
    public class Bloom : PostEffectsBase { public float bloomIntensity = 0.5f; }
    public class EdgeDetection : PostEffectsBase { public float edgesOnly; }
}
