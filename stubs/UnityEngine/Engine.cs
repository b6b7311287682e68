// Stand-in for the Unity player, the part that no Unity API shows: it runs frames in Unity's order, clears the
// scene, and calls the scripts' message methods by name. Not a rebuilt engine: nothing is drawn, and the only
// physics is Physics.Raycast and trigger enters between box colliders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static float fixedTime;

        /// <summary>Empties the scene and sets time and input back to their start.</summary>
        public static void Clear()
        {
            objects.Clear();
            destroying.Clear();
            invokes.Clear();
            coroutines.Clear();
            touching.Clear();
            fixedTime = 0;
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
            Input.EndFrame();
        }

        /// <summary>Runs one frame of deltaTime real seconds: Start, FixedUpdate steps with trigger enters, Update,
        /// due Invokes and coroutines, LateUpdate, then the destroys.</summary>
        public static void Frame(float deltaTime)
        {
            Time.realtimeSinceStartup += deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            // Unlike Unity, there is no Time.maximumDeltaTime cap: a long frame runs every fixed
            // step it is owed.
            for (float step = Time.deltaTime; fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f; fixedTime += Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                Call("FixedUpdate");
                Triggers();
                Time.deltaTime = step;
            }
            Call("Update");
            foreach (var invoke in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(invoke);
                if (!invoke.owner.gameObject.destroyed) Send(invoke.owner, invoke.method);
            }
            foreach (var coroutine in coroutines.Where(c => c.due <= Time.time).ToList())
            {
                coroutines.Remove(coroutine);
                Resume(coroutine.owner, coroutine.routine);
            }
            Call("LateUpdate");
            foreach (GameObject gone in destroying.Distinct().ToList())
                Remove(gone);
            destroying.Clear();
            Input.EndFrame();
        }

        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(o => !o.destroyed && o.activeInHierarchy);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy && !behaviour.gameObject.destroyed)
                    Send(behaviour, message);
        }

        internal static void Awake(MonoBehaviour behaviour)
        {
            if (behaviour.awoken || !behaviour.gameObject.activeInHierarchy) return;
            behaviour.awoken = true;
            Send(behaviour, "Awake");
        }

        /// <summary>Calls the named method, of any access, looked up from the most derived type down. An exception
        /// is printed and the frame goes on, as in Unity.</summary>
        internal static object Send(MonoBehaviour behaviour, string name, object arg = null)
        {
            Type type = behaviour.GetType();
            MethodInfo method;
            if (!methods.TryGetValue((type, name), out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
                methods[(type, name)] = method;
            }
            if (method == null) return null;
            try
            {
                return method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine != null && routine.MoveNext())
            {
                // Any yielded value other than WaitForSeconds waits only until the next frame,
                // whereas Unity waits for a yielded Coroutine to finish.
                var wait = routine.Current as WaitForSeconds;
                coroutines.Add((owner, routine, Time.time + (wait == null ? 0 : wait.seconds)));
            }
        }

        /// <summary>OnTriggerEnter on both objects when two box colliders begin to overlap and one is a trigger.</summary>
        static void Triggers()
        {
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            List<BoxCollider> boxes = Colliders().ToList();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    // Unity raises trigger events only when one of the pair has a Rigidbody, and
                    // also sends OnTriggerStay and OnTriggerExit; this stub needs no Rigidbody and
                    // sends only OnTriggerEnter.
                    if (!(a.isTrigger || b.isTrigger) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            // Boxes stay axis-aligned and unscaled here, whereas Unity turns and scales a
            // BoxCollider with its transform.
            Vector3 distance = a.transform.position + a.center - b.transform.position - b.center;
            Vector3 reach = (a.size + b.size) * 0.5f;
            return Math.Abs(distance.x) < reach.x && Math.Abs(distance.y) < reach.y && Math.Abs(distance.z) < reach.z;
        }

        internal static IEnumerable<BoxCollider> Colliders()
        {
            return Live().SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled);
        }

        static void Remove(GameObject gone)
        {
            foreach (Transform child in gone.transform.children.ToList())
                Remove(child.gameObject);
            foreach (MonoBehaviour behaviour in gone.components.OfType<MonoBehaviour>().Where(b => b.awoken))
                Send(behaviour, "OnDestroy");
            gone.destroyed = true;
            gone.transform.parent = null;
            objects.Remove(gone);
        }
    }
}
