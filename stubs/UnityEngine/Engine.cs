// Stand-in for the Unity player's loop. Not part of Unity's API: the player (player/) and the
// tests drive the scripts through it. It keeps the scene's objects, runs every Awake, then every
// Start, then each frame Update, coroutines, OnAnimatorIK, LateUpdate, deferred Destroy and the
// end-of-frame coroutines, as Unity orders them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        public static bool Booted { get; private set; }
        public static float FrameTime = 1f / 60f;
        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed).ToList();

        /// <summary>Forgets the whole scene (tests start each from a new one).</summary>
        public static void Reset()
        {
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear();
            Booted = false;
            Time.Reset();
            Input.ReleaseAll();
            RenderSettings.skybox = null;
            RenderTexture.active = null;
        }

        internal static void Register(GameObject go) => objects.Add(go);

        // ---- the player's input (read-only to scripts) ----
        public static void Press(KeyCode k) => Input.Press(k);
        public static void Release(KeyCode k) => Input.Release(k);
        public static void SetMouse(Vector3 position, float axisX, float axisY)
        {
            Input.mousePosition = position;
            Input.SetAxis("Mouse X", axisX);
            Input.SetAxis("Mouse Y", axisY);
        }
        /// <summary>An input axis ("Mouse ScrollWheel") for this frame.</summary>
        public static void SetAxis(string name, float value) => Input.SetAxis(name, value);

        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            behaviours.Add(mb);
            if (Booted && mb.gameObject.activeInHierarchy) Awake(mb);
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (!Booted) return;
            foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (!mb.gameObject.activeInHierarchy && active) continue;
                if (active && !mb.awoken) Awake(mb);
                else if (mb.awoken && mb.enabled) Call(mb, active ? "OnEnable" : "OnDisable");
            }
        }

        static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled) Call(mb, "OnEnable");
        }

        /// <summary>Scene loaded: every Awake of the active objects, then every Start.</summary>
        public static void Boot()
        {
            Booted = true;
            SynchronizationContext.SetSynchronizationContext(new UnityContext());
            for (int i = 0; i < behaviours.Count; i++)
            {
                var mb = behaviours[i];
                if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Awake(mb);
            }
            RunStarts();
        }

        static void RunStarts()
        {
            for (int i = 0; i < behaviours.Count; i++)
            {
                var mb = behaviours[i];
                if (mb.started || !mb.awoken || mb.destroyed || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                if (Call(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
            }
        }

        /// <summary>One frame of the player loop.</summary>
        public static void Frame()
        {
            if (!Booted) Boot();
            Time.Advance(FrameTime);
            RunStarts();
            Each("Update");
            Resume(c => c.waiting == null || (c.waiting is WaitForSeconds && Time.time >= c.resumeAt) || (c.waiting is Coroutine inner && inner.done));
            foreach (var anim in objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.GetComponents<Animator>()).ToList())
            {
                // OnAnimatorIK is sent once per frame with layer index 0 to every Animator that
                // has a controller. Unity calls it once for each layer whose IK Pass is enabled,
                // passing that layer's index, so scripts that branch on the layer only ever see
                // layer 0 here.
                if (!anim.enabled || anim.runtimeAnimatorController == null) continue;
                foreach (var mb in anim.GetComponents<MonoBehaviour>())
                    if (mb.isActiveAndEnabled && mb.started) Call(mb, "OnAnimatorIK", 0);
            }
            Each("LateUpdate");
            FlushDestroy();
            foreach (var cam in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Camera>()).ToList())
                if (cam.enabled) cam.Render();
            Resume(c => c.waiting is WaitForEndOfFrame);
            FlushDestroy();
            Input.EndFrame();
        }

        static void Each(string message)
        {
            foreach (var mb in behaviours.ToList())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, message);
        }

        public static object Call(MonoBehaviour mb, string name, params object[] args)
        {
            var m = Find(mb.GetType(), name, args.Length);
            if (m == null && args.Length > 0 && (m = Find(mb.GetType(), name, 0)) != null) args = new object[0];
            if (m == null) return null;
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Report(mb, name, e.InnerException); return null; }
        }

        /// <summary>Where an exception in a script goes; Unity logs it and carries on.</summary>
        public static Action<string> ErrorLog = s => Console.Error.WriteLine(s);
        public static readonly List<string> Errors = new List<string>();
        public static void Report(MonoBehaviour mb, string where, Exception e) => Report($"{mb.GetType().Name}.{where}", e);
        public static void Report(string where, Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            var text = $"{e.GetType().Name} in {where}: {e.Message}";
            Errors.Add(text + "\n" + e.StackTrace);
            ErrorLog(text);
        }

        static MethodInfo Find(Type t, string name, int argc)
        {
            if (methods.TryGetValue((t, name + argc), out var m)) return m;
            for (var k = t; k != null && k != typeof(MonoBehaviour) && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
            return methods[(t, name + argc)] = m;
        }

        public static void Send(GameObject go, string message)
        {
            foreach (var mb in go.GetComponents<MonoBehaviour>())
                if (mb.isActiveAndEnabled) Call(mb, message);
        }

        /// <summary>As Unity's: continuations run on the main thread, an async void's exception is logged.</summary>
        sealed class UnityContext : SynchronizationContext
        {
            /// <summary>
            /// Post runs the continuation at once on the posting thread, whereas Unity's own
            /// context queues posted work and runs it later on the main thread during the player
            /// loop, so awaits here resume synchronously.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => Send(d, state);
            public override void Send(SendOrPostCallback d, object state)
            {
                try { d(state); }
                catch (Exception e) { Errors.Add(e.ToString()); ErrorLog($"{e.GetType().Name} (async): {e.Message}"); }
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }
        internal static void StopCoroutine(Coroutine c) { if (c != null) { c.done = true; coroutines.Remove(c); } }
        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines.Where(c => c.owner == (object)owner).ToList()) StopCoroutine(c);
        }

        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (var c in coroutines.ToList())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { StopCoroutine(c); continue; }
                if (ready(c)) Step(c);
            }
        }

        static void Step(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                bool more;
                var top = c.stack.Peek();
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(c.owner, "coroutine", e); more = false; c.stack.Clear(); }
                if (!more) { if (c.stack.Count > 0) c.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waiting = y;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object o) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }
        static void FlushDestroy()
        {
            var list = destroyQueue.ToList();
            destroyQueue.Clear();
            foreach (var o in list) DestroyNow(o);
        }
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList()) DestroyComponent(c);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (o is Transform t) DestroyNow(t.gameObject);
            else if (o is Component c) { DestroyComponent(c); c.gameObject.components.Remove(c); }
            else o.destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.awoken && mb.isActiveAndEnabled) Call(mb, "OnDisable");
                if (mb.awoken) Call(mb, "OnDestroy");
                behaviours.Remove(mb);
                foreach (var co in coroutines.Where(x => x.owner == (object)mb).ToList()) StopCoroutine(co);
            }
            c.destroyed = true;
        }

        // ---- Find ----
        internal static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name.StartsWith("/");
            var parts = name.TrimStart('/').Split('/');
            foreach (var go in objects)
            {
                if (go.destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                var t = go.transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.parent;
                    ok = t != null && t.name == parts[i];
                }
                if (ok && rooted && t.parent != null) ok = false;
                if (ok) return go;
            }
            return null;
        }
    }
}
