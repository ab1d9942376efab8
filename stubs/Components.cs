// A plain stand-in for the Unity engine, not the engine itself: the components and UI parts that the
// scripts in src/ call, with no physics, sound, animation or rendering behind them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1;
        public bool isKinematic;
        public Vector2 totalForce { get; private set; }
        public float totalTorque { get; private set; }

        /// <summary>
        /// This only adds to totalForce, which is never reset. Unlike Unity, no velocity or
        /// position change ever follows from it, and AddTorque below likewise only sums.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            totalForce = new Vector2(totalForce.x + force.x, totalForce.y + force.y);
        }

        public void AddTorque(float torque)
        {
            totalTorque += torque;
        }
    }

    public class HingeJoint2D : Behaviour
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class AudioSource : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public enum ParticleSystemRenderMode
    {
        Billboard,
        Stretch
    }

    public class ParticleSystemRenderer : Component
    {
        public ParticleSystemRenderMode renderMode;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
