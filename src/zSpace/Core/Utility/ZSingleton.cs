/*
 * Keeps one static instance of a MonoBehaviour type. The Instance getter finds one in the scene on
 * demand, Awake registers the first component and removes the game object of any later one, and
 * OnDestroy or OnApplicationQuit clear the slot so another instance can register.
 */
using UnityEngine;

namespace zSpace.Core.Utility
{
    /***************************************************************************
     *  Represents a generic Singleton that is instantiated from a gameobject.
     **/
    [DisallowMultipleComponent()]
    public class ZSingleton<T>
        : MonoBehaviour
        where T : MonoBehaviour
    {
        //_members_
        private static T s_instance;

        //_properties_
        public static T Instance
        {
            get
            {
                // If no active T exists, FindObjectOfType returns null and the search runs again
                // on the next call.
                if (ZSingleton<T>.s_instance == null)
                {
                    ZSingleton<T>.s_instance = FindObjectOfType<T>();
                }

                return ZSingleton<T>.s_instance;
            }
        }

        //_methods_
        protected virtual void Awake()
        {
            // A duplicate is removed, but the registered instance stays because the slot below is
            // already filled.
            if (ZSingleton<T>.s_instance != null && ZSingleton<T>.s_instance != this)
            {
                Debug.LogWarning(string.Format("[{0}] Trying to instantiate a second instance of singleton class.", GetType()) + " Additional instances of script are" + " being removed from '" + name + "'. Please have one active instance of the" + " game object only...", this);

                if (Application.isEditor)
                {
                    DestroyImmediate(gameObject);
                }
                else
                {
                    Destroy(gameObject);
                }
            }

            if (ZSingleton<T>.s_instance == null)
            {
                ZSingleton<T>.s_instance = this as T;
            }
        }

        protected virtual void OnDestroy()
        {
            // Only the registered instance clears the slot, so destroying a duplicate leaves the
            // registration in place.
            if (ZSingleton<T>.s_instance == this)
            {
                ZSingleton<T>.s_instance = null;
            }
        }

        protected virtual void OnApplicationQuit()
        {
            if (ZSingleton<T>.s_instance == this)
            {
                ZSingleton<T>.s_instance = null;
            }
        }
    }
}
