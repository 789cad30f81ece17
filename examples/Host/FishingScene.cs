// The scene GameFishing: the shared mini-game parts, five rows of fish in a container, the
// swinging line with its hook, and the UIController with its pause button.
using UnityEngine;
using static Host.Build;
using Fishing = Dentist.Minigame.Fishing;

namespace Host
{
    public static class FishingScene
    {
        [Scene("GameFishing")]
        public static void GameFishing()
        {
            MiniGameParts p = MiniGameParts.Make(true, true);
            Fishing.GameController game = Obj("GameController").AddComponent<Fishing.GameController>();
            game.scoreControl = p.score;
            game.timerStart = p.timerStart;
            game.timer = p.timer;
            game.gameOver = p.gameOver;
            game.gameOverDialog = p.gameOverDialog;
            game.gameChoseItemDialog = p.gameChoseItemDialog;
            p.Dialogs(out game.gamePauseDialog, out game.gameTargetDialog);

            // Rows from SpawnController's minPositionSpawnY to maxPostitionSpawnY; SpawnFish picks
            // a prefab by the row's index, so there are as many prefabs as rows.
            Fishing.SpawnController spawn = Obj("SpawnController").AddComponent<Fishing.SpawnController>();
            GameObject container = Obj("Container");
            spawn.container = container.transform;
            spawn.positionFish = new Transform[5];
            spawn.fishPrefab = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                spawn.positionFish[i] = Obj("PositionFish" + (i + 1), container, 0f, -2.5f - 1.4375f * i).transform;
                GameObject fish = Obj("Fish" + (i + 1));
                Sprite(fish, "fish" + (i + 1));
                Box<BoxCollider2D>(fish, 2f, 0.8f);
                fish.AddComponent<Fishing.Fish>().speed = 1.5f + 0.5f * i;
                spawn.fishPrefab[i] = Prefab(fish);
            }

            // The line hangs from the point TestLuoicau draws it from; the hook is its child.
            GameObject lineObj = Obj("Line", null, 1f, 4.41f);
            lineObj.AddComponent<LineRenderer>();
            TestLuoicau line = lineObj.AddComponent<TestLuoicau>();
            GameObject hookObj = Obj("Hook", lineObj, 0f, -1f);
            Sprite(hookObj, "hook");
            Box<BoxCollider2D>(hookObj, 0.6f, 0.6f, true);
            hookObj.AddComponent<Fishing.Hook>().line = line;
            line.Luoicau = hookObj.transform;

            Fishing.UIController ui = p.ui.AddComponent<Fishing.UIController>();
            ui.targetScore = p.targetScore;
            ui.targetScoreObj = p.targetScoreObj;
            Button("BtnPause", p.ui, ui.OnClickPause);
        }
    }
}
