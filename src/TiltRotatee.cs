/*
 * Moves the object across its local x–z plane by device tilt, scaled by speed and frame time.
 */
using UnityEngine;

public class TiltRotatee : MonoBehaviour {
    public float speed = 10.0f;

    // Update is called once per frame
    void Update()
    {
        Vector3 dir = Vector3.zero;
        dir.x = -Input.acceleration.y;
        dir.z = Input.acceleration.x;

        // Only vectors longer than 1 are normalized, so (0.6, 0, 0.8) passes unchanged while (1,
        // 0, 1) becomes about (0.71, 0, 0.71).
        if (dir.sqrMagnitude > 1)
            dir.Normalize();

        dir *= Time.deltaTime;
        transform.Translate(dir * speed);

    }
}
