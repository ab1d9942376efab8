// A plain stand-in for the Unity engine, not the engine itself: the objects, components and player
// loop that the scripts in src/ call, and what the host (the example and the tests) needs to run them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            // The clone keeps the source's name, where Unity appends (Clone). Children are not
            // copied, and components are shallow memberwise copies rather than Unity's deep
            // copies.
            GameObject clone = new GameObject(source.name);
            clone.active = false;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    clone.Attach(component.Copy());
                }
            }
            clone.transform.position = position;
            clone.SetActive(source.activeSelf);
            return clone;
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
            {
                // Only GameObjects are accepted, where Unity also destroys components. Removal
                // waits for the Player.Frame in which Player.time reaches the due time; it then
                // deactivates the object and calls no OnDestroy.
                Player.destroys.Add(((GameObject)obj, Player.time + t));
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            scene.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf => active;

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            if (component is Transform replacement)
            {
                components.Remove(transform);
                transform = replacement;
            }
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script)
            {
                script.awoken = script.started = false;
                if (active)
                {
                    script.Enable();
                }
            }
        }

        internal List<MonoBehaviour> Scripts()
        {
            return components.OfType<MonoBehaviour>().ToList();
        }

        /// <summary>
        /// Only this object's scripts are switched. Unlike Unity, objects parented under it stay
        /// active.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            foreach (MonoBehaviour script in Scripts())
            {
                if (value)
                {
                    script.Enable();
                }
                else
                {
                    script.Disable();
                }
            }
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in Scripts())
            {
                script.Call(methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return scene.Find(obj => obj.active && obj.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field: setting it calls no OnEnable or OnDisable. Enable runs OnEnable
        /// whatever it holds, while Unity skips a disabled script.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(string methodName)
        {
            Player.Run(this, (IEnumerator)Call(methodName));
        }

        internal object Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        internal void Disable()
        {
            Call("OnDisable");
            Player.Stop(this);
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// This is a plain field, not derived from the parent, so children do not follow their
        /// parent's moves as they do in Unity.
        /// </summary>
        public Vector3 position;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get
            {
                return parentTransform;
            }
            set
            {
                parentTransform = value;
                value.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Translate(Vector3 translation)
        {
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            // Position is taken as the centre, and rotation, scale and pivot are ignored, though
            // Unity applies them. The corner order (bottom-left, top-left, top-right,
            // bottom-right) matches Unity's.
            float halfWidth = sizeDelta.x / 2, halfHeight = sizeDelta.y / 2;
            fourCornersArray[0] = new Vector3(position.x - halfWidth, position.y - halfHeight, position.z);
            fourCornersArray[1] = new Vector3(position.x - halfWidth, position.y + halfHeight, position.z);
            fourCornersArray[2] = new Vector3(position.x + halfWidth, position.y + halfHeight, position.z);
            fourCornersArray[3] = new Vector3(position.x + halfWidth, position.y - halfHeight, position.z);
        }
    }

    /// <summary>
    /// The player loop that the engine runs; the host calls Frame once a frame.
    /// </summary>
    public static class Player
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float resumeAt;
        }

        internal static float time;
        static int frameCount;
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(GameObject obj, float at)> destroys = new List<(GameObject, float)>();

        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frameCount;
            routine.resumeAt = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
        }

        internal static void Stop(MonoBehaviour owner)
        {
            routines.RemoveAll(routine => routine.owner == owner);
        }

        public static void Frame(float deltaTime)
        {
            ++frameCount;
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (MonoBehaviour script in GameObject.scene.SelectMany(obj => obj.Scripts()).ToList())
            {
                if (script.gameObject.active && script.enabled)
                {
                    if (!script.started)
                    {
                        script.started = true;
                        script.Call("Start");
                    }
                    script.Call("Update");
                }
            }
            foreach (Routine routine in routines.ToList())
            {
                if (routines.Contains(routine) && routine.frame < frameCount && time >= routine.resumeAt)
                {
                    Step(routine);
                }
            }
            foreach ((GameObject obj, float at) due in destroys.FindAll(due => time >= due.at))
            {
                due.obj.SetActive(false);
                GameObject.scene.Remove(due.obj);
                destroys.Remove(due);
            }
        }
    }
}
