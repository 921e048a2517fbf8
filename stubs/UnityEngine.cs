// A plain stand-in for Unity's engine classes, holding only the members that src/ and example/
// call; it is not Unity. The example program plays the engine's part through it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public GameObject gameObject;

        public string name { get { return gameObject.name; } }
    }

    public class GameObject
    {
        private static readonly List<GameObject> all = new List<GameObject>();
        private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public string name;
        public GameObject parent;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            all.Add(this);
        }

        /// <summary>
        /// A root object's name, or a "Parent/Child" path from a root object; null when none fits.
        /// </summary>
        public static GameObject Find(string path)
        {
            GameObject found = null;
            foreach (string part in path.Split('/'))
            {
                GameObject parentObject = found;
                found = all.Find(o => o.parent == parentObject && o.name == part);
                if (found == null) { break; }
            }
            return found;
        }

        public MonoBehaviour GetComponent(Type type)
        {
            return components.Find(c => type.IsInstanceOfType(c));
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the named method, private ones too, on every component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// The Assets folder under the working directory, as in the editor, which runs in the project folder.
        /// </summary>
        public static string dataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Assets"); } }
    }
}
