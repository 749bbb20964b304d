/*
 * Generic lazy singleton for MonoBehaviours: instance returns the cached object, else finds one in
 * the scene, else creates a new GameObject named after T.
 */
using UnityEngine;

public abstract class Singletone<T> : MonoBehaviour where T : MonoBehaviour {
    
    private static T _instance;

    static Singletone() { }

    protected Singletone() { }

    public static T instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(T)) as T;
                if (_instance == null) {
                    _instance = new GameObject().AddComponent<T>();
                    _instance.gameObject.name = _instance.GetType().Name;
                }
            }
            return _instance;
        }
    }

    public static bool IsDestroyed {
        get {
            // Unity's null check also treats a destroyed object as null, so this turns true after
            // destruction.
            if (_instance == null)
                return true;
            return false;
        }
    }
}
