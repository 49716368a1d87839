// The host program's part that the Unity engine plays, in place of the editor and the player: the
// scene list by build index, the frame loop and the inspector setting serialized fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// One scene builder per build index, as Build Settings list the scenes.
        /// </summary>
        public static Action[] Scenes;

        /// <summary>
        /// The loaded scene's objects. A prefab is not among them, so its scripts never start.
        /// </summary>
        public static readonly List<GameObject> Loaded = new List<GameObject>();

        public static bool HasQuit;

        internal static double now;
        internal static readonly List<(Object obj, double at)> removals = new List<(Object, double)>();

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Load(int buildIndex)
        {
            foreach (GameObject go in Loaded.ToArray()) go.Remove();
            Scenes[buildIndex]();
        }

        public static void Prefab(GameObject go)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>()) Loaded.Remove(t.gameObject);
        }

        /// <summary>
        /// Sets a serialized field by name as a scene file does, then runs OnValidate as the inspector does.
        /// </summary>
        public static void Set(Object target, string field, object value)
        {
            target.GetType().GetField(field, Members).SetValue(target, value);
            Call(target, "OnValidate");
        }

        /// <summary>
        /// Runs frames until count is reached or the application quits.
        /// </summary>
        public static void Frames(int count)
        {
            for (int i = 0; i < count && !HasQuit; i++) Frame();
        }

        static void Frame()
        {
            MonoBehaviour[] behaviours = Loaded.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour b in behaviours.Where(b => b && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b)) Call(b, "Update");
            now += Time.deltaTime;
            Tween.Step();
            foreach (var due in removals.Where(r => r.at <= now).ToArray())
            {
                removals.Remove(due);
                due.obj.Remove();
            }
        }

        static void Call(object target, string method) =>
            target.GetType().GetMethod(method, Members, Type.EmptyTypes)?.Invoke(target, null);
    }
}
