/*
 * Gives each derived component type T one shared static instance. If no instance has been
 * constructed, the first access adds T as a component on the SingletonManager object.
 * ExecuteAfterCoroutine runs an action once a given coroutine has finished.
 */
using UnityEngine;
using System;
using System.Collections;

public class Singleton<T> : MonoBehaviour where T : class
{
    // Protected instance field
    protected static T _instance = null;

    // Constructor
    public Singleton() {
        // Each construction overwrites the shared reference, so the most recently constructed T
        // becomes the instance.
        _instance = this as T;
    }

    // Instance property
    public static T Instance
    {
        get {
            if (_instance == null) {
                _instance = SingletonManager.gameObject.AddComponent(typeof(T))as T;
            }

            return _instance;
        }
    }

    public static void Instantiate()
    {
        // Reading Instance forces the component to be created ahead of first use.
        _instance = Instance;
    }

    public void ExecuteAfterCoroutine(IEnumerator coroutine, Action action)
    {
        StartCoroutine(ExecuteAfterCoroutineActual(coroutine, action));
    }

    public IEnumerator ExecuteAfterCoroutineActual(IEnumerator coroutine, Action action)
    {
        // Yielding the started coroutine suspends here until it completes, so action runs only
        // after it.
        yield return StartCoroutine(coroutine);
        action();
    }
}
