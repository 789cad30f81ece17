// The scene GameHitIt (HitIt): nine holes, an item prefab for each TypeItem, their spawner, the
// floating score labels and the UIController, on top of the parts every mini-game shares.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    using Dentist.Minigame.HitIt;

    public static class HitItScene
    {
        [Scene("GameHitIt")]
        public static void GameHitIt()
        {
            // The UI, score, timer, dialogs and target parts come from MiniGameParts and are
            // handed to the controller field by field.
            MiniGameParts p = MiniGameParts.Make(true, true);
            GameController game = Obj("GameController").AddComponent<GameController>();
            game.scoreControl = p.score;
            game.timerStart = p.timerStart;
            game.timer = p.timer;
            game.gameOver = p.gameOver;
            game.gameOverDialog = p.gameOverDialog;
            game.gameChoseItemDialog = p.gameChoseItemDialog;
            // The pause and target dialogs are written straight into the controller's fields
            // through out.
            p.Dialogs(out game.gamePauseDialog, out game.gameTargetDialog);

            // The holes on the table, and the item positions at the same places: columns x -3, 0,
            // 3 and rows y 4, 0.5, -3, as HoleSpawner lays them out.
            HoleSpawner holes = Obj("HoleSpawner").AddComponent<HoleSpawner>();
            GameObject hole = Obj("Hole");
            Sprite(hole, "hole");
            // The hole becomes a prefab for HoleSpawner to copy onto the table.
            holes.holePrefab = Prefab(hole);
            holes.table = Obj("Table").transform;

            ItemSpawner spawner = Obj("ItemSpawner").AddComponent<ItemSpawner>();
            GameObject positions = Obj("ItemPositions");
            spawner.positionItem = new Transform[9];
            for (int i = 0; i < 9; i++)
            {
                // Column is i % 3 and row is i / 3: i 4 gives (0, 0.5) and i 8 gives (3, -3).
                spawner.positionItem[i] = Obj("Pos" + i, positions, -3f + 3f * (i % 3), 4f - 3.5f * (i / 3)).transform;
            }
            spawner.itemContainer = Obj("Items").transform;
            // Scores follow the TypeItem order 0 to 4, so the cast below must give the enum
            // members in the same order.
            int[] scores = { 200, 100, 40, -5, 5 };
            spawner.itemPrefabs = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                TypeItem type = (TypeItem)i;
                GameObject go = Obj(type.ToString());
                // The sprite is the lower-case enum name.
                Sprite(go, type.ToString().ToLower());
                Anim(go, 0.5f);
                Box<BoxCollider2D>(go, 2f, 2f);
                Item item = go.AddComponent<Item>();
                item.typeItem = type;
                item.itemScore = scores[i];
                // RANGXICH items carry a Crack child, and BOM items an Explosion child.
                if (type == TypeItem.RANGXICH)
                {
                    Sprite(item.childOfRangXich = Obj("Crack", go), "crack");
                }
                if (type == TypeItem.BOM)
                {
                    Sprite(item.childOfBom = Obj("Explosion", go), "explosion");
                }
                spawner.itemPrefabs[i] = Prefab(go);
            }

            // The labels are prefabs that the pool copies under ScoreAnimation, at the item's place.
            game.scoreAnimation = Obj("ScoreAnimation").AddComponent<ScoreAnimation>();
            // Label texts follow the same order as the scores above, so score1 to score5 match
            // TypeItem 0 to 4.
            string[] labels = { "+200", "+100", "+40", "-5", "+5" };
            GameObject[] score = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                // The labels have no parent, so each sits at the root before it is made a prefab.
                Text label = Label("Score" + labels[i], null, labels[i]);
                label.gameObject.AddComponent<ScoreItem>();
                score[i] = Prefab(label.gameObject);
            }
            game.scoreAnimation.score1 = score[0];
            game.scoreAnimation.score2 = score[1];
            game.scoreAnimation.score3 = score[2];
            game.scoreAnimation.score4 = score[3];
            game.scoreAnimation.score5 = score[4];

            // UIController lives under the shared UI and takes the target score parts from it.
            UIController ui = Obj("UIController", p.ui).AddComponent<UIController>();
            ui.targetScore = p.targetScore;
            ui.targetScoreObj = p.targetScoreObj;
            Button("BtnPause", p.ui, ui.OnClickPause);
        }
    }
}
