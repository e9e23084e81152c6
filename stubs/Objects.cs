// Stand-in for Unity's object model: game objects, their components and the messages the engine sends them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Removes a game object and its colliders from the scene at once.</summary>
        public static void Destroy(Object obj)
        {
            // Unity destroys the object itself after the current Update loop; this stub only
            // removes its box colliders from the physics list, leaves the object usable, and
            // ignores any Object that is not a GameObject.
            if (obj is GameObject gameObject)
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is BoxCollider box)
                    {
                        Physics.boxes.Remove(box);
                    }
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * new Vector3(0, 1, 0);
    }

    public class GameObject : Object
    {
        public string name;
        public int layer;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is BoxCollider box)
            {
                Physics.boxes.Add(box);
            }
            return component;
        }

        /// <summary>Calls the method of that name, of any visibility, on every component that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
                    received = true;
                }
            }
            // Unity logs an error when a required receiver is missing; this stub throws instead,
            // so a test fails at once.
            if (!received)
            {
                throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name + "!");
            }
        }
    }

    public static class Time
    {
        /// <summary>Seconds the last frame took; the host running the frames sets it.</summary>
        public static float deltaTime = 0.02f;
    }
}
