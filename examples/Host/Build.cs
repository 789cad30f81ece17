// The host's scene builders' common parts: objects, components and placeholder art, built as
// the editor's scene files would hold them. Sprites and clips are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Build
    {
        /// <summary>
        /// Parents with worldPositionStays false, then sets localPosition, so x and y are offsets
        /// from the parent (or world coordinates when there is no parent) and z is always 0; the
        /// object is activated or deactivated only after it has been parented.
        /// </summary>
        public static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                go.transform.SetParent(parent.transform, false);
            }
            go.transform.localPosition = new Vector3(x, y, 0f);
            go.SetActive(active);
            return go;
        }

        public static T Add<T>(GameObject go) where T : Component, new()
        {
            return go.AddComponent<T>();
        }

        /// <summary>The main camera, tagged MainCamera, at z -10.</summary>
        public static Camera MainCamera(float x = 0f, float y = 0f)
        {
            // Obj puts the camera at z 0; the next lines tag it and push it back to z -10.
            GameObject go = Obj("Main Camera");
            go.tag = "MainCamera";
            go.transform.localPosition = new Vector3(x, y, -10f);
            return go.AddComponent<Camera>();
        }

        /// <summary>
        /// Each call makes a new Sprite named after its argument, so two objects given the same
        /// name never share one instance.
        /// </summary>
        public static Sprite Art(string name) { return new Sprite(name); }

        public static AudioClip Clip(string name) { return new AudioClip(name); }

        /// <summary>
        /// The renderer's sprite is named after the string passed in, which Driver.Show later
        /// prints as sprite=.
        /// </summary>
        public static SpriteRenderer Sprite(GameObject go, string sprite)
        {
            SpriteRenderer r = go.AddComponent<SpriteRenderer>();
            r.sprite = Art(sprite);
            return r;
        }

        public static T Box<T>(GameObject go, float w, float h, bool trigger = false) where T : Collider2D, new()
        {
            T c = go.AddComponent<T>();
            // The collider type must have a settable size, so only box-like Collider2D types fit
            // here; trigger defaults to false, so the collider is solid unless asked.
            c.size = new Vector2(w, h);
            c.isTrigger = trigger;
            return c;
        }

        public static Text Label(string name, GameObject parent, string text = "", bool active = true)
        {
            // The label gets its own child object of parent, at its local origin, and takes the
            // given active state.
            Text t = Obj(name, parent, 0f, 0f, active).AddComponent<Text>();
            t.text = text;
            return t;
        }

        public static Animation Anim(GameObject go, float length = 0.5f)
        {
            Animation a = go.AddComponent<Animation>();
            a.length = length;
            return a;
        }

        /// <summary>A uGUI button whose press runs onClick.</summary>
        public static GameObject Button(string name, GameObject parent, Action onClick, bool active = true)
        {
            GameObject go = Obj(name, parent, 0f, 0f, active);
            // The button's Image shows a sprite named after the button itself.
            go.AddComponent<Image>().sprite = Art(name);
            // Registers the press with Driver, so the host's "button <name>" command can run
            // onClick later.
            Driver.Wire(go, onClick);
            return go;
        }

        public static GameObject Prefab(GameObject go)
        {
            return Engine.HoldAsPrefab(go);
        }
    }
}
