// Stands in for Unity's scene objects: Object, GameObject, Component, Transform, MonoBehaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        internal virtual void Kill() { destroyed = true; }

        /// <summary>
        /// Unity destroys the object after t seconds; this stub ignores t and queues the object in
        /// Engine.doomed.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) { Engine.doomed.Add(obj); }

        public static Object Instantiate(Object original)
        {
            // Unlike Unity, which clones any Object, this stub casts the original to GameObject,
            // so a component or asset argument throws; the copied components are shallow
            // MemberwiseClone copies.
            GameObject from = (GameObject)original, copy = new GameObject(from.name + "(Clone)");
            copy.transform.position = from.transform.position;
            copy.transform.localScale = from.transform.localScale;
            copy.transform.localRotation = from.transform.localRotation;
            foreach (Component c in from.components)
                if (!(c is Transform)) copy.Attach(c.Copy());
            copy.SetActive(from.activeSelf);
            return copy;
        }

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class Component : Object
    {
        internal GameObject go;
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion localRotation = Quaternion.identity;
        // Rotation is not drawn by the stand-in.
        public void Rotate(float xAngle, float yAngle, float zAngle) { }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal bool Live { get { return !destroyed && go.activeSelf; } }
        public static void print(object message) { Console.WriteLine(message); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() where T : Component { return components.Find(c => c is T) as T; }

        public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

        internal Component Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour b) { b.started = false; Engine.behaviours.Add(b); }
            return c;
        }

        internal override void Kill()
        {
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            Engine.objects.Remove(this);
            Engine.behaviours.RemoveAll(b => b.go == this);
        }
    }
}
