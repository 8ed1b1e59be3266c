/*
 * Drives the running game through whole play sessions: each test logs in a new account through the
 * Play helper, calls UI handlers directly, runs frames with Play.Until or Play.Frames, and then
 * checks screens, LED sprite indexes, GameLogic state and the balls in the scene. GameLogic and
 * the level timer are looked up again on every access rather than kept in fields. _logInWithLives
 * and _endLevel bundle steps that several tests repeat. _rightAnswer finds the right quiz answer
 * in QuizDB, so a test can pick a right or a wrong answer on purpose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A game from the menu to its end: intro, level timer, end screen, quiz, next levels, pause, tutorial, lost balls.</summary>
public class GameFlowTests : GameTest
{
	/// <summary>
	/// Shared by every test in the class and incremented on each activation, so no two codes in a
	/// run are the same; the tick count appended after it also keeps codes apart between runs.
	/// </summary>
	static int _codes;

	public GameFlowTests(GameFixture fixture) : base(fixture) { }

	/// <summary>
	/// Fetched from the singleton on each use, never cached.
	/// </summary>
	static GameLogic _gl { get { return GameLogic.GetInstance(); } }

	/// <summary>
	/// The level timer is the LevelTimer component on the "Game" object.
	/// </summary>
	static LevelTimer _timer { get { return Play.Get<LevelTimer>("Game"); } }

	/// <summary>
	/// Returns only the tagged balls that are active now, so tests run frames before they count
	/// balls that should have been removed.
	/// </summary>
	static GameObject[] _balls() { return GameObject.FindGameObjectsWithTag("Ball"); }

	/// <summary>The sprite indexes of the LED quads Time1..5, Level1..2 (10 is the colon).</summary>
	static string _led(string quads, int n)
	{
		// Joins the sprite indexes of quads quads1..quadsN. For example, a full minute on Time1..5
		// reads "0,1,10,0,0", and level 1 on Level1..2 reads "0,1".
		return string.Join(",", Enumerable.Range(1, n).Select(i => Play.Get<DisplayUV>("Scene/LED/" + quads + i).Index));
	}

	/// <summary>
	/// Screens fade in and out, so tests wait for this alpha to reach exactly 1 or 0 instead of
	/// reading it once.
	/// </summary>
	static float _alpha(string screen) { return Play.Get<CanvasGroup>("UI/" + screen).alpha; }

	static bool _enabled(string path) { return Play.Get<Image>(path).enabled; }

	/// <summary>A new account logged in, with lives from a code activated on the Activation screen.</summary>
	static void _logInWithLives(int lives)
	{
		// A new account without the test flag, so its lives come only from the code below.
		Play.LogIn(Play.NewAccount());
		Play.Get<UIMenu>("UI/Menu").ActivateCode();
		// The code is the incremented counter plus the current ticks, so it is new on every call;
		// the lives the code should grant are passed along with it.
		Play.SubmitCode("IGRA-" + (++_codes) + "-" + DateTime.Now.Ticks, lives);
		// The information dialog has to be dismissed before Back can leave the Activation screen.
		Play.Get<UIInfo>("UI/Information").Ok();
		Play.Get<UIActivation>("UI/Activation").Back();
		// Checks that the lives were credited before any test starts a game that uses them.
		Assert.Equal(lives, _gl.playerLives);
	}

	/// <summary>Adds points as the quiz does and lets the level run out past its overtime at once.</summary>
	static void _endLevel(int points)
	{
		// The score is added first, so the end screen reports it as the level's result.
		_gl.AddToScore(points);
		// ResetTimer takes the remaining seconds, so the negated overtime puts the timer at the
		// very end of overtime, and the end screen follows within the 3-second wait instead of
		// after a full minute.
		_timer.ResetTimer(-_timer._overtime);
		Play.Until(() => Play.Screen == "EndGame", 3);
	}

	/// <summary>
	/// The four answer labels in screen order; tests pass these indexes straight to AnswerQuiz and
	/// to the Q(index+1) slots.
	/// </summary>
	static string[] _answers() { return Enumerable.Range(1, 4).Select(i => Play.Text("UI/Quiz/Q" + i + "/label")).ToArray(); }

	/// <summary>The shown question's right answer, found in the game's own question bank (stored right answer first).</summary>
	static string _rightAnswer(string[] shown)
	{
		QuizDB db = new QuizDB();
		// The bank question is upper-cased before the comparison below, to match the text the
		// screen shows.
		string question = Play.Text("UI/Quiz/Question");
		for (int i = 0; i < db.GetCount(); i++)
		{
			QuizDB.QuizItem item = db.GetItem(i);
			string[] answers = { item.answer1, item.answer2, item.answer3, item.answer4 };
			// The answers are compared as sorted sequences because the shown order need not be the
			// stored order; matching the answers as well as the question picks the right item even
			// when two items share a question text.
			if (item.question.ToUpper() == question && answers.OrderBy(a => a).SequenceEqual(shown.OrderBy(a => a)))
				return item.answer1;
		}
		// Throws instead of returning a guess, so a quiz test cannot answer by chance.
		throw new Exception("the quiz shows no question of its bank: " + question);
	}

	/// <summary>
	/// The knob label holds the points a right answer would give at that moment; it becomes empty
	/// once the quiz is answered.
	/// </summary>
	static int _knob() { return int.Parse(Play.Text("UI/Quiz/Knob/label")); }

	[Fact]
	public void Tutorial_OpensAtPageOneAndStepsThroughThreePagesWithDots()
	{
		Play.LogIn(Play.NewAccount(testUser: true));
		UIMenu menu = Play.Get<UIMenu>("UI/Menu");
		menu.Tutorial();
		Assert.Equal("Tutorial", Play.Screen);
		// The screens cross-fade, so the test waits up to a second for Tutorial to be fully shown
		// and Menu fully hidden.
		Play.Until(() => _alpha("Tutorial") == 1 && _alpha("Menu") == 0, 1);

		UITutorial tutorial = Play.Get<UITutorial>("UI/Tutorial");
		// page(p) checks that page p of 3 is current: Prev is off only on page 1 and Next only on
		// page 3, page p's "on" dot is opaque and its "off" dot transparent while the other pages
		// show the reverse, only page p is interactable, and the page fades finish.
		Action<int> page = (p) =>
		{
			Assert.Equal(p > 1, Play.Get<Button>("UI/Tutorial/Nav/Prev").interactable);
			Assert.Equal(p < 3, Play.Get<Button>("UI/Tutorial/Nav/Next").interactable);
			for (int i = 1; i <= 3; i++)
			{
				Assert.Equal(i == p ? 1 : 0, Play.Get<Image>("UI/Tutorial/Nav/p" + i + "/on").color.a);
				Assert.Equal(i == p ? 0 : 1, Play.Get<Image>("UI/Tutorial/Nav/p" + i + "/off").color.a);
				Assert.Equal(i == p, Play.Get<CanvasGroup>("UI/Tutorial/Page" + i).interactable);
			}
			Play.Until(() => Enumerable.Range(1, 3).All(i => _alpha("Tutorial/Page" + i) == (i == p ? 1 : 0)), 1);
		};
		page(1);
		tutorial.Next();
		page(2);
		tutorial.Next();
		page(3);
		tutorial.Prev();
		page(2);

		// Leaving and then reopening the tutorial must start again at page 1, not at page 2 where
		// it was left.
		tutorial.Back();
		Assert.Equal("Menu", Play.Screen);
		menu.Tutorial();
		page(1);
	}

	[Fact]
	public void StartGame_BallsNetIntroCountdownThenLevelTimerFromOneMinute()
	{
		Play.LogIn(Play.NewAccount(testUser: true));
		Play.Get<UIMenu>("UI/Menu").StartGame();
		// Records each number the intro shows, in order; a number that stays across several frames
		// is recorded once.
		List<string> countdown = new List<string>();
		Play.Until(() =>
		{
			if (Play.Shown("Intro"))
			{
				string n = Play.Text("UI/Intro/Number");
				if (countdown.Count == 0 || countdown[countdown.Count - 1] != n) countdown.Add(n);
				// While the intro runs, the four balls and the hoop net already exist but the
				// timer is still off.
				Assert.Equal(4, _balls().Length);
				Assert.NotNull(_gl.FindHoopNet());
				Assert.False(_timer.enabled);
			}
			// The wait ends when the timer turns on, so at most 6 seconds cover the whole
			// countdown.
			return _timer.enabled;
		}, 6);
		Assert.Equal(new[] { "3", "2", "1" }, countdown);
		Assert.True(_gl.activeGame);
		Assert.False(Play.Shown("Intro"));

		// The first frame shows a full minute, or 00:59 when a second of game time just turned.
		Play.Frames(1);
		int first = _timer.GetRemainingTime();
		// At 60 the quads read 01:00 (0,1,colon,0,0); at 59 they read 00:59.
		Assert.Equal(first == 60 ? "0,1,10,0,0" : "0,0,10,5,9", _led("Time", 5));
		Assert.InRange(first, 59, 60);
		// Waits for the next whole second, so the step can be checked: 01:00 to 00:59, or 00:59 to
		// 00:58.
		Play.Until(() => _timer.GetRemainingTime() < first, 2);
		Assert.Equal(first == 60 ? "0,0,10,5,9" : "0,0,10,5,8", _led("Time", 5));
		// The level LED shows 01 for the first level.
		Assert.Equal("0,1", _led("Level", 2));
	}

	[Fact]
	public void BallLost_IsReplacedAtTheDropPositionWithItsType()
	{
		Play.LogIn(Play.NewAccount(testUser: true));
		Play.Get<UIMenu>("UI/Menu").StartGame();
		Play.Until(() => _balls().Length == 4);
		// Adds a golden ball, so the replacement is checked for both ball types.
		BallLauncher.GetInstance().CreateBall(BallType.Golden, new Vector3(0, -0.9f, 3));
		GameObject classic = _balls().First(b => b.GetComponent<BallInfo>().Type == BallType.Classic);
		GameObject golden = _balls().Single(b => b.GetComponent<BallInfo>().Type == BallType.Golden);
		// Both balls are moved far below where they spawn, which the game must treat as losing
		// them.
		classic.transform.localPosition = new Vector3(0.4f, -3.2f, 2.5f);
		golden.transform.localPosition = new Vector3(0, -3.01f, 3);
		Play.Frames(2);

		// Unity's overloaded == makes destroyed objects compare equal to null, so this shows that
		// both lost balls were removed.
		Assert.True(classic == null && golden == null);
		GameObject[] balls = _balls();
		// Still five balls: each lost ball was replaced by exactly one new ball.
		Assert.Equal(5, balls.Length);
		// The new balls appear at (-1.5, 4, 5). Sorting by enum order gives Classic and then
		// Golden, whatever order they spawned in.
		BallType[] dropped = balls.Where(b => b.transform.position == new Vector3(-1.5f, 4, 5))
			.Select(b => b.GetComponent<BallInfo>().Type).OrderBy(t => t).ToArray();
		Assert.Equal(new[] { BallType.Classic, BallType.Golden }, dropped);
	}

	[Fact]
	public void LevelEnd_Lost_BuzzerOvertimeScoreUploadedAndEndScreenLeavesWithoutAsking()
	{
		// Two lives: starting the game spends one, and Restart later spends the other.
		_logInWithLives(2);
		Play.StartGame();
		// Starting the game took a life, so 2 became 1.
		Assert.Equal(1, _gl.playerLives);
		_gl.AddToScore(10);
		// One second left, so the buzzer and 00:00 come almost at once.
		_timer.ResetTimer(1);
		Play.Until(() => _timer.GetRemainingTime() == 0, 2);
		// The buzzer plays when the remaining time reaches zero.
		Assert.Equal("GameStop", AudioController.lastPlayed);
		Assert.Equal("0,0,10,0,0", _led("Time", 5));
		// Below zero the level is in overtime; it is still active, and no screen is shown yet.
		Play.Until(() => _timer.GetRemainingTime() < 0, 2);
		Assert.True(_timer.IsInOvertime() && _gl.activeGame);
		Assert.Equal("", Play.Screen);
		// The end screen comes only when overtime runs out, hence the 5-second wait.
		Play.Until(() => Play.Screen == "EndGame", 5);

		Assert.False(_gl.activeGame || _timer.enabled);
		// A loss shows Fail, and the quiz button is neither interactable nor visible.
		Assert.True(_enabled("UI/EndGame/Dialog/Fail") && !_enabled("UI/EndGame/Dialog/Win"));
		Assert.Equal("10", Play.Text("UI/EndGame/Dialog/Result/Score"));
		Assert.False(Play.Get<Button>("UI/EndGame/Quiz").interactable || _enabled("UI/EndGame/Quiz"));
		Assert.Equal("LIČNI REKORD:", Play.Text("UI/EndGame/Dialog/Personal/label"));
		// The personal record reads 0 until the server reply is processed, then 10; the header's
		// best score is updated as well.
		Assert.Equal("0", Play.Text("UI/EndGame/Dialog/Personal/Score"));
		Play.Answered();
		Assert.Equal("10", Play.Text("UI/EndGame/Dialog/Personal/Score"));
		Assert.Equal("10", Play.Text("UI/Header/BestScore"));
		// The finished level counts as one game for the account.
		Assert.Equal(1, _gl.playerGames);

		// After a loss Restart takes a life at once and starts a new game.
		UIEndGame end = Play.Get<UIEndGame>("UI/EndGame");
		// A ball from the first game, kept to show that Restart destroys it.
		GameObject oldBall = _balls()[0];
		// After a loss, Restart asks nothing and goes straight to Wait. Once the reply is
		// processed, the last life is gone and the intro runs with no screen shown.
		end.Restart();
		Assert.False(Play.Shown("Confirmation"));
		Assert.True(Play.Shown("Wait"));
		Play.Answered();
		Assert.Equal(0, _gl.playerLives);
		Assert.True(Play.Shown("Intro") && Play.Screen == "");
		Play.Frames(1);
		Assert.True(oldBall == null && _balls().Length == 4);
		// The new game starts again from zero points.
		Assert.Equal(0, _gl.GetScore());

		// With no lives left Restart is off; Menu goes straight to the menu and clears the stage.
		Play.Until(() => _timer.enabled, 5);
		// Ends the second game at once with no points.
		_endLevel(0);
		// With zero lives, Restart is disabled.
		Assert.False(Play.Get<Button>("UI/EndGame/Restart").interactable);
		Play.Answered();
		// Menu leaves without asking, and one frame later the balls and the hoop net are gone.
		end.Menu();
		Assert.False(Play.Shown("Confirmation"));
		Assert.Equal("Menu", Play.Screen);
		Play.Frames(1);
		Assert.Empty(_balls());
		Assert.Null(_gl.FindHoopNet());
	}

	[Fact]
	public void LevelEnd_Won_QuizOfferedEndScreenAsksFirstAndWrongAnswerShowsTheRightOne()
	{
		Play.LogIn(Play.NewAccount(testUser: true));
		Play.StartGame();
		// With 30 points the end screen shows Win and offers the quiz.
		_endLevel(30);
		Assert.True(_enabled("UI/EndGame/Dialog/Win") && !_enabled("UI/EndGame/Dialog/Fail"));
		Assert.True(Play.Get<Button>("UI/EndGame/Quiz").interactable && _enabled("UI/EndGame/Quiz"));
		Assert.Equal("SLEDEĆI CILJ:", Play.Text("UI/EndGame/Dialog/Personal/label"));
		Assert.Equal("120", Play.Text("UI/EndGame/Dialog/Personal/Score"));
		// No Wait screen follows this end screen.
		Assert.False(Play.Shown("Wait"));

		// After a win, Restart and Menu ask first; No keeps the end screen and the stage.
		UIEndGame end = Play.Get<UIEndGame>("UI/EndGame");
		UIConfirm confirm = Play.Get<UIConfirm>("UI/Confirmation");
		// Both ways out are checked alike: each one asks first, and No, after two frames, keeps
		// EndGame with the same four balls.
		foreach (Action leave in new Action[] { end.Restart, end.Menu })
		{
			leave();
			Assert.True(Play.Shown("Confirmation"));
			confirm.No();
			Play.Frames(2);
			Assert.False(Play.Shown("Confirmation") || Play.Shown("Wait"));
			Assert.Equal("EndGame", Play.Screen);
			Assert.Equal(4, _balls().Length);
		}

		end.StartQuiz();
		Assert.Equal("Quiz", Play.Screen);
		Play.Frames(1);
		string[] answers = _answers();
		string right = _rightAnswer(answers);
		// The first shown answer whose text differs from the right one, so this answer is surely
		// wrong.
		int wrong = Array.FindIndex(answers, a => a != right);
		Play.Get<UIQuiz>("UI/Quiz").AnswerQuiz(wrong);
		Assert.True(_enabled("UI/Quiz/Incorrect") && !_enabled("UI/Quiz/Correct"));
		// The Incorrect mark is moved onto the chosen answer's slot, and a wrong answer adds no
		// points.
		Assert.Equal(Play.Get<RectTransform>("UI/Quiz/Q" + (wrong + 1)).anchoredPosition, Play.Get<RectTransform>("UI/Quiz/Incorrect").anchoredPosition);
		Assert.Equal(30, _gl.GetScore());

		// The right answer's highlight pulses, the others stay as they are.
		float[] before = Enumerable.Range(1, 4).Select(i => Play.Get<Image>("UI/Quiz/Q" + i + "/highlight").color.a).ToArray();
		// Compares the highlight alphas before and after 10 frames: exactly one must have changed,
		// and it must belong to the right answer.
		Play.Frames(10);
		int[] pulsing = Enumerable.Range(1, 4).Where(i => Play.Get<Image>("UI/Quiz/Q" + i + "/highlight").color.a != before[i - 1]).ToArray();
		Assert.Single(pulsing);
		Assert.Equal(right, answers[pulsing[0] - 1]);

		// After a wrong answer, the next level's intro starts on its own; the level LED shows 02,
		// and the score carries over.
		Play.Until(() => Play.Shown("Intro"), 6);
		Assert.False(Play.Shown("Quiz"));
		Assert.Equal("0,2", _led("Level", 2));
		Assert.Equal(30, _gl.GetScore());
	}

	[Fact]
	public void Quiz_RightAnswerAddsFallingPointsThenLevelsTwoToFour()
	{
		// Every question offers four different answers, so the one that reads right is the right one.
		QuizDB db = new QuizDB();
		for (int i = 0; i < db.GetCount(); i++)
		{
			QuizDB.QuizItem item = db.GetItem(i);
			// Four distinct answers make the text match in _rightAnswer and the IndexOf below
			// unambiguous.
			Assert.Equal(4, new[] { item.answer1, item.answer2, item.answer3, item.answer4 }.Distinct().Count());
		}

		Play.LogIn(Play.NewAccount(testUser: true));
		Play.StartGame();
		_endLevel(35);
		Play.Get<UIEndGame>("UI/EndGame").StartQuiz();
		Play.Frames(1);
		int start = _knob();
		// The knob starts at 20 or 21 points and must fall within a second.
		Assert.InRange(start, 20, 21);
		Play.Until(() => _knob() < start, 1);

		UIQuiz quiz = Play.Get<UIQuiz>("UI/Quiz");
		string[] answers = _answers();
		string right = _rightAnswer(answers);
		int index = Array.IndexOf(answers, right);
		// Read just before answering; the knob may fall once more before the answer counts, so the
		// points gained may be one less.
		int knob = _knob();
		quiz.AnswerQuiz(index);
		// The points gained are the score minus the 35 added by _endLevel.
		int points = _gl.GetScore() - 35;
		Assert.InRange(points, knob - 1, knob);
		Assert.True(_enabled("UI/Quiz/Correct") && !_enabled("UI/Quiz/Incorrect"));
		Assert.Equal("", Play.Text("UI/Quiz/Knob/label"));

		// The points float up, fade and go.
		GameObject floater = GameObject.Find("UI/Floater(Clone)");
		Assert.Equal("+" + points, floater.GetComponent<Text>().text);
		float y = floater.GetComponent<RectTransform>().anchoredPosition.y;
		Play.Frames(3);
		Assert.True(floater.GetComponent<RectTransform>().anchoredPosition.y > y);
		// Still fading: the alpha is strictly between opaque and invisible.
		Assert.InRange(floater.GetComponent<Text>().color.a, 0.01f, 0.99f);
		// The floater destroys itself within three seconds.
		Play.Until(() => floater == null, 3);

		// The next level: its number on the LED, then the timer from a minute; the score stays.
		Play.Until(() => Play.Shown("Intro"), 5);
		Assert.Equal("0,2", _led("Level", 2));
		Play.Until(() => _timer.enabled && _gl.activeGame, 5);
		Assert.Equal(35 + points, _gl.GetScore());
		Transform camera = Play.Get<Transform>("Camera");
		// Level 2 leaves the camera at z = -1.5.
		Assert.Equal(-1.5f, camera.localPosition.z);

		// Level 3 moves the camera back, level 4 sets the hoop moving; the LED keeps the time it showed.
		HoopMover hoop = Play.Get<HoopMover>("Scene/Hoop");
		Play.Frames(1);
		string time = _led("Time", 5);
		// AdvanceLevel is called directly, without a quiz.
		_gl.AdvanceLevel();
		Assert.Equal(time, _led("Time", 5));
		Assert.Equal("0,3", _led("Level", 2));
		// At level 3 the camera moves back to z = -2.5, and the hoop does not move yet.
		Assert.Equal(-2.5f, camera.localPosition.z);
		Assert.False(hoop.enabled);
		// Waits for level 3's intro to finish before advancing again.
		Play.Until(() => _timer.enabled && _gl.activeGame, 5);
		_gl.AdvanceLevel();
		Assert.Equal("0,4", _led("Level", 2));
		Assert.True(hoop.enabled);
		// At level 4 the hoop mover is on, with a speed factor of 1.2, compared to three decimal
		// places.
		Assert.Equal(1.2f, hoop.speedFactor, 3);
	}

	[Fact]
	public void Pause_FreezesGameTimeAndConfirmsRestartAndMenu()
	{
		// Two lives: the start spends one, and the confirmed Restart spends the other.
		_logInWithLives(2);
		Play.StartGame();
		Play.Get<UIIngamePause>("UI/IngamePause").Pause();
		Assert.Equal("Pause", Play.Screen);
		// Pausing stops TimeEx, the game clock that the level timer follows.
		Assert.False(TimeEx.Flowing);
		Play.Frames(1);
		int remaining = _timer.GetRemainingTime();
		float time = TimeEx.Time;
		string led = _led("Time", 5);
		Play.Until(() => _alpha("Pause") == 1, 1);
		Stopwatch clock = Stopwatch.StartNew();
		// A real wait of more than one second: game time, remaining seconds and the LED must be
		// exactly as they were.
		Play.Until(() => clock.ElapsedMilliseconds > 1100, 3);
		Assert.Equal(time, TimeEx.Time);
		Assert.Equal(remaining, _timer.GetRemainingTime());
		Assert.Equal(led, _led("Time", 5));

		Play.Get<UIPause>("UI/Pause").Resume();
		Assert.True(TimeEx.Flowing);
		Play.Frames(1);
		// After Resume, game time moves on by one frame at most (0.2 s allowed), not by the paused
		// interval.
		Assert.InRange(TimeEx.Time - time, 0, 0.2f);
		Assert.InRange(_timer.GetRemainingTime(), remaining - 1, remaining);
		Play.Until(() => _alpha("Pause") == 0, 1);

		// Restart asks first: No leaves the paused game as it was.
		Play.Get<UIIngamePause>("UI/IngamePause").Pause();
		UIPause pause = Play.Get<UIPause>("UI/Pause");
		UIConfirm confirm = Play.Get<UIConfirm>("UI/Confirmation");
		// Kept to show that No leaves these same balls in place and Yes replaces them.
		GameObject[] balls = _balls();
		pause.Restart();
		Assert.True(Play.Shown("Confirmation"));
		confirm.No();
		Play.Frames(2);
		Assert.False(Play.Shown("Confirmation") || Play.Shown("Wait"));
		Assert.Equal("Pause", Play.Screen);
		Assert.True(_gl.activeGame && GameLogic.paused);
		Assert.True(balls.All(b => b != null) && _balls().Length == 4);
		// Still one life, because No spent none.
		Assert.Equal(1, _gl.playerLives);

		// Yes sends start.php: a life is taken and a new game starts.
		pause.Restart();
		confirm.Yes();
		Play.Frames(1);
		// Yes leads to the Wait screen while the server call runs.
		Assert.True(Play.Shown("Wait"));
		Play.Answered();
		Assert.Equal(0, _gl.playerLives);
		// The new game also resumes the clock.
		Assert.True(Play.Shown("Intro") && Play.Screen == "" && TimeEx.Flowing);
		Play.Frames(1);
		Assert.True(balls.All(b => b == null) && _balls().Length == 4);

		// Menu with Yes clears the stage and shows the menu; with no lives left Restart is off.
		Play.Until(() => _timer.enabled, 5);
		Play.Get<UIIngamePause>("UI/IngamePause").Pause();
		// With zero lives, the pause screen's Restart is disabled too.
		Assert.False(Play.Get<Button>("UI/Pause/Restart").interactable);
		pause.Menu();
		Assert.True(Play.Shown("Confirmation"));
		confirm.Yes();
		// Two frames after Yes, the menu shows, the stage is empty and the timer is off.
		Play.Frames(2);
		Assert.Equal("Menu", Play.Screen);
		Assert.Empty(_balls());
		Assert.Null(_gl.FindHoopNet());
		Assert.False(_timer.enabled);
	}
}
