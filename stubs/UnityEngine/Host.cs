// Stand-in for the Unity engine (not the engine): the host's loop, played frame by frame, with the
// player's clicks and keys, and what it drew and logged.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<string> Drawn = new List<string>();
        public static readonly List<string> Log = new List<string>();
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static int frame;
        private static List<KeyCode> keys = new List<KeyCode>();
        private static Vector2? click;

        // The input of the next frame.
        public static void Click(float x, float y) => click = new Vector2(x, y);
        public static void Press(KeyCode key) => keys.Add(key);

        // Start, Update, the coroutines, then OnGUI, for each behaviour that is on.
        public static void Frame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.down = keys;
            keys = new List<KeyCode>();
            GUI.click = click;
            click = null;
            Drawn.Clear();
            foreach (MonoBehaviour b in On().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in On().Where(b => b.started)) b.Call("Update");
            foreach (MonoBehaviour b in On())
            {
                foreach (Coroutine c in b.routines.ToArray()) c.Step();
                b.routines.RemoveAll(c => c.done);
            }
            foreach (MonoBehaviour b in On())
            {
                GUI.matrix = Matrix4x4.identity;
                GUI.color = Color.white;
                b.Call("OnGUI");
            }
        }

        // As loading another scene does, destroys every object.
        public static void Clear()
        {
            foreach (GameObject o in Objects.ToArray()) if (o.transform.parent == null) Object.Destroy(o);
            Drawn.Clear();
            Log.Clear();
        }

        private static IEnumerable<MonoBehaviour> On() =>
            Objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>().Where(b => b.on);
    }
}
