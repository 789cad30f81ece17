/*
 * Countdown timer shared through Instance. Once started, it decreases totalTime each frame, shows
 * it rounded, and flags game over at zero. AddTimer and SetTime change the remaining time while it
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public static Timer Instance = null;

    public Text timerText;

    bool _gameStart;
    bool _isGameOver;

    public float totalTime = 45.0f;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        _isGameOver = false;
    }

    void Start()
    {
        // Start clears _gameStart, so a SetGameStart(true) made before Start runs is undone.
        _gameStart = false;
    }

    public bool GameStart
    {
        get
        {
            return _gameStart;
        }
        set
        {
            _gameStart = value;
        }
    }

    void Update()
    {
        if (_gameStart)
        {
            // The text is set before the decrement, so it shows this frame's starting value; 44.6
            // shows as "45".
            SetTimerText(totalTime);
            if (totalTime > 0.0f)
            {
                totalTime -= Time.deltaTime;
            }
            else
            {
                // Clamps the time to zero. IsGameOver then stays true until something sets it
                // back.
                totalTime = 0.0f;
                _isGameOver = true;
            }
        }
    }

    public void SetTime(float aTime)
    {
        totalTime = aTime;
    }

    void SetTimerText(float aTime)
    {
        if(timerText != null)
        {
            timerText.text = aTime.ToString("0");
        }
    }

    public void SetGameStart(bool isStart)
    {
        _gameStart = isStart;
    }

    public bool IsGameOver
    {
        get
        {
            return _isGameOver;
        }
        set
        {
            _isGameOver = value;
        }
    }

    public void AddTimer(int aTime)
    {
        totalTime += aTime;
    }
}
