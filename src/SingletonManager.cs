/*
 * Lazily creates one host object for singleton components and marks it to survive scene loads; if
 * it has been destroyed, Unity's null comparison makes the getter create a new one.
 */
using UnityEngine;

public class SingletonManager
{
    private static GameObject _gameObject = null;
    public static GameObject gameObject
    {
        get {
            if (_gameObject == null)
            {
                _gameObject = new GameObject("-SingletonManager");
                GameObject.DontDestroyOnLoad(_gameObject);
            }

            return _gameObject;
        }
    }
}
