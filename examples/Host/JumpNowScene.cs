// The scene JumpNow, built as the editor's scene file would hold it: the shared mini-game parts,
// the jumper, the item and item-group prefabs and their spawner, the camera that follows the
// jumper, and the background pieces that the trigger under the camera moves up.
using Dentist.Minigame.JumpNow;
using JumpController = Dentist.Minigame.JumpNow.GameController;
using UnityEngine;
using static Host.Build;

namespace Host
{
    public static class JumpNowScene
    {
        /// <summary>A background piece's height: three make ScrollControl's 59.01.</summary>
        const float BgHeight = 19.67f;

        // The group prefabs, laid out as SpawnGroupLine(2), SpawnGroupSquare(2, 3, 6) and
        // SpawnGroupIsoscelesTriangle(2) would lay them: x, y of each item, and the group's places.
        static readonly string[] shapes = { "Line", "Square", "IsoscelesTriangle" };
        static readonly float[][] layouts =
        {
            new[] { 0f, 0f, 0f, -1.2f, 0f, -2.4f },
            new[] { 0f, 0f, 0.5f, 0f, 1f, 0f, 0f, -1.2f, 0.5f, -1.2f, 1f, -1.2f },
            new[] { 0f, 0f, -1f, -1.5f, 0f, -1.5f, 1f, -1.5f },
        };
        static readonly float[][] placesX =
        {
            new[] { 0f, -1.5f, 1.5f },
            new[] { -0.5f, -2f, 1f },
            new[] { 0f, -1.2f, 1.2f },
        };

        [Scene("JumpNow")]
        public static void JumpNow()
        {
            MiniGameParts p = MiniGameParts.Make(false, true);

            GameObject jumperObj = Obj("Jumper", null, 0f, -3f);
            Sprite(jumperObj, "jumper");
            Add<Rigidbody2D>(jumperObj);
            Box<BoxCollider2D>(jumperObj, 0.8f, 0.8f);
            Jumper jumper = Add<Jumper>(jumperObj);

            CameraFollow follow = Add<CameraFollow>(p.camera.gameObject);
            follow.target = jumperObj.transform;

            // Each piece's collider is a strip beside the play area, where no item lies, so that
            // only the trigger meets it.
            for (int i = 0; i < 3; i++)
            {
                GameObject bg = Obj("BG", null, 0f, BgHeight * i);
                Sprite(bg, "bg" + i);
                Box<BoxCollider2D>(bg, 0.5f, BgHeight).offset = new Vector2(-4f, 0f);
            }
            // More than a piece's height under the view: a piece whose bottom it meets is out of sight.
            GameObject scroll = Obj("BGTrigger", p.camera.gameObject, 0f, -25f);
            Box<BoxCollider2D>(scroll, 10f, 0.2f, true);
            Add<Rigidbody2D>(scroll).isKinematic = true;
            Add<ScrollControl>(scroll);

            SpawnItemController spawner = Add<SpawnItemController>(Obj("SpawnItemController"));
            spawner.parentItem = Obj("Items").transform;
            spawner.itemPrefabs = new[] { Prefab(Item("item0", null, 0f, 0f)), Prefab(Item("item1", null, 0f, 0f)) };
            spawner.itemGroupPrefabs = new GameObject[shapes.Length];
            for (int g = 0; g < shapes.Length; g++)
            {
                GameObject group = Obj(shapes[g]);
                Add<GroupPosition>(group).positionX = placesX[g];
                for (int k = 0; k < layouts[g].Length; k += 2)
                {
                    Item("item" + (k / 2 % 2), group, layouts[g][k], layouts[g][k + 1]);
                }
                spawner.itemGroupPrefabs[g] = Prefab(group);
            }

            GameObject uiObj = Obj("UIController", p.ui);
            UIController ui = Add<UIController>(uiObj);
            ui.targetScore = p.targetScore;
            ui.targetScoreObj = p.targetScoreObj;
            Button("BtnPause", uiObj, ui.OnClickPause);

            JumpController gc = Add<JumpController>(Obj("GameController"));
            gc.scoreControl = p.score;
            gc.timerStart = p.timerStart;
            gc.gameOver = p.gameOver;
            gc.jumper = jumper;
            gc.cameraFollow = follow;
            gc.gameOverDialog = p.gameOverDialog;
            gc.gameChoseItemDialog = p.gameChoseItemDialog;
            p.Dialogs(out gc.gamePauseDialog, out gc.gameTargetDialog);
        }

        /// <summary>An item: its sprite, a trigger box and ItemScript.</summary>
        static GameObject Item(string sprite, GameObject parent, float x, float y)
        {
            GameObject go = Obj("Item", parent, x, y);
            Sprite(go, sprite);
            Box<BoxCollider2D>(go, 0.45f, 0.45f, true);
            Add<ItemScript>(go);
            return go;
        }
    }
}
