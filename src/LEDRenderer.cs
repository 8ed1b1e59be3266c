/*
 * Drives three seven-segment displays, for time, score and level, by setting a sprite index on
 * each quad's DisplayUV. Rendering a value formats it as a fixed-width digit string, keeping the
 * last digits and padding with zeros, saves the string, and writes one character per quad; ':'
 * uses index 10. Reset draws zeros without touching the saved strings, so Refresh can redraw the
 * last values. The instance is set in Start.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/*
    There are 3 seven-segment displays on our Led panel:
    - score display
    - level display
    - timer display

    Use these methods to display:
    Reset()
    RenderScore(score)
    RenderLevel(level)
    RenderTime(seconds)

    Single numerical parameters with integral value. Limited to _?Quads.Count magnitude
*/
public class LEDRenderer : MonoBehaviour
{
    private static LEDRenderer _instance;

    [SerializeField]
    private List<GameObject> _scoreQuads, _levelQuads, _timeQuads;

    /// <summary>
    /// Slot 0 holds time as "mm:ss", slot 1 the score digits and slot 2 the level digits.
    /// </summary>
    private string[] _savedStates;

    public static LEDRenderer GetInstance()
    {
        return _instance;
    }

    void Start()
    {
        _instance = this;
        _savedStates = new string[3];
    }

    /*
        Time => reset()
        Score => reset()
        Level => reset()
    */
    public void Reset()
    {
        RenderTime(0, true);
        RenderScore(0, true);
        RenderLevel(0, true);
    }

    /*
        Time => saved
        Score => saved
        Level => saved
    */
    public void Refresh()
    {
        RenderTime();
        RenderScore();
        RenderLevel();
    }

    public void RenderTime()
    {
        // A null saved state gives 0; the saved time string is mm:ss, read back as minutes and seconds.
        int mm = 0, ss = 0;
        if (_savedStates[0] != null)
        {
            string[] mmss = _savedStates[0].Split(':');
            int.TryParse(mmss[0], out mm); int.TryParse(mmss[1], out ss);
        }
        // For example, "01:05" is read back as 1×60 + 5 = 65 seconds.
        RenderTime(mm * 60 + ss);
    }

    /// <summary>
    /// The loop reads one character per quad, so the formatted string must be at least as long as
    /// _timeQuads.
    /// </summary>
    public void RenderTime(int seconds, bool reset = false)
    {
        // two-digit numbers 0-9, and :

        string str = string.Empty;
        int spriteIdx;

        if (!reset)
        {
            if (seconds < 0) seconds = 0;

            int mm = Mathf.FloorToInt(seconds / 60f);
            int ss = Mathf.FloorToInt(seconds % 60f);

            // For example, 125 seconds gives "02:05". Minutes over 99 keep only their last two
            // digits.
            str = _makeString(mm, 2) + ":" + _makeString(ss, 2);
            _savedStates[0] = str;
        }
        else str = str.PadRight(_timeQuads.Count, '0');

        for (int i = 0; i < _timeQuads.Count; i++)
        {
            if (str[i] == ':') spriteIdx = 10;
            else spriteIdx = Convert.ToUInt16(str[i].ToString());

            _timeQuads[i].GetComponent<DisplayUV>().Index = spriteIdx;
        }
    }

    public void RenderScore()
    {
        // A null or unparsable saved string gives 0.
        int c; int.TryParse(_savedStates[1], out c);
        RenderScore(c);
    }

    public void RenderScore(int score, bool reset = false)
    {
        string str = string.Empty;

        if (!reset)
        {
            str = _makeString(score, _scoreQuads.Count);
            _savedStates[1] = str;
        }
        else str = str.PadRight(_scoreQuads.Count, '0');

        int spriteIdx;
        for (int i = 0; i < _scoreQuads.Count; i++)
        {
            spriteIdx = Convert.ToUInt16(str[i].ToString());
            _scoreQuads[i].GetComponent<DisplayUV>().Index = spriteIdx;
        }
    }

    public void RenderLevel()
    {
        int c; int.TryParse(_savedStates[2], out c);
        RenderLevel(c);
    }

    public void RenderLevel(int level, bool reset = false)
    {
        string str = string.Empty;

        if (!reset)
        {
            str = _makeString(level, _levelQuads.Count);
            _savedStates[2] = str;
        }
        else str = str.PadRight(_levelQuads.Count, '0');

        int spriteIdx;
        for (int i = 0; i < _levelQuads.Count; i++)
        {
            spriteIdx = Convert.ToUInt16(str[i].ToString());
            _levelQuads[i].GetComponent<DisplayUV>().Index = spriteIdx;
        }
    }

    /// <summary>
    /// Keeps the last n digits and pads to n on the left. For example, (1234, 3) gives "234" and
    /// (7, 3) gives "007".
    /// </summary>
    private string _makeString(int val, int n)
    {
        string str = val.ToString();
        if (str.Length > n) str = str.Substring(str.Length - n);
        while (str.Length < n) str = "0" + str;
        return str;
    }
}
