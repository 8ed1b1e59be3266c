using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Detects baskets (a ball through Gate1 and then Gate2), keeps the score and the current streak,
/// and ends the streak when a thrown ball misses. Reached through GetInstance, set in Awake.
/// </summary>
public class ScoreDetector : MonoBehaviour
{
	// A thrown ball that has not scored this long after its first contact has missed.
	private const float MISS_DELAY = 2.0f;

	private static ScoreDetector _instance;

	[SerializeField] private GameObject _gate1;
	[SerializeField] private GameObject _gate2;

	private GameObject _gateBall1;
	private GameObject _gateBall2;

	private int _score;
	// The score kept a second time: _score ^ _controlInt, updated on its own.
	private int _encryptedScore;
	private int _controlInt;

	// Balls of the current streak.
	private List<GameObject> _successionList = new List<GameObject>();
	// Thrown balls that touched something and have not scored yet, with the TimeEx time of the contact.
	private Dictionary<GameObject, float> _pendingContacts = new Dictionary<GameObject, float>();
	// Thrown balls that scored before their first contact (a clean swish).
	private List<GameObject> _scoredBeforeContact = new List<GameObject>();

	public static ScoreDetector GetInstance()
	{
		return _instance;
	}

	void Awake()
	{
		_instance = this;
	}

	public GameObject Gate1
	{
		get { return _gate1; }
	}

	public GameObject GateBall1
	{
		get { return _gateBall1; }
		set { _gateBall1 = value; }
	}

	/// <summary>
	/// A ball entering Gate2 right after Gate1 is a basket. GateBall1 is cleared, so the same pass
	/// counts once, and a ball coming up from below (Gate2 without Gate1) counts not at all.
	/// </summary>
	public GameObject GateBall2
	{
		get { return _gateBall2; }
		set
		{
			_gateBall2 = value;

			if (value != null && value == _gateBall1)
			{
				_gateBall1 = null;
				if (GameLogic.GetInstance().activeGame)
					_basket(value);
			}
		}
	}

	public int score
	{
		get { return _score; }
	}

	public void ResetScore()
	{
		_controlInt = Random.Range(1, int.MaxValue);
		_score = 0;
		_encryptedScore = _score ^ _controlInt;

		// Nothing from an earlier game may count in this one.
		_gateBall1 = null;
		_gateBall2 = null;
		_pendingContacts.Clear();
		_scoredBeforeContact.Clear();

		_onScoreChanged();
	}

	public void IncrementScore(int points)
	{
		_score += points;
		_encryptedScore = ((_encryptedScore ^ _controlInt) + points) ^ _controlInt;

		_onScoreChanged();
	}

	public void ResetSuccessionList()
	{
		_successionList.Clear();
	}

	/// <summary>
	/// A thrown ball's first contact (from BallCollision). The throw misses unless it scores
	/// within MISS_DELAY of TimeEx time.
	/// </summary>
	public void RegisterBall(GameObject ball)
	{
		// A ball that already scored (a swish, then the floor) has not missed.
		if (_scoredBeforeContact.Remove(ball))
			return;

		_pendingContacts[ball] = TimeEx.Time;
	}

	public bool IsScoreValid()
	{
		return (_encryptedScore ^ _controlInt) == _score;
	}

	public string GetEncryptedScore()
	{
		return _encryptedScore.ToString();
	}

	public int GetControlInt()
	{
		return _controlInt;
	}

	void Update()
	{
		if (_pendingContacts.Count == 0)
			return;

		float now = TimeEx.Time;
		List<GameObject> missed = new List<GameObject>();
		foreach (KeyValuePair<GameObject, float> contact in _pendingContacts)
		{
			if (now - contact.Value >= MISS_DELAY)
				missed.Add(contact.Key);
		}

		if (missed.Count > 0)
		{
			foreach (GameObject ball in missed)
				_pendingContacts.Remove(ball);

			ResetSuccessionList();
		}
	}

	private void _basket(GameObject ball)
	{
		// This throw scored: its contact is no miss, or its first contact is yet to come. Only a throw
		// still before its first contact is marked: a late basket must not excuse the next throw's miss.
		BallCollision status = ball.GetComponent<BallCollision>();
		if (!_pendingContacts.Remove(ball) && status != null && status.thrown && !_scoredBeforeContact.Contains(ball))
			_scoredBeforeContact.Add(ball);

		_successionList.Add(ball);
		int points = GameLogic.GetInstance().Scoring(ball.GetComponent<BallInfo>().Type, _successionList.Count);
		IncrementScore(points);
	}

	private void _onScoreChanged()
	{
		LEDRenderer.GetInstance().RenderScore(_score);

		if (GameLogic.GetInstance().multiplayer)
			GameLogic.GetInstance().UpdateMultiScore();
	}
}
