/*
 * Shows a ten-row leaderboard plus a separate player row, loaded from the server for the score
 * list type chosen by two sets of toggles. SwitchTab and SwitchType work out the type from the
 * toggles and, on a change or when forced, clear the rows, send the fetch, and lock and hide the
 * list. The response is parsed into rows with shared ranks for equal scores, the player row is
 * placed over the player's own row, under the list or further down, and the after-response hook
 * unlocks and shows the list again. The static SelectDefaultType sets the toggles from outside and
 * forces a reload.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

public class UITopScores : UICommScreen {
  private const int ITEMS = 10;
  /// <summary>
  /// Y positions for the player row: BELOW sits under the list, OFFSIDE further down when there is
  /// no player, and an in-list row uses OFFSET - GAP * position, e.g. row 3 gives 6.5 - 99 = -92.5.
  /// </summary>
  private const float BELOW = -356.5f;
  private const float OFFSIDE = -530f;
  private const float GAP = 33f;
  private const float OFFSET = 6.5f;
  /// <summary>
  /// Set in Awake so the static SelectDefaultType can reach the screen.
  /// </summary>
  private static UITopScores _instance;

  private Transform _list;
  private RectTransform _playerEntry;
  private Comm.ScoreListType _currentType;
  private GameObject _radio2;

  public UITopScores() : base() {}

  public override void Awake() {
    _instance = this;
    base.Awake();
    _list = transform.FindChild("List");
    _playerEntry = (RectTransform)transform.FindChild("User");
    _radio2 = transform.FindChild("Radio2").gameObject;
    _showHideList(false);
  }

  private Text _getListItemField(int index, string fieldName) {
    int pos = index + 1;
    // Indices 0-9 map to Entry1-Entry10; index ITEMS (10) maps to the player row.
    return pos <= ITEMS ?
      _list.FindChild("Entry" + pos.ToString() + "/" + fieldName).GetComponent<Text>() :
      _playerEntry.FindChild(fieldName).GetComponent<Text>();
  }

  private Toggle _getTabToggle(int index) {
    Toggle tog = null;
    if (index == 0) {
      tog = transform.FindChild("Radio1/Cumulative").GetComponent<Toggle>();
    } else if (index == 1) {
      tog = transform.FindChild("Radio1/Game").GetComponent<Toggle>();
    }
    return tog;
  }

  private Toggle _getTypeToggle(int index) {
    Toggle tog = null;
    if (index == 0) {
      tog = transform.FindChild("Radio2/Day").GetComponent<Toggle>();
    } else if (index == 1) {
      tog = transform.FindChild("Radio2/Week").GetComponent<Toggle>();
    } else if (index == 2) {
      tog = transform.FindChild("Radio2/AllTime").GetComponent<Toggle>();
    }
    return tog;
  }

  public static void SelectDefaultType(Comm.ScoreListType defaultType) {
    _instance._currentType = defaultType;
    bool isHighscores = _instance._currentType == Comm.ScoreListType.Highscores;
    _instance._getTabToggle(1).isOn = isHighscores;
    if (!isHighscores) {
      for (int i = 0; i < 3; i++) {
        // Casts the enum, so Day, Week and AllTime must have values 0, 1 and 2 to match the toggle
        // order.
        _instance._getTypeToggle(i).isOn = (i == (int)defaultType);
      }
    }
    _instance.SwitchTab(true);
  }

  private Comm.ScoreListType _getSelectedType() {
    Comm.ScoreListType type = Comm.ScoreListType.Week;
    // The period toggles count only while Radio2 is active; with none on the type stays Week, and
    // an inactive Radio2 means the Highscores list.
    if (_radio2.activeSelf) {
         if (_getTypeToggle(0).isOn) type = Comm.ScoreListType.Day;
    else if (_getTypeToggle(1).isOn) type = Comm.ScoreListType.Week;
    else if (_getTypeToggle(2).isOn) type = Comm.ScoreListType.AllTime;
    } else {
      type = Comm.ScoreListType.Highscores;
    }
    return type;
  }

  public void SwitchTab(bool mandatory = false) {
    Comm.ScoreListType prev = _currentType;
    _currentType = _getSelectedType();
    // mandatory makes SwitchType reload even when the tab did not change the type.
    if (_currentType != prev || mandatory) {
      AudioController.Play("Click");
      SwitchType(true);
    }
  }

  public void SwitchType(bool mandatory = false) {
    Comm.ScoreListType prev = _currentType;
    _currentType = _getSelectedType();
    // Reloads only on a real change or when forced; label colours are refreshed either way.
    if (_currentType != prev || mandatory) {
      AudioController.Play("Click");
      _resetList();
      _fetchList();
    }

    _fixRadioLabels();
  }

  private void _fetchList() {
    _comm.FetchHighScores(this, GameLogic.GetInstance().sessionID, _currentType);
    // The list stays hidden and the screen locked until _afterResponseImpl runs.
    _lock(true);
    _showHideList(false);
  }

  private void _fixRadioLabels() {
    // Selected labels fade to this dark blue (13, 38, 72 out of 255), the rest to white, over 0.1
    // s ignoring time scale.
    Color blue = new Color(13/255.0f, 38/255.0f, 72/255.0f, 1);
    Color white = Color.white;
    Toggle tog;
    Text label;

    if (_radio2.activeSelf) {
      for (int i = 0; i < 3; i++) {
        tog = _getTypeToggle(i);
        label = tog.transform.FindChild("label").GetComponent<Text>();
        label.CrossFadeColor(tog.isOn ? blue : white, 0.1f, true, false);
      }
    }

    for (int i = 0; i < 2; i++) {
      label = _getTabToggle(i).transform.FindChild("label").GetComponent<Text>();
      // Tab 0 is blue when the Game toggle is off, tab 1 when it is on.
      label.CrossFadeColor((i == 0 && !_isToggledHS()) || (i == 1 && _isToggledHS()) ? blue : white, 0.1f, true, false);
    }
  }

  private bool _isToggledHS() {
    return _getTabToggle(1).isOn;
  }

  public void Back() {
    AudioController.Play("Click");
    _ui.ShowScreen(UIScreenEnum.Menu);
  }

  public override void Shown() {
    base.Shown();
    GameLogic.GetInstance().ShowHideHeaderIcons(false, false);
    // Both toggle groups start hidden; while Radio2 is inactive the selected type reads as
    // Highscores.
    transform.FindChild("Radio1").gameObject.SetActive(false);
    transform.FindChild("Radio2").gameObject.SetActive(false);
  }

  public override void Hidden() {
  }

  protected override void _awaitResponseImpl() {
    _processResponse(Comm.RequestClass.FetchHighScores);
    // Both request classes land in _successImpl, which parses each as a high score reply.
    _processResponse(Comm.RequestClass.FetchMPGames);
  }

  protected override void _successImpl(Comm.RequestClass reqClass, JSONNode response) {
    _parseHSResponse(response);
  }

  /// <summary>
  /// Nothing is shown on failure; the rows keep their placeholders and the after hook still
  /// unlocks.
  /// </summary>
  protected override void _failureImpl(Comm.RequestClass reqClass, JSONNode response) {
  }

  protected override void _afterResponseImpl(Comm.RequestClass reqClass) {
    _lock(false);
    _showHideList(true);
  }

  private void _parseHSResponse(JSONNode response) {
    // Parses the string form of the highscore node again to get a node to index into.
    JSONNode hsList = JSONNode.Parse(response["highscore"].ToString());
    List<int> id = new List<int>();
    List<string> name = new List<string>();
    List<int> score = new List<int>();

    JSONNode tmp;
    bool cont = true;
    int i = 0;
    // Reads entries by index until one is null or indexing throws, collecting id, name and score
    // in parallel lists.
    while (cont) {
      try {
        tmp = hsList[i];
        if (tmp != null) {
          id.Add(hsList[i]["userID"].AsInt);
          name.Add(hsList[i]["name"].Value);
          score.Add(hsList[i]["score"].AsInt);
          i++;
        } else {
          cont = false;
        }
      } catch (Exception) {
        cont = false;
      }
    }
    hsList = null;

    int prev;
    // An empty list fills no row; the player row and the expiry check still follow.
    try {
      prev = score[0];
    } catch (Exception) {
      prev = 0;
    }

    int index = 1;
    // Ranks are dense: the rank grows only when a score falls below the previous one, so 50, 50,
    // 40 get 1, 1, 2.
    for (i = 0; i < name.Count; i++) {
      if (i > 0 && score[i] < prev) {
        index++;
      }
      prev = score[i];

      _feedListItemField(i, index.ToString(), name[i], score[i].ToString());
      // Stops after filling the first row whose rank reaches 10.
      if (index == ITEMS) {
        break;
      }
    }

    // currentUser is the string false when there is no player to show.
    if (response["currentUser"].Value != "false") {
      int pos = response["currentUser"]["rank"].AsInt;
      int pid = response["currentUser"]["userID"].AsInt;
      // Ranks outside 1..10, or a test account, put the player row under the list.
      if (pos <= 0 || pos > ITEMS || GameLogic.GetInstance().testAccount) {
        _playerEntry.anchoredPosition = new Vector2(_playerEntry.anchoredPosition.x, BELOW);
      } else if (pos <= ITEMS) {
        int listPos = pos;
        // Prefers the row holding the player's userID, which can differ from the rank when ranks
        // are shared; falls back to the rank.
        for (i = 0; i < name.Count; i++) {
          if (pid == id[i]) {
            listPos = i + 1;
            break;
          }
        }
        _playerEntry.anchoredPosition = new Vector2(_playerEntry.anchoredPosition.x, OFFSET - GAP * listPos);
      }

      // Index ITEMS writes into the player row; a rank of 0 or below shows a dash.
      _feedListItemField(ITEMS,
        pos > 0 ? pos.ToString() : "-",
        response["currentUser"]["name"].Value,
        response["currentUser"]["score"].Value);
    } else {
      _playerEntry.anchoredPosition = new Vector2(_playerEntry.anchoredPosition.x, OFFSIDE);
    }

    // Runs after the rows are filled, so the list is updated even when the session has expired.
    _reactToSessionExpiration(response);
  }

  private void _feedListItemField(int index, string rank, string name, string score) {
    _getListItemField(index, "Numeral").text = rank;
    _getListItemField(index, "Name").text = name;
    _getListItemField(index, "Score").text = score;
  }

  private void _reactToSessionExpiration(JSONNode response) {
    if (response["expired"].AsBool) {
      GameLogic.GetInstance().SessionExpiredNotice();
    }
  }

  private void _resetList() {
    // Inclusive bound so index ITEMS also resets the player row.
    for (int i = 0; i <= ITEMS; i++) {
      _feedListItemField(i, "-", "---", string.Empty);
    }
    _playerEntry.anchoredPosition = new Vector2(_playerEntry.anchoredPosition.x, BELOW);
  }

  private void _showHideList(bool flag) {
    _list.gameObject.SetActive(flag);
    _playerEntry.gameObject.SetActive(flag);
  }
}
