/*
 * Runs one timed quiz question each time the screen is shown: Shown draws a question index not yet
 * asked, fills the question and four answer labels, and starts a countdown sound and timer. Update
 * counts the timer down while redrawing the points label, and either an answer or the timeout
 * stops it and starts a shorter or longer linger timer. When the linger timer runs out the level
 * advances and the screen hides. Negative timer values mean a timer is idle, so Hidden parks all
 * three at -1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIQuiz : UIScreen {
  /// <summary>
  /// Seconds allowed to answer; the points shown count down from this (see _getCurrentValue).
  /// </summary>
  private const float DURATION = 10f;
  private const float LINGER = 3f;
  private const float LINGER_FAIL = 4f;
  private const float FACTOR = 2f;
  /// <summary>
  /// Set in Awake so the static ClearQList can reach the live screen; it needs an instance to have
  /// woken first.
  /// </summary>
  private static UIQuiz _instance;

  private UIGeneral _ui;
  private GameObject _game;
  /// <summary>
  /// Indices of questions already asked; created lazily and reset to null by ClearQList.
  /// </summary>
  private List<int> _qList;
  private bool _answered;
  private int _correctAnswer;
  private Image _highlight;
  private AudioObject _audio;
  private QuizDB _db;
  private QuizDB.QuizItem _quizItem;

	/// <summary>
	/// -1 means stopped; 0 or more is a running countdown in seconds, as with _delayTimer, while
	/// _pulsateHighlight holds elapsed pulse time.
	/// </summary>
	private float _timer = -1;
	private float _pulsateHighlight = -1;
	private float _delayTimer = -1;

	void Awake () {
		_instance = this;
    _ui = UIGeneral.GetInstance();
    _game = GameObject.Find("Game");
    _db = new QuizDB();
	}

  public override void Shown() {
    base.Shown();

    _timer = UIQuiz.DURATION;
    _delayTimer = -1;
    _answered = false;

    _quizItem = _getQuestion();

    // _correctAnswer was zeroed in _getQuestion and is passed by ref, so whatever MakeRandomOrder
    // leaves there is the slot AnswerQuiz and the highlight treat as correct.
    _updateQuizLabels(_quizItem.question.ToUpper(), _quizItem.MakeRandomOrder(ref _correctAnswer));
		_pulsateHighlight = -1;
		_setCorrect(false);
		// With flag false the index is ignored; both markers are just hidden.
		_setIncorrect(0, false);

    _audio = AudioController.Play("Countdown");
  }

  private QuizDB.QuizItem _getQuestion() {
    _correctAnswer = 0;
    int index = _getRandomNotOnQList();
    return _db.GetItem(index);
  }

  private int _getRandomNotOnQList() {
    if (_qList == null) {
      _qList = new List<int>();
    }

    // Random.Range with ints excludes the maximum, so rnd runs from 0 to GetCount()-1.
    int rnd = UnityEngine.Random.Range(0, _db.GetCount());
		bool find = false;
		for (int i = 0; i < _qList.Count; i++) {
      if (_qList[i] == rnd) {
        find = true;
        break;
      }
    }

    // A repeat draws again by recursion until an unused index turns up, which is then recorded.
    if (find) {
      rnd = _getRandomNotOnQList();
    } else {
      _qList.Add(rnd);
    }
    return rnd;
  }

  public static void ClearQList() {
    _instance._qList = null;
  }

  public override void Hidden() {
    _timer = -1;
    _delayTimer = -1;
    _pulsateHighlight = -1;
	}

	private Transform _getQ(int index) {
    // Child names are one-based: index 0 finds Q1, index 3 finds Q4.
    return transform.FindChild("Q" + (index+1));
	}

	public void AnswerQuiz(int index) {
    // Blocks a second answer, and any answer after timeout, since _quizTimeout also sets
    // _answered.
    if (_answered) {
      return;
    }

    UnityEngine.Debug.Log("TACAN ODGOVOR: " + _quizItem.answer1);
    _answered = true;
    _updateQuizTimer(true);
    if (index == _correctAnswer) {
      AudioController.Play("Correct");
      _setCorrect(true);
      // Read before _timer is set to -1 below, so points reflect the time left; e.g. 4.3 s left
      // gives floor(2 * 4.8) = 9.
      int points = _getCurrentValue();
      GameLogic.GetInstance().AddToScore(points);

      UIGeneral.CreateFloater("+" + points.ToString(), Color.yellow, 156, -46);
      _delayTimer = UIQuiz.LINGER;
    } else {
      AudioController.Play("Error");
      _setIncorrect(index, true);
			// Starts the pulse on the correct answer's highlight, so a wrong pick still reveals
			// the right one.
			_pulsateHighlight = 0;
      _delayTimer = UIQuiz.LINGER_FAIL;
    }
    _stopAudio();
		_timer = -1;
	}

	private void _quizTimeout () {
    _answered = true;
    _updateQuizTimer(true);
		AudioController.Play("GameStop");
		_pulsateHighlight = 0;
		_timer = -1;
    _delayTimer = UIQuiz.LINGER_FAIL;
  }

  private void _stopAudio() {
    if (_audio != null) {
      _audio.Stop();
    }
  }

	void Update () {
		if (_timer >= 0) {
			_updateQuizTimer();
			// Clamping to 0 lets the exact comparison below hit; _quizTimeout then sets -1 so it
			// fires once.
			_timer = Mathf.Max(0, _timer - Time.deltaTime);
			if (_timer == 0) {
        _quizTimeout();
			}
		}
		if (_delayTimer >= 0) {
      _delayTimer = Mathf.Max(0, _delayTimer - Time.deltaTime);
      if (_delayTimer == 0) {
        GameLogic.GetInstance().AdvanceLevel();
        _ui.Hide();
      }
    }
    _updateHighlight();
  }

  private void _updateQuizTimer(bool off = false) {
	  string s = off ? string.Empty : _getCurrentValue().ToString();
    transform.FindChild("Knob/label").GetComponent<Text>().text = s;
	}

	private int _getCurrentValue() {
		// Adds half a second before doubling and flooring: 10 s gives 21, 0 s gives 1.
		return Mathf.FloorToInt(FACTOR * (_timer + 0.5f));
	}

	private void _updateHighlight () {
		if (_pulsateHighlight >= 0) {
      if (_highlight == null) {
        // Cached on the first pulse frame; cleared below once pulsing stops, so the next question
        // looks up its own correct slot.
        _highlight = _getQ(_correctAnswer).FindChild("highlight").GetComponent<Image>();
      }
			Color c = _highlight.color;
			// |sin(4t)| repeats every pi/4 s, about 0.79 s, fading between 0 and 1.
			c.a = Mathf.Abs(Mathf.Sin(4* _pulsateHighlight));
			_highlight.color = c;
			_pulsateHighlight += Time.deltaTime;
		} else if (_highlight != null) {
			Color c = _highlight.color;
			c.a = 0;
			_highlight.color = c;
			_highlight = null;
		}
	}

	private void _updateQuizLabels(string question, List<string> answers) {
	  transform.FindChild("Question").GetComponent<Text>().text = question;
	  // Expects at least four answers; answers[0..3] go to Q1..Q4.
	  for (int i = 0; i < 4; i++) {
	    _getQ(i).FindChild("label").GetComponent<Text>().text = answers[i];
	  }
	}

	private void _setCorrect(bool flag) {
    RectTransform rt = (RectTransform)transform.FindChild("Correct");
	  if (flag) {
	    // Moves the marker over the correct answer's slot before showing it; with flag false it is
	    // only hidden.
	    rt.anchoredPosition = ((RectTransform)_getQ(_correctAnswer)).anchoredPosition;
	  }
    rt.GetComponent<Image>().enabled = flag;
	}

	private void _setIncorrect(int index, bool flag) {
    RectTransform rt = (RectTransform)transform.FindChild("Incorrect");
	  if (flag) {
	    rt.anchoredPosition = ((RectTransform)_getQ(index)).anchoredPosition;
	  }
    rt.GetComponent<Image>().enabled = flag;
	}
}
