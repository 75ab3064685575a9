// Stand-in for the game engine's object model (Object, GameObject, components, behaviours, Transform).
// The engine is the host and is not rebuilt: this plain replacement only lets the game's scripts run.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0.0f);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.Destroy(obj, t);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only GameObjects can be cloned here and anything else throws InvalidCastException;
            // Unity also accepts a Component, clones its GameObject and returns the copied
            // component.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)", false);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.active = source.active;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    // Copies are shallow, so fields of a copied component still point at the
                    // original's objects; Unity remaps references inside the cloned object to the
                    // clone.
                    copy.Attach(component.Clone());
                }
            }
            Engine.Add(copy);
            return copy;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal bool inScene;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool join)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (join)
            {
                Engine.Add(this);
            }
        }

        public bool activeInHierarchy
        {
            get { return active && inScene && !destroyed; }
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        /// <summary>
        /// Only activation calls into the engine; unlike Unity, turning a GameObject off calls no
        /// OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wake = value && !active;
            active = value;
            if (wake)
            {
                Engine.Wake(this, true);
            }
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.Find(c => type.IsInstanceOfType(c));
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            Attach(component);
            Engine.Wake(this, false);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            component.name = name;
            components.Add(component);
        }

        public void SendMessage(string methodName)
        {
            if (!Engine.Broadcast(this, methodName, new object[0]))
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An unknown tag just yields null here; Unity throws for a tag that is not defined.
            return Engine.scene.Find(go => go.activeInHierarchy && go.tag == tag);
        }
    }

    public class Component : Object
    {
        internal bool awake;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        internal virtual bool isEnabled
        {
            get { return true; }
        }

        internal Component Clone()
        {
            Component copy = (Component)MemberwiseClone();
            copy.awake = false;
            copy.started = false;
            copy.destroyed = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            // Turning a behaviour off calls no OnDisable here, unlike Unity.
            set
            {
                bool turnedOn = value && !on;
                on = value;
                if (turnedOn && awake && gameObject.activeInHierarchy)
                {
                    Engine.Call(this, "OnEnable");
                }
            }
        }

        internal override bool isEnabled
        {
            get { return on; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        public Vector3 localEulerAngles { get; set; }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(localEulerAngles); }
            set { localEulerAngles = value.eulerAngles; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // The angles add up without wrapping, so 350 plus 20 reads back as 370; Unity's
            // localEulerAngles reads back within 0 to 360.
            localEulerAngles = localEulerAngles + new Vector3(xAngle, yAngle, zAngle);
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
            if (flat == 0 && d.y == 0)
            {
                return;
            }
            float pitch = (float)(-Math.Atan2(d.y, flat) * 180 / Math.PI);
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
            localEulerAngles = new Vector3(pitch, yaw, 0);
        }
    }
}
