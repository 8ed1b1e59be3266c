using System.Collections;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

// External controller for EndGame UI screen.
public class UIEndGame : UICommScreen
{
    // Static instance of this screen, used for calling score-uploading methods statically.
    private static UIEndGame _instance;

    // Value that determines pulsating amplitude for start quiz button.
    private float _pulseAmp;

    // Whether or not the player has confirmed leaving the current game.
    private bool _confirmed;

    // State variable.
    private GameLogic _gl;

    public override void Awake()
    {
        // Call base Awake, which is standard.
        base.Awake();

        // UploadScore goes through this static reference, so it relies on Awake having already
        // run; the instance that woke most recently is the one used.
        _instance = this;

        _gl = GameLogic.GetInstance();
    }
    public override void Shown()
    {
        base.Shown();

        // Disable restart if gameplay is impossible or multiplayer mode is activated
        transform.FindChild("Restart").GetComponent<Button>().interactable = _gl.IsGameplayPossible() && !_gl.multiplayer;

        // Restarts the pulse at scale 1 each time the screen appears.
        _pulseAmp = 0;

        // Cleared on every showing so an answer from an earlier prompt cannot carry over into a
        // new restart or menu request.
        _confirmed = false;
    }
    public override void Hidden() { }

    public void Restart()
    {
        // Immediately return if in multiplayer mode, this is redundant really but in case
        // button gets somehow enabled it is yet another safeguard.
        if (_gl.multiplayer)
        {
            return;
        }

        StartCoroutine("_restartProc");
    }
    private IEnumerator _restartProc()
    {
        AudioController.Play("Click");

        if (_gl.lastSessionWasWin)
        {
            _ui.ShowPopup(UIScreenEnum.Confirmation);
            UIConfirm.SetMessage("Basket", true, "Ovo će poništiti tekuću partiju i započeti novu.\n\nDa li ste sigurni?");

            // Polls the popup once per frame; _hasConfirmed stores the player's answer in
            // _confirmed, and the loop ends only after the prompt has closed with a result.
            while (!_hasConfirmed())
            { 
                yield return null;
            }
        }
        else
        {
            // The last session was not a win, so there is nothing to lose and the action goes
            // ahead without asking.
            _confirmed = true;
        }

        // If the player declined, nothing is sent and the screen stays as it is.
        if (_confirmed)
        {
            _comm.StartGame(this, _gl.sessionID);
            // Locks the screen until the server replies so repeated taps cannot send duplicate
            // requests; _afterResponseImpl unlocks it whatever the outcome.
            _lock(true);
        }
    }

    public void Menu()
    {
        StartCoroutine("_menuProc");
    }

    private IEnumerator _menuProc()
    {
        AudioController.Play("Click");
        
        if (_gl.lastSessionWasWin)
        {
            _ui.ShowPopup(UIScreenEnum.Confirmation);
            UIConfirm.SetMessage("Basket", true, "Ovo će poništiti tekuću partiju i vratiti Vas u glavni meni.\n\nDa li ste sigurni?");

            while (!_hasConfirmed())
            {
                yield return null;
            }
        }
        else
        {
            _confirmed = true;
        }

        if (_confirmed)
        {
            _gl.ClearStage();
            // Which menu appears depends on the mode, and it must be read before the partner is
            // reset below.
            _ui.ShowScreen(!_gl.multiplayer ? UIScreenEnum.Menu : UIScreenEnum.Multiplayer);

            // If multiplayer mode, reset partner since we are closing this game entirely
            if (_gl.multiplayer)
            {
                _gl.socketManager.ResetPartner();
            }
        }
    }

    // Called in coroutines, waits for confirmation window and reads result.
    private bool _hasConfirmed()
    {
        bool ret = false;

        // A result counts only once the prompt has closed and reports itself ready.
        if (!UIConfirm.IsPrompting() && UIConfirm.IsReady())
        {
            _confirmed = UIConfirm.GetResult();
            ret = true;
        }

        return ret;
    }

    // Entry point for initializing question UI.
    public void StartQuiz()
    {
        // Immediately return if in multiplayer mode since we cannot start any new game in multiplayer mode, at
        // this point.
        if (_gl.multiplayer)
        {
            return;
        }

        AudioController.Play("Click");

        _ui.ShowScreen(UIScreenEnum.Quiz);
    }

    // Called via statically accessed instance.
    public static void UploadScore()
    {
        // Calls private score uploading methods; UI handling follows once the server responds.
        if (!GameLogic.GetInstance().multiplayer)
        {
            // In multiplayer, only the host registers the match; a non-host client sends nothing.
            _instance._privatelySendScore();
        }
        else
        {
            // Only the host registers this multiplayer game
            if (GameLogic.GetInstance().multiHost)
            {
                _instance._registerMultiplayer();
            }
        }
    }
    public override void Update()
    {
        // Call base Update
        base.Update();

        // Pulsate "Start quiz" button.
        float ps = 1 + (Mathf.Sin(8 * _pulseAmp) * 0.07f);
        transform.FindChild("Quiz").localScale = new Vector3(ps, ps, 1);
        // Unscaled time keeps the pulse running even when Time.timeScale is 0.
        _pulseAmp += Time.unscaledDeltaTime;
    }

    // Sends score to server and locks this screen until the response is processed.
    private void _privatelySendScore()
    {
        // Whether scoring algorithm detected cheating
        bool cheatDetected = !ScoreDetector.GetInstance().IsScoreValid();

        // In score, we send raw score, not encrypted (for save file matching purposes),
        // along with the encrypted score and the control int.
        string rawScore = _gl.GetScore().ToString();
        string encryptedScore = ScoreDetector.GetInstance().GetEncryptedScore();
        string controlInt = ScoreDetector.GetInstance().GetControlInt().ToString();

        _comm.SendScore(this, _gl.sessionID, rawScore, encryptedScore, controlInt);

        _lock(true);
    }

    // Similar to above
    private void _registerMultiplayer()
    {
        _comm.RegisterMPGame(this, _gl.id, _gl.socketManager.partnerId);

        _lock(true);
    }

    // Comm screen method overrides
    protected override void _awaitResponseImpl()
    {
        // All three request kinds are checked, because any of them may be the one in flight.
        _processResponse(Comm.RequestClass.StartGame);
        _processResponse(Comm.RequestClass.SendScore);
        _processResponse(Comm.RequestClass.RegisterMPGame);
    }
    protected override void _successImpl(Comm.RequestClass reqClass, JSONNode response)
    {
        if (reqClass == Comm.RequestClass.StartGame)
        {
            // Essentially degenerate case of success condition to clear stage and create another one
            _parseStartGameResponse(response);

            // Lives from the response are stored first, then the old stage is cleared before the
            // new one is built.
            _gl.ClearStage();
            _gl.StartGame(false);

            // Hides this screen only after the new game has been created.
            _ui.Hide();
        }
        else if (reqClass == Comm.RequestClass.SendScore)
        {
            // Parse best score, remaining lives and played games
            _parseSendScoreResponse(response);
        }
        else if (reqClass == Comm.RequestClass.RegisterMPGame)
        {
            // Do nothing
        }
    }
    protected override void _failureImpl(Comm.RequestClass reqClass, JSONNode response)
    {
        if (reqClass == Comm.RequestClass.StartGame)
        {
            AudioController.Play("Error");
            _ui.ShowPopup(UIScreenEnum.Information);
            UIInfo.SetMessage("Basket", true, response["message"].Value);
        }
        else if (reqClass == Comm.RequestClass.SendScore)
        {
            AudioController.Play("Error");
            _ui.ShowPopup(UIScreenEnum.Information);
            UIInfo.SetMessage("Basket server", true, "Vaši poeni nažalost nisu zabeleženi.\nPoruka:\n" + response["message"].Value);
        }
        else if (reqClass == Comm.RequestClass.RegisterMPGame)
        {
            // Do nothing
        }
    }
    protected override void _errorImpl(Comm.RequestClass reqClass, string error)
    {
        if (reqClass == Comm.RequestClass.StartGame)
        {
            // Start-game errors use the shared base handling; score errors get a message specific
            // to this screen.
            base._errorImpl(reqClass, error);
        }
        else if (reqClass == Comm.RequestClass.SendScore)
        {
            AudioController.Play("Error");
            _ui.ShowPopup(UIScreenEnum.Information);
            UIInfo.SetMessage("Greška", true, "Vaši poeni nažalost nisu zabeleženi.\nPoruka:\n" + error);
        }
        else if (reqClass == Comm.RequestClass.RegisterMPGame)
        {
            // Do nothing
        }
    }
    protected override void _timeoutImpl(Comm.RequestClass reqClass)
    {
        if (reqClass == Comm.RequestClass.StartGame)
        {
            // Start-game timeouts use the shared base handling as well.
            base._timeoutImpl(reqClass);
        }
        else if (reqClass == Comm.RequestClass.SendScore)
        {
            AudioController.Play("Error");
            _ui.ShowPopup(UIScreenEnum.Information);
            UIInfo.SetMessage("Greška", true, "Vaši poeni nažalost nisu zabeleženi.\nKonekcija sa serverom nije uspela.");
        }
        else if (reqClass == Comm.RequestClass.RegisterMPGame)
        {
            // Do nothing
        }
    }
    protected override void _afterResponseImpl(Comm.RequestClass reqClass)
    {
        // Runs after every kind of response, so the lock set by a restart, score upload or
        // registration is always released here.
        _lock(false);
    }

    // Out-sourced processing of start game response.
    private void _parseStartGameResponse(JSONNode response)
    {
        _gl.playerLives = response["lives"].AsInt;
    }

    // Out-sourced processing of response to sending score.
    private void _parseSendScoreResponse(JSONNode response)
    {
        _gl.playerLives = response["lives"].AsInt;
        _gl.playerBestScore = response["bestScore"].AsInt;
        _gl.playerGames = response["playedGames"].AsInt;
    }
}
