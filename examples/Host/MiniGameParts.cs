// The parts that every mini-game scene holds, as its scripts look them up or are wired: the
// camera, AudioMinigame, GameServices, TargetScore, ObjectPool, the countdown, Timer, Score,
// GameOver and the dialogs that all games share. Each game's builder adds its own.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public class MiniGameParts
    {
        public Camera camera;
        public GameObject ui;
        public GameObject targetScoreObj;
        public Text targetScore;
        public TimerStart timerStart;
        public Timer timer;
        public Score score;
        public GameOver gameOver;
        public GameOverDialog gameOverDialog;
        public GameChoseItemDialog gameChoseItemDialog;

        /// <summary>The shared parts; withTimer and withScore where the game has them, and the
        /// GameOver object under the name the game looks it up by.</summary>
        public static MiniGameParts Make(bool withTimer, bool withScore, string gameOverName = "GameOver")
        {
            MiniGameParts p = new MiniGameParts();
            p.camera = MainCamera();
            p.ui = Obj("UI");

            GameObject audioObj = Obj("AudioMinigame");
            AudioMinigame audio = audioObj.AddComponent<AudioMinigame>();
            audio.audioSource = audioObj.AddComponent<AudioSource>();
            audio.birdFlap = Clip("birdFlap");
            audio.birdItem = Clip("birdItem");
            audio.fish = Clip("fish");
            audio.hitItem = Clip("hitItem");
            audio.jump = Clip("jump");
            audio.jumping = Clip("jumping");
            audio.cardFlip = Clip("cardFlip");
            audio.sortTool = Clip("sortTool");
            audio.sortToolError = Clip("sortToolError");

            Obj("GameServices").AddComponent<AdmobService>();
            Obj("ObjectPool").AddComponent<ObjectPool>();

            // The UIControllers hide targetScoreObj and then find TargetScore/Text by name, so
            // TargetScore itself stays active.
            GameObject targetBoard = Obj("TargetScore", p.ui);
            p.targetScore = Label("Text", targetBoard);
            p.targetScoreObj = p.targetScore.gameObject;

            GameObject countdown = Obj("TimerStart", p.ui);
            p.timerStart = countdown.AddComponent<TimerStart>();
            string[] stages = { "Time3", "Time2", "Time1", "Go" };
            p.timerStart.timeCounter = new GameObject[4];
            p.timerStart.anim = new Animation[4];
            for (int i = 0; i < 4; i++)
            {
                p.timerStart.timeCounter[i] = Obj(stages[i], countdown, 0f, 0f, false);
                p.timerStart.anim[i] = Anim(p.timerStart.timeCounter[i], 1f);
            }

            if (withTimer)
            {
                GameObject timerObj = Obj("Timer", p.ui);
                p.timer = timerObj.AddComponent<Timer>();
                p.timer.timerText = Label("TimerText", timerObj);
            }
            if (withScore)
            {
                GameObject scoreObj = Obj("Score", p.ui);
                p.score = scoreObj.AddComponent<Score>();
                p.score.score = Label("ScoreText", scoreObj, "0");
                p.score.scoreAnim = Label("ScoreAnim", scoreObj, "", false);
            }

            GameObject overObj = Obj(gameOverName, p.ui);
            p.gameOver = overObj.AddComponent<GameOver>();
            p.gameOver.gameOver = Obj("GameOverImage", overObj, 0f, 0f, false);
            p.gameOver.blackBG = Obj("BlackBG", overObj, 0f, 0f, false);
            p.gameOver._animOver = Anim(overObj, 1f);

            p.gameOverDialog = Dialog<GameOverDialog>("GameOverDialog", p.ui, "OnlickDone");
            p.gameOverDialog.score = Label("Score", p.gameOverDialog.gameObject);
            p.gameOverDialog.hightScore = Label("HightScore", p.gameOverDialog.gameObject);
            p.gameChoseItemDialog = Dialog<GameChoseItemDialog>("GameChoseItemDialog", p.ui, "OnClickItem");
            p.gameChoseItemDialog.imageTool = Obj("ToolImage", p.gameChoseItemDialog.gameObject).AddComponent<Image>();
            return p;
        }

        /// <summary>The game's pause dialog, and its target dialog with the player's score and the target.</summary>
        public void Dialogs<TPause, TTarget>(out TPause pause, out TTarget target) where TPause : Component, new() where TTarget : Component, new()
        {
            pause = Dialog<TPause>("GamePauseDialog", ui, "OnClickResume", "OnClickQuit");
            target = Dialog<TTarget>("GameTargetDialog", ui, "onClickDone");
            typeof(TTarget).GetField("scorePlayer").SetValue(target, Label("ScorePlayer", target.gameObject));
            typeof(TTarget).GetField("targetScore").SetValue(target, Label("Target", target.gameObject));
        }

        /// <summary>A hidden dialog, with a button "Btn" + name for each method, wired by name as
        /// the editor's OnClick list is.</summary>
        public static T Dialog<T>(string name, GameObject parent, params string[] methods) where T : Component, new()
        {
            GameObject go = Obj(name, parent, 0f, 0f, false);
            T dialog = go.AddComponent<T>();
            foreach (string method in methods)
            {
                Button("Btn" + method, go, () => typeof(T).GetMethod(method).Invoke(dialog, null));
            }
            return dialog;
        }
    }
}
