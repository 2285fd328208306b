// Stand-in for Unity's engine (UnityEngine), not the engine: only the members the game's scripts
// call, plus the few a host needs to build a scene and run frames (see Engine.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object is false and equals null.
        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return (object)a == b || (!a && !b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return o is Object other && this == other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object o)
        {
            // Destruction is immediate in this stub, where Unity defers it to the end of the
            // frame. A destroyed component also stays in its object's list here, whereas Unity
            // removes it.
            o.destroyed = true;
            Engine.objects.Remove(o as GameObject);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            ((GameObject)o).keepOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keepOnLoad;

        public Transform transform { get; }

        public bool activeInHierarchy
        {
            get { return active && !destroyed; }
        }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            // Deactivating calls no OnDisable here, unlike Unity.
            if (value && !active)
            {
                active = true;
                Engine.Enable(this);
            }
            active = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Active objects only, as in Unity.
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.active && o.name == name);
        }

        /// <summary>
        /// A message that no component receives is silently dropped here, where Unity logs an error
        /// by default.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray())
                Engine.Call(component, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
    }
}
