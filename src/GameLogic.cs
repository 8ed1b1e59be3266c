/*
 * Runs a basketball-style game session as a scene-wide singleton. StartGame and AdvanceLevel each
 * start a coroutine that resumes time and applies the level's target score, camera and hoop
 * motion, then waits for the intro popup before it starts the LevelTimer and marks the game
 * active. Scoring turns a ball type and a succession count into points; the running total is kept
 * by ScoreDetector, and succession counts of 5 and 10 spawn a bonus ball at most once per game.
 * EndGame fills the end screen by comparing the score with the level target, and ClearStage
 * removes balls, the net, hoop motion and the timer. Pause and Resume switch a static flag,
 * TimeEx.Flowing and Time.timeScale together.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameLogic : MonoBehaviour
{
    public const string VERSION = "v1.2 (r22)";
    public const string DEPLOY_URL = "http://admin.promo-game.example/";

    /// <summary>
    /// Number of classic balls that _resetBalls lays out in a row at the start of a game.
    /// </summary>
    private const int DEFAULT_BALLS = 4;
    /// <summary>
    /// Level length in seconds, passed to LevelTimer.ResetTimer when the timer is started and when
    /// it is stopped.
    /// </summary>
    private const int LEVEL_DURATION = 60;
    /// <summary>
    /// Multiplier on the level target; at 1.0 the score must reach the target itself.
    /// </summary>
    private const float TARGET_FACTOR = 1.0f;

    /// <summary>
    /// Spawn point for bonus balls and for balls re-created by ReinstantiateSuchBall.
    /// </summary>
    private readonly Vector3 _ballDropPosition = new Vector3(-1.5f, 4, 5);

    /// <summary>
    /// Set in Awake, so GetInstance returns null before this component has woken.
    /// </summary>
    private static GameLogic _instance = null;
    public static bool paused { get { return _paused; } }
    /// <summary>
    /// Static so that the paused property can be read without an instance.
    /// </summary>
    private static bool _paused = false;

    private string _id;
    private string _sessionID;
    private int _playerLives;
    private int _playerGames;
    private int _playerBestScore;
    private bool _testAccount;

    private UIGeneral _ui;
    private GameObject _game;

    private bool _multiplayer;
    private bool _multiHost;
    private Transform _multiOverlay;

    /// <summary>
    /// Partner score text kept by UpdateMultiScore and shown on the end screen in multiplayer.
    /// </summary>
    private string _partnerScore;

    /// <summary>
    /// Becomes true only after the intro finishes, and false again in EndGame.
    /// </summary>
    private bool _active;

    private int _level;
    private int _targetScore;

    /// <summary>
    /// Read by _updateUIBestScore so that it does not overwrite the next-target text shown after a
    /// win.
    /// </summary>
    private bool _lastSessionWasWin;

    public BallLauncher _launcher;
    public Camera _camera;

    /// <summary>
    /// One-shot bonus flags, cleared only when level 1 is set up, so each bonus ball is given once
    /// per game.
    /// </summary>
    private bool _tricolorAwarded;
    private bool _goldenAwarded;

    [SerializeField]
    private SocketManager _socketManager;

    [SerializeField]
    private Comm _comm;

    public static GameLogic GetInstance()
    {
        return _instance;
    }

    public string id
    {
        get { return _id; }
        set { _id = value; }
    }
    public string sessionID
    {
        get { return _sessionID; }
        set { _sessionID = value; }
    }
    public int playerLives
    {
        get { return _playerLives; }
        // Setting lives also rewrites three UI texts, so those UI objects must exist when the
        // setter runs.
        set
        {
            _playerLives = value;
            _updateUILives();
        }
    }
    public int playerGames
    {
        get { return _playerGames; }
        set { _playerGames = value; }
    }
    public int playerBestScore
    {
        get { return _playerBestScore; }
        set
        {
            _playerBestScore = value;
            _updateUIBestScore();
        }
    }
    public bool testAccount
    {
        get { return _testAccount; }
        set { _testAccount = value; }
    }

    /// <summary>
    /// A test account can play even with zero lives.
    /// </summary>
    public bool IsGameplayPossible()
    {
        return ((_playerLives > 0) || _testAccount);
    }

    public bool multiplayer { get { return _multiplayer; } }
    public bool multiHost { get { return _multiHost; } }
    public bool activeGame { get { return _active; } }
    public bool lastSessionWasWin { get { return _lastSessionWasWin; } }
    public bool tricolorAwarded { get { return _tricolorAwarded; } set { _tricolorAwarded = value; } }
    public bool goldenAwarded { get { return _goldenAwarded; } set { _goldenAwarded = value; } }

    public SocketManager socketManager { get { return _socketManager; } }

    public Comm comm { get { return _comm; } }

    void Awake()
    {
        _instance = this;
        _ui = UIGeneral.GetInstance();
        _game = gameObject;

        // Keeps the LevelTimer disabled, so no countdown runs until a game's intro has finished.
        _stopTimer();

        Application.targetFrameRate = 60;
        TimeEx.Flowing = true; // MUST initialise manually because of the SetInt in the game (after this is initialised)!!

        ShowHideHeaderIcons(false, false);
    }

    public void StartGame(bool multiplayer = false)
    {
        _multiplayer = multiplayer;
        StartCoroutine("_startGameProc");
    }

    /// <summary>
    /// Resume comes first so that time flows and timeScale is 1 while the intro runs, and _level is
    /// set to 1 before the level setup, which clears the bonus flags. _multiplayer was set by
    /// StartGame before this coroutine starts, and the target lookup depends on it.
    /// </summary>
    IEnumerator _startGameProc()
    {
        Resume();

        _setupLevelParameters(_level = 1);

        _resetBalls();
        _resetScore();

        _resetSuccession();

        _createHoopNet();

        _setupMultiplayer();

        _ui.ShowPopup(UIScreenEnum.Intro);
        UIGeneral.SetActiveGUI(false);
        // Polls once per frame. _hasIntroFinished also calls UIIntro.Finish, so the loop ends on
        // the first frame in which the intro is shown and ready.
        while (!_hasIntroFinished())
            yield return null;

        // The timer starts only after the intro, so time spent in the intro does not count against
        // the level.
        _setupAndRunTimer();
        _active = true;

        AudioController.Play("GameStart");
    }

    public void AdvanceLevel()
    {
        StartCoroutine("_advanceLevelProc");
    }

    /// <summary>
    /// Keeps the balls and the score. Only the succession is reset, and the LED is redrawn from its
    /// saved values, because the LevelTimer's OnDisable blanked the display to zeros without
    /// clearing those values.
    /// </summary>
    IEnumerator _advanceLevelProc()
    {
        Resume();

        _setupLevelParameters(_level = (_level + 1));

        _resetSuccession();
        _refreshLED();

        _ui.ShowPopup(UIScreenEnum.Intro);
        UIGeneral.SetActiveGUI(false);
        while (!_hasIntroFinished())
            yield return null;

        _setupAndRunTimer();
        _active = true;

        AudioController.Play("GameStart");
    }

    /// <summary>
    /// Returns true only when the intro is both shown and ready, and finishes the intro as a side
    /// effect.
    /// </summary>
    bool _hasIntroFinished()
    {
        bool r = false;
        if (UIIntro.IsShown() && UIIntro.IsReady())
        {
            UIIntro.Finish();
            r = true;
        }
        return r;
    }

    /// <summary>
    /// Tears down a stage: it clears the quiz list and succession, stray floaters and balls, then
    /// stops hoop motion before the net is removed. Stopping the timer disables it, and its
    /// OnDisable resets the LED.
    /// </summary>
    public void ClearStage()
    {
        UIGeneral.SetActiveGUI(true);

        UIQuiz.ClearQList();
        _resetSuccession();

        _clearLingeringFloaters(); // cleanup after hurry

        _clearAllBalls();
        _stopHoopMover();
        _removeHoopNet();

        _stopTimer();

        _resetMultiplayer();
    }

    /// <summary>
    /// Called when time runs out. The win is judged against the current level's _targetScore. In
    /// multiplayer every target is int.MaxValue, so won stays false there.
    /// </summary>
    public void EndGame()
    {
        _active = false;

        CanvasGroup cg = _ui.GetCG(UIScreenEnum.EndGame);
        Transform tr = cg.transform;

        _ui.ShowScreen(UIScreenEnum.EndGame);

        bool won = _hasAchievedTarget();
        _lastSessionWasWin = won;

        AudioController.Play(won ? "GameWin" : "GameLose");

        Image img;
        img = tr.Find("Dialog/Fail").GetComponent<Image>(); img.enabled = !won;
        img = tr.Find("Dialog/Win").GetComponent<Image>(); img.enabled = won;
        tr.Find("Dialog/Result/Score").GetComponent<Text>().text = GetScore().ToString();

        // For the next level, int.MaxValue means no further target and a placeholder text is
        // shown. For example, winning level 4 looks up level 5, which gives int.MaxValue.
        int targetScore = _getTargetScoreForLevel(_level + 1);
        string targetPoints = targetScore < int.MaxValue ? targetScore.ToString() : "NEMA";

        if (!_multiplayer)
        {
            // In single player the second value is the next target after a win and the personal
            // best after a loss.
            tr.Find("Dialog/Personal/label").GetComponent<Text>().text = won ? "SLEDEĆI CILJ:" : "LIČNI REKORD:";
            tr.Find("Dialog/Personal/Score").GetComponent<Text>().text = won ? targetPoints : playerBestScore.ToString();
        }
        else
        {
            tr.Find("Dialog/Personal/label").GetComponent<Text>().text = "PROTIVNIK:";
            tr.Find("Dialog/Personal/Score").GetComponent<Text>().text = _partnerScore;
        }

        // The quiz button and its images are shown and clickable only after a win.
        tr.Find("Quiz").GetComponent<Button>().interactable = won;
        tr.Find("Quiz").GetComponent<Image>().enabled = won;
        tr.Find("image").GetComponent<Image>().enabled = won;

        (tr.Find("Menu") as RectTransform).anchoredPosition = new Vector2(won ? -78f : -45f, -18f);
        (tr.Find("Restart") as RectTransform).anchoredPosition = new Vector2(won ? 75f : 43f, -18f);

        // The score upload is triggered only on a loss.
        if (!won)
            UIEndGame.UploadScore();
    }

    public void LogOut()
    {
        Application.Quit();
    }

    void _clearAllBalls()
    {
        GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
        foreach (GameObject go in balls) Destroy(go);
    }

    void _resetBalls()
    {
        _clearAllBalls();
        // Spaces the balls 0.75 apart on x: -1.125, -0.375, 0.375 and 1.125, centred on 0.
        for (int i = 0; i < DEFAULT_BALLS; i++)
        {
            BallLauncher.GetInstance().CreateBall(BallType.Classic, new Vector3(-1.125f + (i * 0.75f), -0.9f, 2.5f));
        }
    }

    void _resetScore()
    {
        ScoreDetector.GetInstance().ResetScore();
    }

    public int GetScore()
    {
        return ScoreDetector.GetInstance().score;
    }

    public void AddToScore(int points)
    {
        ScoreDetector.GetInstance().IncrementScore(points);
    }

    void _resetSuccession()
    {
        ScoreDetector.GetInstance().ResetSuccessionList();
    }

    void _setupAndRunTimer()
    {
        LevelTimer lt = _game.GetComponent<LevelTimer>();
        lt.ResetTimer(LEVEL_DURATION);
        lt.enabled = true;
    }

    /// <summary>
    /// Also resets the timer, so its start time and sound state are fresh before it is disabled.
    /// </summary>
    void _stopTimer()
    {
        LevelTimer lt = _game.GetComponent<LevelTimer>();
        lt.ResetTimer(LEVEL_DURATION);
        lt.enabled = false;
    }

    void _refreshLED()
    {
        LEDRenderer.GetInstance().Refresh();
    }

    /// <summary>
    /// Counts overtime too, since the remaining time goes negative after zero.
    /// </summary>
    bool _isLastTenSeconds()
    {
        LevelTimer lt = _game.GetComponent<LevelTimer>();
        return lt.GetRemainingTime() <= 10;
    }

    public bool _hasAchievedTarget()
    {
        // The int score is compared with a float product. With int.MaxValue as the target this can
        // never be reached.
        return GetScore() >= (_targetScore * TARGET_FACTOR);
    }

    /// <summary>
    /// In multiplayer the app keeps running when unfocused, and the pause UI is disabled in favour
    /// of the multi-score display.
    /// </summary>
    void _setupMultiplayer()
    {
        Application.runInBackground = _multiplayer;

        UIIngamePause.Enable(!_multiplayer);
        UIMultiScore.Enable(_multiplayer);

        ClearMultiScore();
    }

    void _resetMultiplayer()
    {
        ClearMultiScore();
    }

    /// <summary>
    /// Levels 1 and 2 use the easy camera and level 3 on the hard one. The hoop moves from level 4
    /// at speed 1 + 0.2 × (level − 3), which is 1.2 at level 4 and 1.4 at level 5.
    /// </summary>
    void _setupLevelParameters(int level)
    {
        if (level == 1)
        {
            _tricolorAwarded = false;
            _goldenAwarded = false;
        }

        LEDRenderer.GetInstance().RenderLevel(level);

        _targetScore = _getTargetScoreForLevel(level);

        if (level < 3)
            _setupEasyCamera();
        else _setupHardCamera();

        if (level > 3)
            _startHoopMover(1.0f + 0.2f * (level - 3));
        else _stopHoopMover();
    }

    /// <summary>
    /// Single-player targets are 30, 120, 200 and 300 for levels 1 to 4. Any other level, and every
    /// level in multiplayer, gives int.MaxValue.
    /// </summary>
    int _getTargetScoreForLevel(int level)
    {
        int r = int.MaxValue;
        if (!_multiplayer)
        {
            if (level == 1) r = 30;
            else if (level == 2) r = 120;
            else if (level == 3) r = 200;
            else if (level == 4) r = 300;
        }
        return r;
    }

    /// <summary>
    /// Worked example: a tricolor ball after the target, with succession 5 at level 2, gives delta
    /// 3×2=6 and extra 3, so it returns 9 and plays Score9. A golden ball at level 4 with
    /// succession 10 before the target gives 2×3=6 plus 14, so 20, and the sound is capped at
    /// Score14.
    /// </summary>
    public int Scoring(BallType type, int succession)
    {
        int delta = 2; // classic ball
        int extra = 0; // succession bonus
        if (_hasAchievedTarget() || _isLastTenSeconds())
        {
            delta = 3; // classic ball, past target
        }

        if (type == BallType.Tricolor)
        {
            delta *= 2;  // multiplier
        }
        else if (type == BallType.Golden)
        {
            delta *= 3;  // multiplier
        }

        // 10 is checked before 5. Both awards reset the succession, so a count of 10 is reached
        // only if the reset at 5 was skipped because tricolor had already been given.
        if (succession == 10)
        {
            _awardGolden();
            extra = (_level < 4) ? 5 : 14;
        }
        else if (succession == 5)
        {
            _awardTricolor();
            extra = (_level < 4) ? 3 : 9;
        }

        UIGeneral.CreateFloater("+" + delta.ToString(), Color.yellow, 51f, 172f);
        if (extra > 0)
            UIGeneral.CreateFloater("+" + extra.ToString(), Color.green, -54f, 172f);

        int retVal = delta + extra;

        int sfxNumber = retVal;
        // The totals 10 and 13 map to the sounds one below them, and anything over 14 uses
        // Score14.
        if (sfxNumber == 10) sfxNumber = 9;
        if (sfxNumber == 13) sfxNumber = 12;
        if (sfxNumber > 14) sfxNumber = 14;

        AudioController.Play("Score" + sfxNumber.ToString());

        return retVal;
    }

    void _awardTricolor()
    {
        if (!_tricolorAwarded)
        {
            AudioController.Play("TricolorBall");

            _tricolorAwarded = true;

            BallLauncher.GetInstance().CreateBall(BallType.Tricolor, _ballDropPosition);

            // avoid triple penalty pts
            _resetSuccession();
        }
    }

    /// <summary>
    /// Unlike the tricolor award, the succession is reset even when the golden ball was already
    /// given, so the count starts again after every 10.
    /// </summary>
    void _awardGolden()
    {
        if (!_goldenAwarded)
        {
            AudioController.Play("GoldenBall");

            _goldenAwarded = true;

            BallLauncher.GetInstance().CreateBall(BallType.Golden, _ballDropPosition);
        }

        _resetSuccession();
    }

    /// <summary>
    /// Drops a new ball of the same BallInfo type at the bonus drop position.
    /// </summary>
    public void ReinstantiateSuchBall(GameObject ball)
    {
        BallLauncher.GetInstance().CreateBall(ball.GetComponent<BallInfo>().Type, _ballDropPosition);
    }

    void _setupEasyCamera()
    {
        _camera.transform.localPosition = new Vector3(0, 0.83f, -1.5f);
        _camera.transform.localRotation = Quaternion.identity;
        _camera.fieldOfView = 57.5f;
        _launcher.SetOrigin(new Vector3(0, 0.35f, -0.5f));
    }

    /// <summary>
    /// Moves the camera and the launcher origin one unit further back than the easy setup, and
    /// narrows the field of view.
    /// </summary>
    void _setupHardCamera()
    {
        _camera.transform.localPosition = new Vector3(0, 0.83f, -2.5f);
        _camera.transform.localRotation = Quaternion.identity;
        _camera.fieldOfView = 55f;
        _launcher.SetOrigin(new Vector3(0, 0.35f, -1.5f));
    }

    void _startHoopMover(float speed)
    {
        // Looks the hoop up by scene path on each call.
        HoopMover hoop = GameObject.Find("Scene/Hoop").GetComponent<HoopMover>();
        hoop.speedFactor = speed;
        hoop.enabled = true;
    }

    void _stopHoopMover()
    {
        HoopMover hoop = GameObject.Find("Scene/Hoop").GetComponent<HoopMover>();
        hoop.enabled = false;
    }

    /// <summary>
    /// Unlike Resume, this expects the hoop net to exist.
    /// </summary>
    public void Pause()
    {
        _paused = true;

        TimeEx.Flowing = false;
        FindHoopNet().GetComponent<InteractiveCloth>().enabled = false;

        Time.timeScale = 0;
    }

    public void Resume()
    {
        _paused = false;

        TimeEx.Flowing = true;
        // The net may be missing, for example at game start after ClearStage removed it.
        GameObject net = FindHoopNet();
        if (net != null)
            net.GetComponent<InteractiveCloth>().enabled = true;

        Time.timeScale = 1;
    }

    void _updateUILives()
    {
        GameObject.Find("UI/Header/Lives").GetComponent<Text>().text = _playerLives.ToString();
        GameObject.Find("UI/EndGame/Lives/Text").GetComponent<Text>().text = _playerLives.ToString();
        GameObject.Find("UI/Pause/Lives/Text").GetComponent<Text>().text = _playerLives.ToString();
    }

    /// <summary>
    /// The end-screen value is updated only after a loss, because after a win that field holds the
    /// next target.
    /// </summary>
    void _updateUIBestScore()
    {
        GameObject.Find("UI/Header/BestScore").GetComponent<Text>().text = _playerBestScore.ToString();
        if (!_lastSessionWasWin)
        {
            CanvasGroup cg = _ui.GetCG(UIScreenEnum.EndGame);
            Transform tr = cg.transform;
            tr.Find("Dialog/Personal/Score").GetComponent<Text>().text = playerBestScore.ToString();
        }
    }

    public void ShowHideHeaderIcons(bool cup, bool heart)
    {
        GameObject.Find("UI/Header/cup_icon").GetComponent<Image>().enabled = cup;
        GameObject.Find("UI/Header/BestScore").GetComponent<Text>().enabled = cup;

        GameObject.Find("UI/Header/heart_icon").GetComponent<Image>().enabled = heart;
        GameObject.Find("UI/Header/Lives").GetComponent<Text>().enabled = heart;
    }

    public GameObject FindHoopNet()
    {
        GameObject go = GameObject.Find("Scene/Hoop/BasketNet");
        // Returns null when no net exists under the hoop.
        return (go != null) ? go.gameObject : null;
    }

    void _createHoopNet()
    {
        // The net is kept inactive while it is parented and positioned under the hoop, then
        // activated, so its components start in place.
        GameObject prefab = (GameObject)Resources.Load("Prefabs/BasketNet");

        GameObject hoopNet = (GameObject)Instantiate(prefab);
        hoopNet.SetActive(false);
        hoopNet.transform.SetParent(GameObject.Find("Scene/Hoop").transform);
        hoopNet.transform.localPosition = prefab.transform.localPosition;
        hoopNet.transform.localRotation = prefab.transform.localRotation;
        hoopNet.SetActive(true);

        // The rename lets FindHoopNet's fixed path match, since Instantiate gives clones a
        // "(Clone)" suffix.
        hoopNet.name = "BasketNet";
    }

    void _removeHoopNet()
    {
        GameObject hoopNet = FindHoopNet();
        if (hoopNet != null)
            Destroy(hoopNet);
    }

    void _clearLingeringFloaters()
    {
        // Floaters are found by name prefix among the UI's direct children only.
        foreach (Transform ch in _ui.transform)
        {
            if (ch.name.StartsWith("Floater"))
                Destroy(ch.gameObject);
        }
    }

    public void SessionExpiredNotice()
    {
        _ui.ShowScreen(UIScreenEnum.Landing);
        _ui.ShowPopup(UIScreenEnum.Information);
        UIInfo.SetMessage("Server", false, "Vaša sesija je istekla. Ulogujte se ponovo.");
    }

    public void EstablishSocketConnection()
    {
        _socketManager.Connect();
    }

    public void StartMultiplayer(bool asHost)
    {
        UIMultiplayer.ClearInvitationLock();

        _multiHost = asHost;

        _ui.Hide();
        StartGame(true);
    }

    /// <summary>
    /// A null argument keeps the last partner score, and an empty one is shown as "0".
    /// </summary>
    public void UpdateMultiScore(string partnerScore = null)
    {
        if (partnerScore != null)
            _partnerScore = partnerScore;

        if (String.IsNullOrEmpty(_partnerScore))
            _partnerScore = "0";

        string playerName = _socketManager.playerNick;
        string partnerName = _socketManager.partnerNick;

        UIMultiScore.Update(playerName + ": " + GetScore().ToString(), partnerName + ": " + _partnerScore);
    }

    public void ClearMultiScore()
    {
        UIMultiScore.Update(String.Empty, String.Empty);
    }

    /// <summary>
    /// Returns false instead of throwing if PlayerPrefs raises an exception.
    /// </summary>
    public bool SaveSetting(string key, int value)
    {
        bool success = true;
        try
        {
            PlayerPrefs.SetInt(key, value);
        }
        catch (Exception)
        {
            success = false;
        }
        return success;
    }

    public bool SaveSetting(string key, string value)
    {
        bool success = true;
        try
        {
            PlayerPrefs.SetString(key, value);
        }
        catch (Exception)
        {
            success = false;
        }
        return success;
    }

    /// <summary>
    /// Returns defaultValue when the key is not stored.
    /// </summary>
    public int LoadSetting(string key, int defaultValue = 0)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public string LoadSetting(string key, string defaultValue = "")
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }
}
