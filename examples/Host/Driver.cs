// The host's driver: registers the scenes, loads one, and turns the host's commands into the
// engine stand-in's input and frames. The tests drive the game through it too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>Marks a static method that builds the scene of that name.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SceneAttribute : Attribute
    {
        public readonly string Name;

        /// <summary>
        /// Name is the key the scene is registered and loaded under; it need not match the method's
        /// name.
        /// </summary>
        public SceneAttribute(string name) { Name = name; }
    }

    public static class Driver
    {
        /// <summary>What each scene's uGUI buttons run, by the button's object.</summary>
        static readonly Dictionary<GameObject, List<Action>> wiring = new Dictionary<GameObject, List<Action>>();

        /// <summary>
        /// The last pointer position in world coordinates; "release" reuses it, so a release
        /// happens where the last press, move or click left the pointer.
        /// </summary>
        static Vector3 _mouseWorld;

        /// <summary>A fresh engine with every scene registered, and the named scene loaded.</summary>
        public static void Boot(string sceneName)
        {
            // Resetting first means scenes from an earlier Boot are not carried over into the new
            // engine.
            Engine.Reset();
            foreach (Type type in typeof(Driver).Assembly.GetTypes())
            {
                // Both public and private static methods in every type of this assembly are
                // scanned, so a scene builder can be private.
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    SceneAttribute scene = method.GetCustomAttribute<SceneAttribute>();
                    if (scene != null)
                    {
                        // CreateDelegate throws ArgumentException if a marked method is not a
                        // parameterless void method.
                        Action build = (Action)Delegate.CreateDelegate(typeof(Action), method);
                        // Clearing the wiring before each build keeps the previous scene's buttons
                        // from answering commands; each foreach pass has its own build variable,
                        // so each registered lambda calls its own method.
                        Engine.RegisterScene(scene.Name, () => { wiring.Clear(); build(); });
                    }
                }
            }
            Engine.SceneLoaded += name => Console.WriteLine("loaded " + name);
            Engine.LoadScene(sceneName);
        }

        /// <summary>Wires a uGUI button press on go to an action, as the editor's OnClick list would.</summary>
        public static void Wire(GameObject go, Action onClick)
        {
            List<Action> actions;
            // One object may hold several actions; they run in the order they were wired.
            if (!wiring.TryGetValue(go, out actions))
            {
                wiring[go] = actions = new List<Action>();
            }
            actions.Add(onClick);
        }

        /// <summary>Runs one command line of the host.</summary>
        public static void Run(string line)
        {
            // Splitting on spaces and tabs with empty entries removed lets extra whitespace
            // through; a blank line does nothing and does not step the engine.
            string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }
            // Arguments are read by position, so a missing word throws IndexOutOfRangeException
            // and a bad number throws FormatException.
            switch (words[0])
            {
                case "pref":
                    // PlayerPrefs only get ints from the host, as in "pref level 3".
                    PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                    break;
                // "press" and "move" both send a held mouse at the new point, so "move" drags only
                // after a press.
                case "press":
                    Mouse(Num(words[1]), Num(words[2]), true);
                    break;
                case "move":
                    Mouse(Num(words[1]), Num(words[2]), true);
                    break;
                case "release":
                    Mouse(_mouseWorld.x, _mouseWorld.y, false);
                    break;
                case "click":
                    // A click is two steps at the same point: one with the button held, one
                    // released.
                    Mouse(Num(words[1]), Num(words[2]), true);
                    Mouse(Num(words[1]), Num(words[2]), false);
                    break;
                case "key":
                    // Enum.Parse is case-sensitive, so the key must be spelled as the KeyCode
                    // member, such as Space; anything else throws ArgumentException.
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                    // The key is held for exactly one Engine.Step and released after it.
                    Input.SetKey(key, true);
                    Engine.Step();
                    Input.SetKey(key, false);
                    break;
                case "tilt":
                    // Only the x of the acceleration changes; y and z keep their last values.
                    Input.acceleration = new Vector3(Num(words[1]), Input.acceleration.y, Input.acceleration.z);
                    Engine.Step();
                    break;
                case "axis":
                    Input.SetAxis(words[1], Num(words[2]));
                    Engine.Step();
                    break;
                case "touch":
                    Touch touch = new Touch();
                    // Any phase word other than "began" or "moved" becomes Ended.
                    touch.phase = words[1] == "began" ? TouchPhase.Began : words[1] == "moved" ? TouchPhase.Moved : TouchPhase.Ended;
                    touch.position = Screen(new Vector3(Num(words[2]), Num(words[3]), 0f));
                    // The touch list is replaced with this single touch and is not cleared after
                    // the step.
                    Input.touches = new[] { touch };
                    Engine.Step();
                    break;
                case "button":
                    Button(words[1]);
                    break;
                case "wait":
                    Engine.Run(Num(words[1]));
                    break;
                case "show":
                    Console.Write(Show());
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }

        /// <summary>
        /// The invariant culture makes "0.5" parse the same on every locale.
        /// </summary>
        static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static Vector3 Screen(Vector3 world)
        {
            Camera cam = Camera.main;
            // Without a main camera the world point is passed through unchanged as the screen
            // point.
            return cam != null ? cam.WorldToScreenPoint(world) : world;
        }

        static void Mouse(float x, float y, bool held)
        {
            // The world point is kept before conversion so a later "release" can convert it again
            // with the camera in use then.
            _mouseWorld = new Vector3(x, y, 0f);
            Input.SetMouse(Screen(_mouseWorld), held);
            Engine.Step();
        }

        static void Button(string name)
        {
            // A null here is reported as an inactive button, since that is the message printed
            // when Find returns null.
            GameObject go = GameObject.Find(name);
            List<Action> actions;
            if (go == null)
            {
                Console.WriteLine("button " + name + " is not active");
            }
            else if (!wiring.TryGetValue(go, out actions))
            {
                Console.WriteLine("button " + name + " runs nothing");
            }
            else
            {
                // Iterating over a copy lets an action wire more actions to the same button
                // without breaking the loop.
                foreach (Action action in actions.ToArray())
                {
                    action();
                }
            }
            // The engine steps even when nothing was pressed or the button is missing.
            Engine.Step();
        }

        /// <summary>The loaded scene, its active objects with positions, texts, toggles and
        /// sprites (with a faded material's alpha), and PlayerPrefs.</summary>
        public static string Show()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("scene " + Application.loadedLevelName);
            foreach (GameObject go in Engine.SceneObjects())
            {
                // activeInHierarchy also skips children of an inactive parent.
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                // Indentation is two spaces per ancestor; an object under ToolManager under a
                // level root prints four spaces in.
                int depth = 0;
                for (Transform t = go.transform.parent; t != null; t = t.parent)
                {
                    depth++;
                }
                // The position is the world position, not the local one.
                sb.Append(new string(' ', 2 * depth)).Append(go.name).Append(' ').Append(go.transform.position);
                Text text = go.GetComponent<Text>();
                if (text != null)
                {
                    sb.Append(" text=\"").Append(text.text).Append('"');
                }
                Toggle toggle = go.GetComponent<Toggle>();
                if (toggle != null)
                {
                    sb.Append(toggle.isOn ? " on" : " off");
                }
                Image image = go.GetComponent<Image>();
                if (image != null)
                {
                    sb.Append(" image=").Append(image.sprite != null ? image.sprite.name : "none");
                }
                SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
                if (sprite != null)
                {
                    sb.Append(" sprite=").Append(sprite.sprite != null ? sprite.sprite.name : "none").Append(' ').Append(sprite.color);
                    // Mission1 and Mission5 fade the material, not the renderer's colour.
                    if (sprite.material.color.a != sprite.color.a)
                    {
                        sb.AppendFormat(" material alpha={0:0.##}", sprite.material.color.a);
                    }
                }
                sb.AppendLine();
            }
            sb.Append("prefs");
            // Only the int prefs held in PlayerPrefs.All are printed, all on one line after
            // "prefs".
            foreach (KeyValuePair<string, int> pref in PlayerPrefs.All)
            {
                sb.Append(' ').Append(pref.Key).Append('=').Append(pref.Value);
            }
            sb.AppendLine();
            return sb.ToString();
        }
    }
}
