// The scene MatchTheCard: eight pairs of cards dealt face down on a 4x4 grid, the score counter
// that falls from 60, and the shared mini-game frame, built as the editor's scene file would hold them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    using Dentist.Minigame.MatchTheCard;

    public static class MatchTheCardScene
    {
        [Scene("MatchTheCard")]
        public static void MatchTheCard()
        {
            // Unlike HitIt, this frame passes false for both flags and names its game-over object
            // "GameOverController".
            MiniGameParts p = MiniGameParts.Make(false, false, "GameOverController");
            GameController gc = Obj("GameController").AddComponent<GameController>();
            gc.timerStart = p.timerStart;
            gc.gameOver = p.gameOver;
            gc.gameOverDialog = p.gameOverDialog;
            gc.gameChoseItemDialog = p.gameChoseItemDialog;
            p.Dialogs(out gc.gamePauseDialog, out gc.gameTargetDialog);

            // The score counter and its text sit under the shared UI.
            GameObject counter = Obj("ScoreCounter", p.ui);
            gc.scoreCounter = counter.AddComponent<ScoreCounter>();
            gc.scoreCounter.scoreText = Label("ScoreText", counter);

            UIController ui = Obj("UIController", p.ui).AddComponent<UIController>();
            ui.targetScore = p.targetScore;
            ui.targetScoreObj = p.targetScoreObj;
            Button("BtnPause", p.ui, ui.OnClickPause);

            CardSpawnController spawn = Obj("CardSpawnController").AddComponent<CardSpawnController>();
            spawn.transOrigin = Obj("TransOrigin", null, -3.15f, 4.35f).transform;
            spawn.cardParent = Obj("Cards").transform;
            spawn.listCardControl = new List<GameObject>();
            // spriteCard has nine entries: index 0 is the back, 1 to 8 the faces.
            spawn.spriteCard = new Sprite[9];
            spawn.spriteCard[0] = Art("card_back");
            spawn.cardPrefabs = new GameObject[8];
            // Card i, counted 1 to 8, gets CardType i-1 and face sprite i.
            for (int i = 1; i <= 8; i++)
            {
                spawn.spriteCard[i] = Art("card" + i);
                GameObject card = Obj("card" + i);
                // Every card prefab shows the back sprite, so the cards are dealt face down.
                Sprite(card, "card_back");
                Anim(card, 0.5f);
                // Cards are 2 by 2.8 units with solid colliders.
                Box<BoxCollider2D>(card, 2f, 2.8f);
                card.AddComponent<Card>().type = (CardType)(i - 1);
                spawn.cardPrefabs[i - 1] = Prefab(card);
            }
        }
    }
}
