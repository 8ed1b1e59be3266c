/*
 * Counts a level down in whole seconds of TimeEx.Time and draws each change on the LED time
 * display. It plays a buzzer at zero and a countdown sound from ten seconds, pausing and resuming
 * that sound with TimeEx.Flowing. It then keeps running through _overtime seconds below zero,
 * after which it disables itself and calls EndGame. Disabling the timer resets the LED and stops
 * the countdown sound.
 */
using UnityEngine;

public class LevelTimer : MonoBehaviour
{
    private int _timeStart;
    private int _timeCurrent;
    private int _timeDisplayed;

    private int _setTime;

    /// <summary>
    /// Seconds the timer may run below zero before the game ends.
    /// </summary>
    public int _overtime;

    private bool _buzzer, _countdown;

    private AudioObject _audio;

    public void ResetTimer(int time)
    {
        _setTime = time;
        // The start is floored to whole seconds, as is each reading in Update.
        _timeCurrent = _timeStart = Mathf.FloorToInt(TimeEx.Time);
        _buzzer = _countdown = false;
        if (_audio != null)
        {
            _audio.Stop();
            _audio = null;
        }
    }

    void Update()
    {
        if (_countdown && _audio != null)
        {
            if (!TimeEx.Flowing)
            {
                if (!_audio.IsPaused())
                    _audio.Pause();
            }
            else if (TimeEx.Flowing && _audio.IsPaused())
            {
                _audio.Play();
            }
        }

        // For example, set 60 and start 100 at TimeEx.Time 135.7 give 60 − 135 + 100 = 25.
        _timeCurrent = (_setTime - Mathf.FloorToInt(TimeEx.Time) + _timeStart);
        if (_timeCurrent != _timeDisplayed)
        {
            // Negative values are not rendered, so the display stays at 00:00 during overtime.
            if (_timeCurrent < -_overtime)
            {
                enabled = false;
                GameLogic.GetInstance().EndGame();
            }
            else if (_timeCurrent >= 0)
            {
                // The buzzer and the countdown sound each start only once per reset.
                if (!_buzzer && _timeCurrent == 0)
                {
                    _buzzer = true;
                    AudioController.Play("GameStop");
                }

                if (!_countdown && _timeCurrent <= 10)
                {
                    _countdown = true;
                    _audio = AudioController.Play("Countdown");
                }

                LEDRenderer.GetInstance().RenderTime(_timeCurrent);
                _timeDisplayed = _timeCurrent;
            }
        }
    }

    public int GetRemainingTime()
    {
        return _timeCurrent;
    }

    public bool IsInOvertime()
    {
        // True from −_overtime up to 0 inclusive; for example, with _overtime 3 that is −3 to 0.
        return (_timeCurrent >= -_overtime) && (!(_timeCurrent > 0));
    }

    /// <summary>
    /// This also runs when _stopTimer disables the timer, which blanks the LED display.
    /// </summary>
    void OnDisable()
    {
        LEDRenderer.GetInstance().Reset();

        if (_countdown)
        {
            if (_audio != null)
            {
                _audio.Stop();
                _audio = null;
            }
            _countdown = false;
        }
    }
}
