// The scene GamePlay: the task list and the level's UI, and the six levels held as prefabs, of
// which Manager puts the chosen one into the scene; built as the editor's scene files would hold
// them. Tool i rests in the tray at (2i-5, -4); its treatments stand above it at y 0 and 2.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public static class GamePlayScene
    {
        // Each level's six tools as name:treatment and count. L slide (Mission10), S scrub (Mission1,
        // with the fog of Tools), F fall (Mission3), B burn (Mission5), K shake (Mission6 on a crash
        // tooth over a white one), P Spine (Mission9), b then c bleed and cream (Mission12), C colour
        // the white teeth (Mission14), T pliers into blanks (ToolsPliers).
        static readonly string[] levels =
        {
            "Tools1:L1 Tools2:L1 Tools3:L1 Tools4:L1 Tools5:L1 Tools6:L1",
            "Tools1:S1 Tools2:F2 Tools3:L1 Tools4:L1 Tools5:L1 Tools6:L1",
            "Tools1:B1 Tools2:P1 Tools3:L1 Tools12:K1 Tools4:L1 Tools5:L1",
            "Tools1:L1 Tools15:L1 Tools2:b1 Tools3:c1 Tools4:L1 Tools5:L1",
            "Tools1:T2 Tools2:S1 Tools3:L1 ToolsX:L1 Tools4:L1 Tools5:L1",
            "Tools16:L1 Tools1:K2 Tools2:C2 Tools3:L1 Tools4:L1 Tools5:L1",
        };

        [Scene("GamePlay")]
        public static void GamePlay()
        {
            // The camera is left at the origin, at z -10.
            MainCamera();
            GameObject ui = Obj("UI");
            GameObject small = Obj("UISmallList", ui);
            // The small list carries an Animator, which the full list lacks.
            Add<Animator>(small);
            GameObject full = Obj("UIFullList", ui);
            // Both toggle arrays are shared by all six levels' GameControllers, so every level
            // ticks the same six task rows.
            Toggle[] smallToggle = new Toggle[6], fullToggle = new Toggle[6];
            for (int i = 0; i < 6; i++)
            {
                smallToggle[i] = Add<Toggle>(Obj("small" + (i + 1), small));
                fullToggle[i] = Add<Toggle>(Obj("full" + (i + 1), full));
            }
            // The tutorial border starts inactive, while UITut inside it is active.
            GameObject tutBoder = Obj("TutBoder", ui, 0f, 0f, false);
            GameObject uiTut = Obj("UITut", tutBoder);
            Add<Image>(uiTut);
            GameObject popUp = Obj("popUp", ui);
            Add<Image>(popUp).sprite = Art("popUp");
            // EyesClose starts hidden and EyesOpen shown.
            GameObject eyesClose = Obj("EyesClose", ui, 0f, 0f, false);
            GameObject eyesOpen = Obj("EyesOpen", ui);
            GameObject target = Obj("Target", ui);
            Button_Ingame buttons = Add<Button_Ingame>(ui);
            buttons.UI_target = target;
            Button("ButtonPlay", target, buttons.Button_Play);
            // ButtonDone starts inactive, so "button ButtonDone" reports it as not active until
            // something turns it on.
            GameObject done = Button("ButtonDone", ui, buttons.Button_Done, false);
            Button("ButtonExit", ui, buttons.Button_exit);
            Button("ButtonMiniGame", ui, buttons.MenuMiniGame);
            Button("ButtonExitMiniGame", ui, buttons.ExitMiniGame);
            // The popup and restart buttons run the level's GameController, the copy Manager puts in.
            Button("ButtonPopUp", ui, () => GameObject.Find("GameController").GetComponent<GameController>().Pop_upShow());
            Button("ButtonRestart", ui, () => GameObject.Find("GameController").GetComponent<GameController>().Restart());
            // The lock lives outside every level, at y -6, with a solid box collider, and each
            // level's GameController points to it.
            GameObject lockObj = Obj("Lock", null, 0f, -6f);
            Sprite(lockObj, "lock");
            Box<BoxCollider2D>(lockObj, 1f, 1f);
            GameObject sound = Obj("Sound manager");
            Add<AudioSource>(sound);
            Add<AdmobService>(Obj("GameServices"));

            Manager manager = Add<Manager>(Obj("Manager"));
            // ControlMicroscope sits on the Manager's object, and only level 5 sets its pad,
            // control and ViewPoint.
            ControlMicroscope microscope = Add<ControlMicroscope>(manager.gameObject);
            manager.levels = new GameObject[6];
            for (int lv = 0; lv < 6; lv++)
            {
                // Each level root sits at the origin, so Spot coordinates are also world
                // coordinates until Manager places the copy.
                GameObject root = Obj("Level" + (lv + 1));
                // Part makes an object whose sprite has its own name, inactive by default and
                // under the current level root unless another parent is given.
                GameObject Part(string name, GameObject parent = null, float x = 0f, float y = 0f, bool active = false)
                {
                    GameObject go = Obj(name, parent ?? root, x, y, active);
                    Sprite(go, name);
                    return go;
                }
                // Spot makes an active part at root level with a 1x1 trigger box.
                GameObject Spot(string name, float x, float y)
                {
                    GameObject go = Part(name, root, x, y, true);
                    Box<BoxCollider2D>(go, 1f, 1f, true);
                    return go;
                }
                // Tool raises the sprite to sorting order 4 and gives it a 1x1 polygon trigger.
                GameObject Tool(string name, GameObject parent, float x, float y, bool active = true)
                {
                    GameObject go = Part(name, parent, x, y, active);
                    go.GetComponent<SpriteRenderer>().sortingOrder = 4;
                    Box<PolygonCollider2D>(go, 1f, 1f, true);
                    return go;
                }

                // The tray is at y -4, so tools placed at local y 0 rest at world y -4.
                GameObject tray = Obj("ToolManager", root, 0f, -4f);
                // One DoneStar per level, inactive, is shared by every treatment in that level.
                GameObject star = Part("DoneStar");
                Add<DoneStar>(star);
                GameController gc = Add<GameController>(Obj("GameController", root));
                gc.smallToggle = smallToggle;
                gc.fullToggle = fullToggle;
                gc.Lock = lockObj.transform;
                gc.TutBoder = tutBoder;
                gc.UITut = uiTut;
                gc.ButtonDone = done;
                gc.ToolManager = tray;
                gc.popUp = popUp;
                gc.EyesClose = eyesClose;
                gc.EyesOpen = eyesOpen;
                gc.Target = target;
                gc.SoundManager = sound;
                gc.UISmallList = small;
                GameObject[] c = gc.challenge = new GameObject[6];
                gc.numberChallenge = new int[6];
                gc.ImageTut = new Sprite[6];
                gc.Sound = new AudioClip[6];
                // Each entry is split on single spaces and must hold exactly six entries.
                string[] spec = levels[lv].Split(' ');
                for (int i = 0; i < 6; i++)
                {
                    string name = spec[i].Split(':')[0];
                    // Kind is the second-to-last character and count the last digit, so
                    // "Tools2:F2" gives kind F and count 2; counts above 9 cannot be written.
                    char kind = spec[i][spec[i].Length - 2];
                    int count = gc.numberChallenge[i] = spec[i][spec[i].Length - 1] - '0';
                    // Tool i sits at x 2i-5: tool 0 at -5, tool 5 at 5.
                    float x = 2f * i - 5f;
                    GameObject tool = c[i] = Tool(name, tray, x, 0f);
                    gc.ImageTut[i] = Art(name);
                    // The clip is named from the part after "Tools": Tools12 gives tool12 and
                    // ToolsX gives toolX.
                    gc.Sound[i] = Clip("tool" + name.Substring(5));
                    for (int k = 0; k < count; k++)
                    {
                        // Treatment k stands at y 2k, so the first is at 0 and the second at 2,
                        // both above the tool's x.
                        float y = 2f * k;
                        // Ids are 1-based tool and treatment numbers, like "3_1".
                        string id = (i + 1) + "_" + (k + 1);
                        switch (kind)
                        {
                            case 'L':
                                Mission10 slide = Add<Mission10>(Spot("slide" + id, x, y));
                                slide.Tool = tool.transform;
                                slide.Tool_2nd = Part("slide tool", slide.gameObject).transform;
                                slide.doneStar = star;
                                break;
                            case 'S':
                                Mission1 dirt = Add<Mission1>(Spot("dirt" + id, x, y));
                                dirt.tool = tool;
                                dirt.doneStar = star;
                                dirt.bubble = Part("bubble", dirt.gameObject);
                                // The scrub tool also gets Tools with a fog child, and its niffi
                                // points to this dirt spot.
                                Tools fogTool = Add<Tools>(tool);
                                fogTool.fog = Part("fog", tool);
                                fogTool.niffi = dirt.gameObject;
                                break;
                            case 'F':
                                Mission3 decay = Add<Mission3>(Spot("decay" + id, x, y));
                                decay.tool = tool;
                                decay.doneStar = star;
                                // The decay spot gets a kinematic Rigidbody2D.
                                Add<Rigidbody2D>(decay.gameObject).isKinematic = true;
                                break;
                            case 'B':
                                Mission5 burn = Add<Mission5>(Spot("burn" + id, x, y));
                                burn.tool = tool;
                                burn.doneStar = star;
                                burn.anim_fire = Part("fire");
                                break;
                            case 'K':
                                // The first crash spot is named "crash tooth" and the second
                                // "crash tooth 1"; each has a white tooth at the same place.
                                Mission6 crash = Add<Mission6>(Spot(k == 0 ? "crash tooth" : "crash tooth 1", x, y));
                                crash.Tool = tool.transform;
                                crash.Tool_2nd = Part("shake tool", crash.gameObject).transform;
                                crash.ShakePhone = Part("ShakePhone", crash.gameObject);
                                crash.doneStar = star;
                                crash.White_Tooth = Part("tooth" + (k + 1), root, x, y, true);
                                // The white tooth's polygon collider is solid and starts disabled.
                                Box<PolygonCollider2D>(crash.White_Tooth, 1f, 1f).enabled = false;
                                break;
                            case 'P':
                                Mission9 plaque = Add<Mission9>(Spot("plaque" + id, x, y));
                                plaque.Tool = tool.transform;
                                plaque.doneStar = star;
                                plaque.Tool_2nd = Part("spine tool", plaque.gameObject).transform;
                                // The spine tool's SkeletonAnimation starts with timeScale 0.
                                Add<SkeletonAnimation>(plaque.Tool_2nd.gameObject).timeScale = 0f;
                                break;
                            // Kind 'b' has no case, so it builds only the tool; 'c' takes the tool
                            // just before it as Tool1, so a b entry must come directly before its
                            // c entry.
                            case 'c':
                                Mission12 gum = Add<Mission12>(Spot("gum" + id, x, y));
                                gum.Tool1 = c[i - 1];
                                gum.Tool2 = tool;
                                gum.bleed = Art("bleed");
                                gum.cream = Art("cream");
                                gum.doneStar = star;
                                break;
                            case 'C':
                                // Kind 'C' builds no spots; Mission14 and its Partical go onto the
                                // tool once, whatever the count.
                                if (k == 0)
                                {
                                    Add<Mission14>(tool).Partical = Part("Partical", tool);
                                }
                                break;
                            case 'T':
                                if (k == 0)
                                {
                                    Add<ToolsPliers>(tool).Tooth = Part("pliers tooth", tool);
                                }
                                // Each pliers blank is a trigger spot whose sprite renderer is
                                // disabled.
                                Spot("blank" + (k + 1), x, y).GetComponent<SpriteRenderer>().enabled = false;
                                break;
                        }
                    }
                }
                // Levels are 0-based here, so lv 1 is the second level.
                if (lv == 1)
                {
                    // The gag takes Tools3 and shows it again in its second place, under it.
                    Mission8 gag = Add<Mission8>(Spot("gag", -1f, 2f));
                    gag.Tool = c[2].transform;
                    gag.Tool2ndPosition = Tool("Tools3", root, -1f, -2f, false).transform;
                }
                if (lv == 2)
                {
                    // In the third level tool index 2 is Tools3, which gets a ToolsBug with a bug
                    // child.
                    Add<ToolsBug>(c[2]).Tools = Part("bug", c[2]);
                }
                if (lv == 3)
                {
                    // The knight stands at (7, 2) with its Animator disabled; tool index 4,
                    // Tools4, holds the link to it.
                    GameObject knight = Part("knight", root, 7f, 2f, true);
                    Add<Animator>(knight).enabled = false;
                    Add<Tools_animation>(c[4]).knight = knight;
                }
                if (lv == 4)
                {
                    // The luv spot and its background are at x 20; index 4 here is Tools4, since
                    // ToolsX takes index 3.
                    Add<LuvTool>(Spot("luv", 20f, 0f)).Tools = c[4];
                    Part("bg", root, 20f, 0f, true);
                    // The editor's links point into this prefab; InitStart finds the copies.
                    microscope.pad = Part("luv_1", root, 7f, -2f, true).transform;
                    microscope.control = Part("luv_2", microscope.pad.gameObject, 0f, 0f, true).transform;
                    microscope.ViewPoint = Part("new-luv", root, 0f, 0f, true).transform;
                }
                if (lv == 5)
                {
                    // The sixth level's root carries the level6 component.
                    Add<level6>(root);
                }
                // Each level is held as a prefab at its 0-based index in manager.levels.
                manager.levels[lv] = Prefab(root);
            }
        }
    }
}
