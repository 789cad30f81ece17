// The scene SortToolGame (SortTools): the shared mini-game parts, the home items on the left and
// right, the queue of tool items in the middle, and their spawners, as the editor would hold them.
using UnityEngine;
using static Host.Build;
using Fishing = Dentist.Minigame.Fishing;

namespace Host
{
    // Inside the namespace, so that SortTools' GameController comes before the global one.
    using Dentist.Minigame.SortTools;

    public static class SortToolScene
    {
        static readonly string[] tools = { "Brush", "Mirror", "Pliers", "Drill" };

        [Scene("SortToolGame")]
        public static void SortToolGame()
        {
            MiniGameParts p = MiniGameParts.Make(true, true);
            GameController gc = Obj("GameController").AddComponent<GameController>();
            gc.scoreControl = p.score;
            gc.timerStart = p.timerStart;
            gc.timer = p.timer;
            gc.gameOver = p.gameOver;
            gc.gameOverDialog = p.gameOverDialog;
            gc.gameChoseItemDialog = p.gameChoseItemDialog;
            p.Dialogs(out gc.gamePauseDialog, out gc.gameTargetDialog);
            // Fishing's UIController sets the target and NexLevel as in the other mini-games; the
            // pause button, as the editor wires it, shows this game's dialog and pauses it.
            Fishing.UIController ui = Obj("UIController", p.ui).AddComponent<Fishing.UIController>();
            ui.targetScore = p.targetScore;
            ui.targetScoreObj = p.targetScoreObj;
            Driver.Wire(Button("BtnPause", p.ui, gc.gamePauseDialog.OnShow), gc.GamePause);

            HomItemSpawner homes = Obj("HomItemSpawner").AddComponent<HomItemSpawner>();
            homes.rightContainer = Obj("RightContainer", null, 2.2f).transform;
            homes.leftContainer = Obj("LeftContainer", null, -2.2f).transform;
            // Even slots under the right container, odd under the left, as HomItemSpawner parents them.
            homes.posHomItem = new Transform[4];
            for (int i = 0; i < 4; i++)
            {
                homes.posHomItem[i] = Obj("Pos" + i, (i % 2 == 0 ? homes.rightContainer : homes.leftContainer).gameObject, 0f, i < 2 ? 1.5f : -1.5f).transform;
            }

            ToolItemSpawner spawner = Obj("ToolItemSpawner").AddComponent<ToolItemSpawner>();
            spawner.toolItemContainer = Obj("ToolContainer").transform;
            homes.itemPrefab = new GameObject[4];
            spawner.toolItemPrefab = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                GameObject hom = Obj("Hom" + tools[i]);
                Sprite(hom, "hom_" + tools[i]);
                hom.AddComponent<HomItem>().type = (TypeItem)i;
                homes.itemPrefab[i] = Prefab(hom);

                GameObject tool = Obj("Tool" + tools[i]);
                Sprite(tool, "tool_" + tools[i]);
                tool.AddComponent<ToolItem>().type = (TypeItem)i;
                Anim(tool);
                Box<BoxCollider2D>(tool, 1.5f, 1.5f);
                spawner.toolItemPrefab[i] = Prefab(tool);
            }
        }
    }
}
