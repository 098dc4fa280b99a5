// Stand-in for the waypoint movement plug-in: a path of waypoints, and a mover that walks its
// object along a path from currentPoint.
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints;
    }
}

public class hoMove : MonoBehaviour
{
    public SWS.PathManager pathContainer;
    public int currentPoint;
    public bool canCarWait;
    public float speed = 5f;
    bool moving;

    public void StartMove()
    {
        moving = true;
        Debug.Log("[path] " + name + " moves along " + pathContainer.name + " from point " + currentPoint);
    }

    void Update()
    {
        if (!moving || currentPoint >= pathContainer.waypoints.Length) return;
        Vector3 point = pathContainer.waypoints[currentPoint].position;
        Vector3 left = point - transform.position;
        float step = speed * Time.deltaTime;
        transform.position = left.magnitude <= step ? point : transform.position + left.normalized * step;
        if (transform.position == point) currentPoint++;
    }
}
