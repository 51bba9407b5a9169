// Stand-in for the Unity engine (UnityEngine.dll), a host that is not rebuilt here: only the members
// that the game's scripts call. AddComponent calls Awake and, on an active object, OnEnable;
// SetActive calls OnEnable/OnDisable; SendMessage calls a method by name, public or not, on every
// component of the object, as the engine does for Start, Update and NGUI's OnClick. The host sets
// Time.deltaTime before each Update.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        /// <summary>
        /// Only a null reference counts as false in this stub; Unity's operator also gives false
        /// for an object that has been destroyed.
        /// </summary>
        public static implicit operator bool(Object o) {
            return !ReferenceEquals(o, null);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : class {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;

        public bool isActiveAndEnabled {
            get { return enabled && gameObject.activeSelf; }
        }
    }

    public class MonoBehaviour : Behaviour {
    }

    /// <summary>
    /// Plays the object's animation; there is no renderer, so playing only marks it as playing.
    /// </summary>
    public class Animation : Behaviour {
        public bool isPlaying;

        /// <summary>
        /// In this stub Play only sets the flag and reports success, while Unity's Play starts the
        /// default clip and gives false when there is none.
        /// </summary>
        public bool Play() {
            isPlaying = true;
            return true;
        }
    }

    public class GameObject : Object {
        public string name;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
        }

        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Call(component, "Awake");
            if (activeSelf && component is Behaviour behaviour && behaviour.enabled) {
                Call(component, "OnEnable");
            }
            return component;
        }

        public T GetComponent<T>() where T : class {
            foreach (Component component in components) {
                if (component is T found) {
                    return found;
                }
            }
            return null;
        }

        public void SetActive(bool value) {
            if (activeSelf == value) {
                return;
            }
            activeSelf = value;
            foreach (Component component in components.ToArray()) {
                if (component is Behaviour behaviour && behaviour.enabled) {
                    Call(component, value ? "OnEnable" : "OnDisable");
                }
            }
        }

        /// <summary>
        /// A method that no component has is skipped here without a word, whereas Unity's
        /// SendMessage by default logs an error when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName) {
            foreach (Component component in components.ToArray()) {
                Call(component, methodName);
            }
        }

        static void Call(Component component, string methodName) {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = component.GetType(); type != null; type = type.BaseType) {
                MethodInfo method = type.GetMethod(methodName, flags, null, Type.EmptyTypes, null);
                if (method != null) {
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public struct Color {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b) {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1f;
        }

        public override string ToString() {
            return FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
        }
    }

    public struct Vector3 {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Debug {
        public static void LogError(object message) {
            Console.Error.WriteLine(message);
        }
    }

    public static class Mathf {
        public static int RoundToInt(float f) {
            return (int) Math.Round(f);
        }

        public static float Max(float a, float b) {
            return Math.Max(a, b);
        }
    }

    public static class Time {
        /// <summary>
        /// In this stub this is a plain writable field, unlike Unity's read-only property.
        /// </summary>
        public static float deltaTime;
    }
}
