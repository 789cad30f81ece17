// The scenes Home (the home screen and the map of six places) and miniGameManager (the
// mini-game menu and its tutorials), built as the editor's scene files would hold them.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public static class HomeScene
    {
        /// <summary>
        /// Places and placeX go together by index; x alternates around 0 to form the path.
        /// </summary>
        static readonly string[] places = { "School", "Stadium", "Hospital", "Theater", "IndiaCamp", "military" };
        static readonly float[] placeX = { 0f, 1.5f, -1.5f, 1.5f, -1.5f, 0f };

        [Scene("Home")]
        public static void Home()
        {
            // The camera starts slightly below the origin, at y -0.09.
            Camera cam = MainCamera(0f, -0.09f);
            ControlMap map = cam.gameObject.AddComponent<ControlMap>();

            GameObject mapArt = Obj("Map");
            Sprite(mapArt, "map");
            Transform[] place = new Transform[6];
            map.level = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                // The places run down the map two units apart: i 0 at y -1, i 5 at y -11.
                float y = -1f - 2f * i;
                // Each place marker and its lv button share the same point under the map.
                place[i] = Obj(places[i], mapArt, placeX[i], y).transform;
                GameObject lv = Obj("lv" + (i + 1), mapArt, placeX[i], y);
                // Every level button starts tinted grey at full alpha.
                Sprite(lv, "lv" + (i + 1)).color = new Color(0.5f, 0.5f, 0.5f, 1f);
                Box<BoxCollider2D>(lv, 1f, 1f);
                lv.AddComponent<LevelBtn>();
                map.level[i] = lv;
            }
            map.School_pos = place[0];
            map.Stadium_pos = place[1];
            map.Hospital_pos = place[2];
            map.Theater_pos = place[3];
            map.IndiaCamp_pos = place[4];
            map.military_pos = place[5];
            GameObject arrow = Obj("RedArrow");
            Sprite(arrow, "red_arrow");
            // The arrow is held as a prefab for ControlMap to copy.
            map.red_Arrow = Prefab(arrow);

            GameObject cameraHome = Obj("CameraHome");
            GameObject objHome = Obj("objHome");
            Sprite(objHome, "home");
            map.CameraHome = cameraHome;
            map.objHome = objHome;

            Button button = Obj("HomeManager").AddComponent<Button>();
            button.cam = cameraHome;
            button.UIHome_manager = objHome;
            button.Map = mapArt;
            button.Button_minigame = Obj("Button_minigame");
            // The mini-game menu starts hidden.
            button.MinigameMenu = Obj("MinigameMenu", null, 0f, 0f, false);
            Button("BtnPlay", objHome, button.But_play);
            Button("BtnBack", button.Button_minigame, button.Button_back);
            Button("BtnMiniGame", button.Button_minigame, button.Button_MiniGame);
            // The editor wires the menu button straight to SetActive, the reverse of Button_miniGameExit.
            Button("BtnMenu", button.Button_minigame, () => { button.MinigameMenu.SetActive(true); button.Map.SetActive(false); });
            Button("BtnCloseMenu", button.MinigameMenu, button.Button_miniGameExit);

            Obj("GameManager").AddComponent<GameManager>();
        }

        [Scene("miniGameManager")]
        public static void MiniGameMenu()
        {
            MainCamera();
            MiniGameManager manager = Obj("MiniGameMenu").AddComponent<MiniGameManager>();
            GameObject tutorial = Obj("Tutorial", null, 0f, 0f, false);
            TutorialMinigame tut = tutorial.AddComponent<TutorialMinigame>();
            manager.tutorial = tutorial;
            string[] games = { "Fishing", "Bird", "SortTool", "HitIt", "MatchCard", "JumpNow" };
            tut.tutImage = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                // The loop variable is copied so each button's lambda keeps its own index, 0 to 5.
                int type = i;
                Button("Btn" + games[i], manager.gameObject, () => manager.OnClickMiniGame(type));
                tut.tutImage[i] = Obj("Tut" + games[i], tutorial);
                tut.tutImage[i].AddComponent<Image>().sprite = Art("tut_" + games[i]);
            }
            Button("BtnBack", manager.gameObject, manager.OnClickBack);
            Button("BtnPlay", tutorial, tut.OnClickPlayMiniGame);
            // The fishing tutorial page also gets the fishing game's Button component, whose
            // OnClickPlay its own play button runs.
            Dentist.Minigame.Fishing.Button fishing = tut.tutImage[(int)TypeMiniGame.FISHGAME].AddComponent<Dentist.Minigame.Fishing.Button>();
            Button("BtnPlayFishing", tut.tutImage[(int)TypeMiniGame.FISHGAME], fishing.OnClickPlay);
        }
    }
}
