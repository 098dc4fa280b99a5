/*
 * Singleton component holding a touch-enabled flag and an integer touch value for other components
 * to share.
 */
using UnityEngine;

public class TouchManager : Singleton<TouchManager> {
    public bool canTouch;
    public int touchVal;
}
