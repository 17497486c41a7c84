// A plain stand-in for the Unity engine, which is not rebuilt here: objects, components and the
// renderer, which draws nothing. The host's part makes the GameObjects and sends the messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        private static readonly List<GameObject> made = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        public string tag;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            this.activeSelf = true;
            this.transform = this.AddComponent<Transform>();
            GameObject.made.Add(this);
        }

        public bool activeSelf { get; private set; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)this.GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return this.components.Find(type.IsInstanceOfType);
        }

        public void SetActive(bool value)
        {
            this.activeSelf = value;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // The newest match, so that a scene built later is found before an earlier one.
            return GameObject.made.FindLast(o => o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return this.gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return this.gameObject.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        // With no parents, the local rotation is also the rotation.
        public Quaternion localRotation = Quaternion.Euler(0, 0, 0);

        public Vector3 TransformDirection(Vector3 direction)
        {
            return this.localRotation * direction;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// A perspective camera at its transform, looking along its z with a 60 degree field of view
        /// and the screen's aspect: screen x, y go to the plane position.z units ahead.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = position.z * (float)Math.Tan(Math.PI / 6);
            float halfWidth = halfHeight * Screen.width / Screen.height;
            Vector3 ahead = new Vector3((position.x * 2 / Screen.width - 1) * halfWidth, (position.y * 2 / Screen.height - 1) * halfHeight, position.z);
            return this.transform.localRotation * ahead + this.transform.position;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class WaitForSeconds
    {
        // The host resumes the coroutine once this much of Time.time has passed.
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
