using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ScoringTests : GameTest
{
	public ScoringTests(GameFixture fixture) : base(fixture) { }

	/// <summary>A test user logged in, in a started level 1 with its four balls.</summary>
	static GameObject[] _startGame()
	{
		Play.LogIn(Play.NewAccount(testUser: true));
		Play.StartGame();
		return _balls(BallType.Classic);
	}

	static GameObject[] _balls(BallType type)
	{
		return GameObject.FindGameObjectsWithTag("Ball").Where(b => b.GetComponent<BallInfo>().Type == type).ToArray();
	}

	/// <summary>The digits on the LED score quads.</summary>
	static string _led()
	{
		string s = "";
		for (int i = 1; i <= 3; i++)
			s += Play.Get<DisplayUV>("Scene/LED/Score" + i).Index;
		return s;
	}

	/// <summary>The ball enters the gates in order; the engine tells both the gate and the ball.</summary>
	static void _through(GameObject ball, params string[] gates)
	{
		foreach (string name in gates)
		{
			GameObject gate = GameObject.Find("Scene/Hoop/" + name);
			gate.SendMessage("OnTriggerEnter", ball.GetComponent<SphereCollider>());
			ball.SendMessage("OnTriggerEnter", gate.GetComponent<BoxCollider>());
		}
	}

	static void _baskets(GameObject ball, int n)
	{
		for (int i = 0; i < n; i++)
			_through(ball, "Gate1", "Gate2");
	}

	static void _contact(GameObject ball, Collider other)
	{
		ball.SendMessage("OnCollisionEnter", new Collision(other, new Vector3(0, -3, 0)));
	}

	/// <summary>Frames until more than the 2 s a throw has to score after its first contact are over.</summary>
	static void _afterMissDelay()
	{
		float t = TimeEx.Time;
		Play.Until(() => TimeEx.Time - t > 2.05f, 5);
		Play.Frames(1);
	}

	/// <summary>Where the ramp rolls a ball to the player: in the camera's reach and under the grab height.</summary>
	static void _rollIn(GameObject ball, float x)
	{
		ball.transform.localPosition = new Vector3(x, -0.2f, 1.5f);
	}

	/// <summary>The screen point whose ray (Camera.ScreenPointToRay) passes through p; the camera looks straight ahead.</summary>
	static Vector2 _screenPoint(Vector3 p)
	{
		Camera cam = Play.Get<Camera>("Camera");
		Vector3 d = p - cam.transform.position;
		float tan = Mathf.Tan(cam.fieldOfView * Mathf.Deg2Rad / 2);
		return new Vector2((d.x / d.z / (tan * Screen.width / Screen.height) + 1) * Screen.width / 2, (d.y / d.z / tan + 1) * Screen.height / 2);
	}

	static PointerEventData _at(Vector2 position)
	{
		return new PointerEventData(EventSystem.current) { position = position };
	}

	static void _grab(GameObject ball)
	{
		Play.Get<DragHandler>("UI/DragHandler").OnPointerDown(_at(_screenPoint(ball.transform.position)));
	}

	/// <summary>Pointer down on the ball, a drag upward, release within the 0.3 s limit.</summary>
	static void _throw(GameObject ball)
	{
		DragHandler drag = Play.Get<DragHandler>("UI/DragHandler");
		Vector2 p = _screenPoint(ball.transform.position);
		drag.OnPointerDown(_at(p));
		Play.Frames(1);
		drag.OnDrag(_at(p + new Vector2(0, 150)));
		drag.OnPointerUp(_at(p + new Vector2(0, 300)));
	}

	[Fact]
	public void DraggingARolledInBallUpAndReleasingLaunchesIt()
	{
		GameObject[] balls = _startGame();
		GameObject ball = balls[0];
		_rollIn(ball, 0);
		Rigidbody body = ball.rigidbody;

		_grab(ball);
		Assert.True(body.isKinematic);
		Assert.Equal(new Vector3(0, 0.35f, -0.5f), ball.transform.localPosition);

		Play.Frames(1);
		DragHandler drag = Play.Get<DragHandler>("UI/DragHandler");
		Vector2 p = _screenPoint(new Vector3(0, -0.2f, 1.5f));
		drag.OnDrag(_at(p + new Vector2(0, 150)));
		drag.OnPointerUp(_at(p + new Vector2(0, 300)));

		Assert.False(body.isKinematic);
		Assert.True(body.force.y > 0 && body.force.z > 0, "no upward and forward force");
		Assert.Equal("Throw", AudioController.lastPlayed);
		Assert.True(ball.GetComponent<BallCollision>().thrown);

		// Held past the 0.3 s limit, a ball goes as if released where the drag last was.
		float t = Time.time;
		Play.Until(() => Time.time - t > 0.6f);
		_rollIn(balls[1], 0);
		_grab(balls[1]);
		drag.OnDrag(_at(p + new Vector2(0, 300)));
		Play.Until(() => !balls[1].rigidbody.isKinematic, 1);
		Assert.Equal(body.force, balls[1].rigidbody.force);
	}

	[Fact]
	public void NoGrabOutOfReachWithinHalfASecondOfAThrowOrInOvertime()
	{
		GameObject[] balls = _startGame();

		// At its spawn a ball lies beyond the camera's reach.
		Vector3 spawn = balls[0].transform.localPosition;
		_grab(balls[0]);
		Assert.False(balls[0].rigidbody.isKinematic);
		Assert.Equal(spawn, balls[0].transform.localPosition);

		_rollIn(balls[1], 0);
		_throw(balls[1]);
		Assert.NotEqual(Vector3.zero, balls[1].rigidbody.force);

		_rollIn(balls[2], 0.5f);
		_grab(balls[2]);
		Assert.False(balls[2].rigidbody.isKinematic);
		float t = Time.time;
		Play.Until(() => Time.time - t > 0.6f);
		_throw(balls[2]);
		Assert.NotEqual(Vector3.zero, balls[2].rigidbody.force);

		Play.Until(() => Time.time - t > 1.2f);
		Play.Get<LevelTimer>("Game").ResetTimer(0);
		Play.Frames(1);
		_rollIn(balls[3], -0.5f);
		_grab(balls[3]);
		Assert.False(balls[3].rigidbody.isKinematic);
		Assert.Equal(new Vector3(-0.5f, -0.2f, 1.5f), balls[3].transform.localPosition);
	}

	[Fact]
	public void BallThroughGateOneThenGateTwoScoresTwo()
	{
		GameObject ball = _startGame()[0];
		_through(ball, "Gate2");
		Assert.Equal("000", _led());

		_through(ball, "Gate1", "Gate2");
		Assert.Equal("002", _led());
		Assert.Equal(2, GameLogic.GetInstance().GetScore());
		Assert.Contains(GameObject.Find("UI").transform.Cast<Transform>(),
			t => t.name == "Floater(Clone)" && t.GetComponent<Text>().text == "+2");

		_through(ball, "Gate2");
		Assert.Equal("002", _led());
	}

	[Fact]
	public void StreakBonusesBallMultipliersAndMissesAtLevelOne()
	{
		GameObject[] balls = _startGame();
		GameObject a = balls[0], b = balls[1], c = balls[2], d = balls[3];
		Collider rim = Play.Get<MeshCollider>("Scene/Hoop/basket_hoop"), board = Play.Get<BoxCollider>("Scene/Hoop/board_glass");
		GameObject floor = new GameObject("floor", typeof(BoxCollider));

		// Five in a row: 2 each and +3, and a tricolor ball drops in (the streak starts over); it scores twice.
		_baskets(a, 5);
		Assert.Equal("013", _led());
		_baskets(Assert.Single(_balls(BallType.Tricolor)), 1);
		Assert.Equal("017", _led());

		// No miss: a swish that lands afterwards, a ball off the rim and in.
		b.GetComponent<BallCollision>().ResetStatus();
		_baskets(b, 1);
		_contact(b, floor.GetComponent<BoxCollider>());
		c.GetComponent<BallCollision>().ResetStatus();
		_contact(c, rim);
		_baskets(c, 1);
		_afterMissDelay();
		_baskets(a, 2);
		Assert.Equal("028", _led());
		Assert.Single(_balls(BallType.Tricolor));

		// A miss: off the rim and not in within 2 s; in later, it starts a new streak, past the target 3 a basket.
		d.GetComponent<BallCollision>().ResetStatus();
		_contact(d, rim);
		_afterMissDelay();
		_baskets(d, 1);
		_baskets(a, 4);
		Assert.Equal("045", _led());

		// That late basket does not excuse the same ball's next miss.
		d.GetComponent<BallCollision>().ResetStatus();
		_contact(d, board);
		_afterMissDelay();
		_baskets(a, 5);
		Assert.Equal("063", _led());

		// The tenth in a row: +5 and a golden ball (the streak starts over); it scores three times.
		_baskets(a, 5);
		Assert.Equal("083", _led());
		_baskets(Assert.Single(_balls(BallType.Golden)), 1);
		Assert.Equal("092", _led());
		_baskets(a, 9);
		Assert.Equal("127", _led());
		Assert.Single(_balls(BallType.Golden));
		Object.Destroy(floor);
	}

	[Fact]
	public void FromLevelFourBonusesAreNineAndFourteenAndTheLastTenSecondsScoreThree()
	{
		GameObject ball = _startGame()[0];
		for (int i = 0; i < 3; i++)
		{
			GameLogic.GetInstance().AdvanceLevel();
			Play.Until(() => !UIIntro.IsShown());
		}
		Assert.Equal(4, Play.Get<DisplayUV>("Scene/LED/Level2").Index);

		_baskets(ball, 5);
		Assert.Equal("019", _led());
		_baskets(ball, 10);
		Assert.Equal("062", _led());
		Assert.Single(_balls(BallType.Golden));

		Play.Get<LevelTimer>("Game").ResetTimer(10);
		Play.Frames(1);
		_baskets(ball, 1);
		Assert.Equal("065", _led());
	}

	[Fact]
	public void ALostLevelUploadsItsScoreAsTheNewBest()
	{
		Play.LogIn(Play.NewAccount(testUser: true));
		Play.Get<UIInfo>("UI/Information").Ok();
		Play.StartGame();
		GameObject ball = _balls(BallType.Classic)[0];
		_baskets(ball, 2);
		Play.Get<LevelTimer>("Game").ResetTimer(0);
		Play.Until(() => Play.Screen == "EndGame", 8);
		GameLogic gl = GameLogic.GetInstance();
		_baskets(ball, 1);
		Assert.Equal(4, gl.GetScore());
		Play.Answered();

		Assert.False(Play.Shown("Information"), Play.Message);
		Assert.Equal(4, gl.playerBestScore);
		Assert.Equal("4", Play.Text("UI/Header/BestScore"));
		Assert.Equal(1, gl.playerGames);
	}
}
