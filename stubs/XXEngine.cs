// Small working replacement for the maker's XXEngine framework, written from the project's calls.
using System;
using UnityEngine;

namespace XXEngine
{
    public static class UnityExtend
    {
        /// <summary>
        /// The first descendant with that name, depth first; null if none.
        /// </summary>
        public static GameObject GetChildByName(GameObject parent, string name)
        {
            for (int i = 0; i < parent.transform.childCount; i++)
            {
                GameObject child = parent.transform.GetChild(i).gameObject;
                GameObject found = child.name == name ? child : GetChildByName(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static GameObject CreateLocalChildByPrefab(GameObject parent, GameObject prefab)
        {
            GameObject obj = UnityEngine.Object.Instantiate(prefab);
            obj.transform.SetParent(parent.transform);
            obj.transform.localPosition = new Vector3();
            return obj;
        }
    }

    public static class SResources
    {
        public static T Load<T>(string path) where T : UnityEngine.Object => Resources.Load<T>(path);
    }

    public static class Log
    {
        public static void Warning(string text)
        {
            Console.WriteLine(text);
        }
    }

    /// <summary>
    /// Instance makes the one T on first use.
    /// </summary>
    public class UnitySingleton<T> : MonoBehaviour where T : UnitySingleton<T>
    {
        private static T _instance;

        public static T Instance => _instance ?? new GameObject(typeof(T).Name).AddComponent<T>();

        protected virtual void Awake()
        {
            _instance = (T)this;
        }

        protected virtual void OnDestroy()
        {
            if (_instance == this)
            {
                _instance = null;
            }
        }
    }
}

namespace XXEngine.Component
{
}

namespace XXEngine.UI
{
}

namespace XXEngine.Scene
{
}
