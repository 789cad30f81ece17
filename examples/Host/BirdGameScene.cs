// The scene BirdGame (FlappyBird): the bird flying right over the ground BG, the items it meets,
// and the shared mini-game frame, built as the editor's scene file would hold them.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;
using Fishing = Dentist.Minigame.Fishing;

namespace Host
{
    using Dentist.Minigame.FlappyBird;

    public static class BirdGameScene
    {
        [Scene("BirdGame")]
        public static void BirdGame()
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
            // pause button stays wired to this game's dialog and pause.
            Fishing.UIController ui = Obj("UIController", p.ui).AddComponent<Fishing.UIController>();
            ui.targetScore = p.targetScore;
            ui.targetScoreObj = p.targetScoreObj;
            Driver.Wire(Button("BtnPause", p.ui, gc.gamePauseDialog.OnShow), gc.GamePause);

            // The ground the bird dies on, the camera's child so that it goes along under the whole
            // flight; the top it cannot pass.
            GameObject bg = Obj("BG", p.camera.gameObject, 0f, -6f);
            Sprite(bg, "bg");
            Box<BoxCollider2D>(bg, 1000f, 2f);
            GameObject limit = Obj("PosLimit", null, 0f, 5f);

            // A flap of 1000 over one step lifts a body of mass 3 at about 6.7 units a second.
            GameObject birdObj = Obj("Bird", null, -1f, 0f);
            Sprite(birdObj, "bird");
            Add<Rigidbody2D>(birdObj).mass = 3f;
            Add<Animator>(birdObj);
            Box<BoxCollider2D>(birdObj, 0.8f, 0.8f);
            gc.bird = Add<Bird>(birdObj);
            gc.bird.PosLimit = limit.transform;

            CameraFollow follow = p.camera.gameObject.AddComponent<CameraFollow>();
            follow.target = birdObj.transform;
            follow.xOffset = 1f;

            ItemSpawner spawner = Obj("ItemSpawner").AddComponent<ItemSpawner>();
            spawner.itemContainer = Obj("ItemContainer").transform;
            spawner.itemPrefabs = new[]
            {
                Item("TeethBlue", ItemType.TEETHBLUE, 3),
                Item("TeethPink", ItemType.TEETHPINK, 5),
                Item("MayBlack", ItemType.MAYBLACK, 0),
            };
        }

        /// <summary>An item prefab; a tooth carries its "+N" time label prefab.</summary>
        static GameObject Item(string name, ItemType type, int seconds)
        {
            GameObject go = Obj(name);
            Sprite(go, name);
            Box<BoxCollider2D>(go, 0.8f, 0.8f, true);
            ItemBird item = go.AddComponent<ItemBird>();
            item.itemType = type;
            item.timerPlus = seconds;
            if (seconds > 0)
            {
                GameObject label = Obj("TimerPlus" + seconds);
                label.AddComponent<Text>().text = "+" + seconds;
                label.AddComponent<SetAnimation>();
                item.timerPlusObj = Prefab(label);
            }
            return Prefab(go);
        }
    }
}
