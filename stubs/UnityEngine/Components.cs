// Stand-in for the Unity engine's built-in components (Rigidbody, SphereCollider, Animator,
// AudioSource) and assets (AudioClip, Sprite). A Rigidbody moves by its velocity each physics
// step under forces and drag, with no gravity and no collisions; sounds are logged, not played.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        bool kinematic;
        Vector3 force;
        public Vector3 velocity;
        public float drag;
        public float mass = 1;

        public bool isKinematic
        {
            get => kinematic;
            set { kinematic = value; if (value) velocity = default; }
        }

        /// <summary>Force acts over the next physics step, Impulse at once.</summary>
        public void AddForce(float x, float y, float z, ForceMode mode)
        {
            Vector3 f = new Vector3(x, y, z);
            if (mode == ForceMode.Impulse) velocity += f * (1 / mass);
            else force += f;
        }

        /// <summary>Accepted; rotation is not simulated.</summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode) { }

        internal void Step(float dt)
        {
            if (!kinematic)
            {
                velocity = (velocity + force * (dt / mass)) * System.Math.Max(0, 1 - drag * dt);
                transform.position += velocity * dt;
            }
            force = default;
        }
    }

    public class SphereCollider : Component
    {
        public bool enabled = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public string state;
        public float normalizedTime;

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            this.normalizedTime = normalizedTime;
        }

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip)
        {
            if (!mute) Debug.Log("Sound: " + clip);
        }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }
}
