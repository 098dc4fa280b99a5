// Stand-in for the game engine's built-in components: Camera and Physics.Raycast, colliders,
// Rigidbody, MeshRenderer, audio, textures, GUIText, Animator and NavMeshAgent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        // The active, enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = g.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        float aspect { get { return (float)Screen.width / Screen.height; } }
        float tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((p.x / (p.z * tan * aspect) + 1f) * 0.5f * Screen.width, (p.y / (p.z * tan) + 1f) * 0.5f * Screen.height, p.z);
        }

        Vector3 ViewDirection(Vector3 screen)
        {
            return new Vector3((screen.x / Screen.width * 2f - 1f) * tan * aspect, (screen.y / Screen.height * 2f - 1f) * tan, 1f);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * (ViewDirection(position) * position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            // The ray starts at the camera's position, where the engine starts it on the near clip
            // plane.
            return new Ray(transform.position, transform.rotation * ViewDirection(position));
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Collision { }

    public static class Physics
    {
        // The nearest enabled box collider of an active object that the ray meets.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (GameObject g in Engine.Live())
            {
                BoxCollider box = g.GetComponent<BoxCollider>();
                if (box == null || !box.enabled || !g.activeInHierarchy) continue;
                Transform t = g.transform;
                Quaternion back = Quaternion.Inverse(t.rotation);
                Vector3 scale = t.lossyScale;
                Vector3 o = Vector3.Unscale(back * (ray.origin - t.position), scale) - box.center;
                Vector3 d = Vector3.Unscale(back * ray.direction, scale);
                float enter = 0f, exit = float.MaxValue;
                float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, half = { box.size.x / 2f, box.size.y / 2f, box.size.z / 2f };
                for (int k = 0; k < 3 && enter <= exit; k++)
                {
                    if (Math.Abs(ds[k]) < 1e-9f)
                    {
                        if (Math.Abs(os[k]) > half[k]) enter = float.MaxValue;
                        continue;
                    }
                    float a = (-half[k] - os[k]) / ds[k], b = (half[k] - os[k]) / ds[k];
                    enter = Math.Max(enter, Math.Min(a, b));
                    exit = Math.Min(exit, Math.Max(a, b));
                }
                // enter starts at 0, so a box the ray starts inside is hit at distance 0, where
                // the engine's Raycast ignores colliders that contain the ray's origin.
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    // Only transform is set; the engine's RaycastHit also gives the point, normal,
                    // distance and collider.
                    hitInfo = new RaycastHit { transform = t };
                }
            }
            return nearest < float.MaxValue;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool loop, mute;

        public void PlayOneShot(AudioClip clip) { Debug.Log("[sound] " + clip.name + (mute ? " (muted)" : "")); }
        public void Stop() { Debug.Log("[sound] " + name + " stops"); }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;

        internal override void Cloned() { parameters = new Dictionary<string, object>(parameters); }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        // A trigger stays set until the state machine uses it; here nothing uses it, so it reads true.
        public void SetTrigger(string name) { parameters[name] = true; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
    }

    // Moves its object straight toward the destination; there is no mesh to path around.
    public class NavMeshAgent : Behaviour
    {
        Vector3 target, asked;
        bool hasPath, stopped;
        public float speed = 3.5f;

        // A path asked for is made at the agent's next move; until then remainingDistance reads the old one.
        public bool pathPending { get; private set; }

        public Vector3 destination
        {
            get { return asked; }
            set { asked = value; pathPending = true; }
        }

        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0f; } }

        public void Stop(bool stopUpdates) { stopped = true; }
        public void Stop() { stopped = true; }
        public void Resume() { stopped = false; }

        /// <summary>
        /// The agent moves at full speed from its first step and stops exactly on the target, where
        /// the engine's agent speeds up by its acceleration and avoids other agents.
        /// </summary>
        internal void Move(float dt)
        {
            if (pathPending) { target = asked; hasPath = true; pathPending = false; }
            if (!hasPath || stopped || speed <= 0f) return;
            Vector3 left = target - transform.position;
            float step = speed * dt;
            transform.position = left.magnitude <= step ? target : transform.position + left.normalized * step;
        }
    }
}
