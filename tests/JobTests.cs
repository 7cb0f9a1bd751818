// One test a job of ../shared/JOBS.md, played through the example's scenes and commands as a player
// would, then the rules that the jobs rest on. Tests run one at a time: the game keeps static state.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	Game game;

	/// <summary>
	/// A first start of the program: no saved settings, sound and music on.
	/// </summary>
	void start (int width = 480, int height = 800)
	{
		// Without saved settings, the high score starts at 0 and the tutorial counts as unseen.
		File.Delete(PlayerPrefs.path);
		Global.BGM_ON = Global.SFX_ON = true;
		GamePlay.isHighScore = false;
		// This private static flag outlives a Game, so it is cleared for each test to act like a
		// first start.
		typeof(OnSceneStart).GetField("IS_CALLED", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		game = new Game(width, height);
	}

	string run (params string[] commands)
	{
		string screen = null;
		foreach (string c in commands)
			screen = game.command(c);
		return screen;
	}

	string press (float x, float y)
	{
		// Buttons act on release over them, so a press is a down and an up at one point.
		return run("down " + x + " " + y, "up " + x + " " + y);
	}

	/// <summary>
	/// From the splash through the title and the tutorial into the game.
	/// </summary>
	void toGame ()
	{
		// 2.1 s passes the 2 s splash. Screen y 340 is Play (world -60) and y 100 is the
		// tutorial's Start (world -300).
		run("wait 2.1");
		press(240, 340);
		press(240, 100);
	}

	/// <summary>
	/// A first start, played into a game whose 45 balls have spawned.
	/// </summary>
	void startGame ()
	{
		start();
		toGame();
		run("wait 10");
	}

	static List<GameObject> balls ()
	{
		// Balls whose Ball has not started yet are left out.
		return BallGenerator.balls.Cast<GameObject>().Where(b => b.GetComponent<Ball>().started).ToList();
	}

	/// <summary>
	/// Moves count balls of one colour into a row 60 apart, since no physics settles them.
	/// </summary>
	static List<GameObject> row (int count)
	{
		// The largest colour group is used: 45 balls in four colours leave at least 12 of one
		// colour.
		List<GameObject> same = balls().GroupBy(b => b.GetComponent<Ball>().getBallType()).OrderByDescending(g => g.Count()).First().Take(count).ToList();
		for (int i = 0; i < same.Count; i++)
			same[i].transform.position = new Vector3(-120 + 60 * i, 0, 0);
		return same;
	}

	static string at (GameObject o)
	{
		// Commands take screen pixels, not world units.
		Vector3 p = Camera.main.WorldToScreenPoint(o.transform.position);
		return p.x + " " + p.y;
	}

	string drag (params GameObject[] chain)
	{
		run("down " + at(chain[0]));
		foreach (GameObject b in chain.Skip(1))
			run("move " + at(b));
		return run("up " + at(chain.Last()));
	}

	static int count (string screen, string pattern)
	{
		return Regex.Matches(screen, pattern).Count;
	}

	static string label (string screen, string place)
	{
		return Regex.Match(screen, "label \"(\\S+)\" at " + place + " ").Groups[1].Value;
	}

	static int clock (string screen)
	{
		return int.Parse(label(screen, "28,67"));
	}

	static float musicAt (string screen, string state)
	{
		return float.Parse(Regex.Match(screen, "music bgm " + state + " at (\\S+)s").Groups[1].Value);
	}

	[Fact]
	public void splashOpensTitleAfterSplashTimer ()
	{
		start();
		Assert.StartsWith("== Splash", run("wait 1.9"));
		Assert.StartsWith("== Title", run("wait 0.2"));
	}

	[Fact]
	public void titleShowsHighScoreAndPlayOpensTutorialFirstThenGame ()
	{
		start();
		PlayerPrefs.SetInt(GamePlay.highScoreKey, 4321);
		string title = run("wait 2.1");
		Assert.Contains("label \"4321\" at 156,711 font 26 white", title);
		Assert.Contains("banner shown", title);
		Assert.StartsWith("== Tutorial", press(240, 340));
		press(240, 100);
		// A new Game keeps the saved settings, so Play now skips the tutorial.
		game = new Game(480, 800);
		run("wait 2.1");
		Assert.StartsWith("== GamePlay", press(240, 340));
	}

	[Fact]
	public void tutorialButtonOpensGame ()
	{
		start();
		run("wait 2.1");
		Assert.Contains("banner shown", press(240, 340));
		Assert.StartsWith("== GamePlay", press(240, 100));
	}

	[Fact]
	public void buttonSitsOffWhilePressedAndActsOnlyWhenReleasedOnIt ()
	{
		start();
		Assert.Contains("sounds: click", run("wait 2.1", "down 240 340"));
		// While held, the button is drawn 3 px right and 3 px down.
		Assert.Contains("Play at 243,337", run("wait 0.1"));
		string dragged = run("move 400 600", "up 400 600", "wait 0.1");
		Assert.StartsWith("== Title", dragged);
		Assert.Contains("Play at 240,340", dragged);
		Assert.StartsWith("== Tutorial", press(240, 340));
	}

	[Fact]
	public void musicButtonPausesAndResumesMusicAcrossScreens ()
	{
		start();
		run("wait 3");
		press(140, 180);
		string off = run("wait 0.1");
		float stopped = musicAt(off, "paused");
		Assert.InRange(stopped, 1, 1.2f);
		Assert.Contains("Music Off at 140,180", off);
		// The paused position does not advance while time passes.
		Assert.Equal(stopped, musicAt(run("wait 1"), "paused"));
		string on = run("down 140 180", "up 140 180", "wait 0.5");
		Assert.InRange(musicAt(on, "playing"), stopped + 0.4f, stopped + 0.6f);
		Assert.DoesNotContain("Music Off", on);
		press(140, 180);
		press(240, 340);
		press(240, 100);
		// Music turned off on the title stays off in the game, whose music starts paused at 0.
		Assert.Contains("music bgm paused at 0.0s", run("wait 0.1"));
	}

	[Fact]
	public void soundButtonSilencesClickAndPop ()
	{
		start();
		run("wait 2.1");
		Assert.Contains("sounds: click", run("down 340 180"));
		Assert.Contains("Sound Off at 340,180", run("up 340 180", "wait 0.1"));
		Assert.DoesNotContain("sounds:", run("down 240 340"));
		run("up 240 340");
		press(240, 100);
		run("wait 10");
		Assert.DoesNotContain("sounds:", drag(row(3).ToArray()));
	}

	[Fact]
	public void ballsSpawnOneAtATimeUpToBallNumInFourColours ()
	{
		start();
		toGame();
		// 1 s at one ball per 0.2 s gives 5 spawns; 4 is allowed as well.
		Assert.InRange(count(run("wait 1"), "Ball\\(Clone\\)"), 4, 5);
		string full = run("wait 20");
		// All 45 balls appear at screen y 700, at x from 30 to 449.
		Assert.Equal(45, count(full, "Ball\\(Clone\\) at (3\\d|[4-9]\\d|[1-3]\\d\\d|4[0-4]\\d),700 (red|green|blue|yellow)\n"));
	}

	[Fact]
	public void chainOfThreePopsForPointsAndBallsRespawn ()
	{
		startGame();
		List<GameObject> chain = row(3);
		run("down " + at(chain[0]), "move " + at(chain[1]), "move " + at(chain[2]));
		string held = run("wait 0.1");
		Assert.Equal(3, count(held, "picked"));
		Assert.Equal(2, count(held, "line "));
		Assert.Contains("label \"3\"", held);
		string popped = run("up " + at(chain[2]));
		Assert.Equal(42, count(popped, "Ball\\(Clone\\)"));
		Assert.Equal(3, count(popped, "particles " + Regex.Match(held, "(\\w+) picked").Groups[1].Value + " lightened"));
		Assert.Contains("sounds: pop", popped);
		string later = run("wait 1.1");
		// Three balls score 300; five balls score 1,200.
		Assert.Contains("label \"300\"", later);
		Assert.DoesNotContain("particles", later);
		Assert.Equal(45, count(later, "Ball\\(Clone\\)"));
	}

	[Fact]
	public void scoreCountsUpWithCommasAndTimeCountsDown ()
	{
		startGame();
		Assert.Equal(2, clock(run("wait 0.1")) - clock(run("wait 2")));
		drag(row(5).ToArray());
		// Halfway through counting up, the score shows between 1 and 1199.
		Assert.InRange(int.Parse(label(run("wait 0.1"), "150,70")), 1, 1199);
		Assert.Equal("1,200", label(run("wait 2"), "150,70"));
	}

	[Fact]
	public void frenzyTriplesPointsAndAddsTimeThenEnds ()
	{
		startGame();
		for (int i = 0; i < 10; i++) {
			drag(row(3).ToArray());
			run("wait 1");
		}
		string before = run("wait 0.1");
		Assert.Contains("FeverGauge at 240,770 sprite FeverGauge\n", before);
		drag(row(3).ToArray());
		string frenzy = run("wait 0.5");
		Assert.Contains("sprite Frenzy Background", frenzy);
		Assert.Matches("Frenzy\\(Clone\\) at 240,500 sprite Frenzy white alpha 0\\.\\d+ scale 1\\.\\d+x1\\.\\d+", frenzy);
		Assert.Contains("music fever playing", frenzy);
		// The clock gains 4 to 5 s in all, even though 0.5 s has passed.
		Assert.InRange(clock(frenzy) - clock(before), 4, 5);
		string tripled = drag(row(3).ToArray());
		Assert.Contains("sounds: frenzy pop", tripled);
		// Eleven chains of three at 300 make 3,300, and the tripled chain adds 900.
		Assert.Contains("label \"4,200\"", run("wait 2"));
		// Eight more seconds pass the 10 s feverTime.
		string after = run("wait 8");
		Assert.Contains("sprite Background", after);
		Assert.Contains("music bgm playing", after);
	}

	[Fact]
	public void pauseStopsClockChainsAndSpawningUntilResume ()
	{
		start();
		toGame();
		run("wait 1");
		string paused = press(440, 770);
		Assert.Contains("PauseContainer at 240,400", paused);
		Assert.Contains("Resume at 240,300", paused);
		Assert.Contains("banner shown", paused);
		paused = run("wait 0.1");
		string still = run("wait 2", "down " + at(balls()[0]), "wait 0.1");
		Assert.Equal(clock(paused), clock(still));
		Assert.Equal(count(paused, "Ball\\(Clone\\)"), count(still, "Ball\\(Clone\\)"));
		Assert.DoesNotContain("picked", still);
		// The held pointer is released first. Resume at world (0, -100) is screen (240, 300).
		string resumed = run("up 0 0", "down 240 300", "up 240 300", "wait 1");
		Assert.DoesNotContain("PauseContainer", resumed);
		Assert.Contains("banner hidden", resumed);
		Assert.Equal(clock(still) - 1, clock(resumed));
		Assert.Contains("PauseContainer", run("background"));
	}

	[Fact]
	public void gameOverShowsFinalScoreAndSavesNewHighScore ()
	{
		startGame();
		// 10 + 49.8 s is 59.8 of the 60 s game, so the chain pops just before time runs out.
		run("wait 49.8");
		string over = drag(row(3).ToArray());
		Assert.StartsWith("== GamePlay", over);
		over = run("wait 0.2");
		Assert.StartsWith("== GameOver", over);
		Assert.Contains("label \"300\"", over);
		Assert.Contains("highscoreText at 240,550", over);
		Assert.Contains("sounds: high score", over);
		Assert.False(GamePlay.isHighScore);
		Assert.Equal(300, PlayerPrefs.GetInt(GamePlay.highScoreKey));
		press(240, 200);
		Assert.Contains("label \"300\" at 156,711", run("wait 0.1"));
	}

	[Fact]
	public void labelsAndPointerScaleWithScreenSize ()
	{
		start(1080, 1920);
		string title = run("wait 2.1");
		// 1080 / 480 = 2.25 and 1920 / 800 = 2.4. So 156 becomes 351, 711 becomes 1706.4, font 26
		// becomes 58, and Play's y 340 becomes 816.
		Assert.Contains("label \"0\" at 351,1706.4 font 58 white", title);
		Assert.Contains("Play at 540,816", title);
		// Play spans 80 x 2.4 = 192 px in height around y 816, so y 780 is inside it.
		Assert.StartsWith("== Tutorial", press(540, 780));
		press(540, 240);
		run("wait 10");
		GameObject ball = row(1)[0];
		Assert.Contains("picked", run("down " + at(ball), "wait 0.1"));
	}

	[Fact]
	public void playButtonBreathesInWidth ()
	{
		start();
		run("wait 2.1");
		HashSet<string> widths = new HashSet<string>();
		for (int i = 0; i < 60; i++)
			widths.Add(Regex.Match(run("wait 0.03"), "Play at 240,340 sprite Play scale (\\S+)x1\n").Groups[1].Value);
		Assert.Contains("1.05", widths);
		Assert.Contains("0.95", widths);
	}

	[Fact]
	public void unusedScriptsDestroyHeldBallsAndSetTheLine ()
	{
		GameObject ball = null;
		// This hand-built scene stands in for the example's scenes, to hold scripts that they
		// never add.
		Host.buildScene = scene => {
			GameObject camera = new GameObject("Main Camera");
			camera.tag = "MainCamera";
			camera.transform.position = new Vector3(0, 0, -1000);
			camera.AddComponent<Camera>().orthographicSize = 400;
			new GameObject("Destroyer").AddComponent<ClickAndDestroy>();
			ball = new GameObject("Ball");
			ball.tag = "Ball";
			ball.AddComponent<SphereCollider>().radius = 30;
			BallGenerator.balls.Add(ball);
			new GameObject("Line").AddComponent<LineRenderer>();
			new GameObject("Setter").AddComponent<LineRendererScript>();
		};
		Host.start("Unused", 480, 800);
		// Screen (250, 410) is world (10, 10), inside the ball of radius 30 at the origin.
		Host.pointer(250, 410, true);
		Host.frame(0.1f);
		Assert.Null(GameObject.Find("Ball"));
		Assert.DoesNotContain(ball, BallGenerator.balls.Cast<GameObject>());
		LineRenderer line = GameObject.Find("Line").GetComponent<LineRenderer>();
		Assert.Equal(10, line.width);
		Assert.Equal(new[] { "0,0", "0,200", "50,0", "50,200" }, line.positions.Values.Select(p => p.x + "," + p.y));
	}

	[Fact]
	public void chainRefusesOtherColourAndFarBallsDropsTwoAndBacktracks ()
	{
		startGame();
		List<GameObject> chain = row(3);
		GameObject other = balls().First(b => b.GetComponent<Ball>().getBallType() != chain[0].GetComponent<Ball>().getBallType());
		other.transform.position = new Vector3(-180, 0, 0);
		// At x 10, this ball is 70 from chain[1], while neighbours in the row are 60 apart.
		chain[2].transform.position = new Vector3(10, 0, 0);
		run("down " + at(chain[0]), "move " + at(other), "move " + at(chain[1]), "move " + at(chain[2]));
		Assert.Equal(2, count(run("wait 0.1"), "picked"));
		run("move " + at(chain[0]));
		Assert.Equal(1, count(run("wait 0.1"), "picked"));
		// A chain of only two balls is dropped without popping.
		string dropped = run("move " + at(chain[1]), "up " + at(chain[1]));
		Assert.Equal(45, count(dropped, "Ball\\(Clone\\)"));
		Assert.DoesNotContain("picked", dropped);
		Assert.DoesNotContain("sounds: pop", dropped);
	}

	[Fact]
	public void scoreFormatsEveryThreeDigits ()
	{
		startGame();
		Assert.Contains("label \"0\"", run("wait 0.1"));
		GameObject.Find("GameManager").GetComponent<GamePlay>().addScore(1234567);
		// Ten seconds lets the count-up reach the full score.
		Assert.Contains("label \"1,234,567\"", run("wait 10"));
	}

	[Fact]
	public void lowerScoreKeepsHighScoreWithNoMarker ()
	{
		start();
		PlayerPrefs.SetInt(GamePlay.highScoreKey, 500);
		toGame();
		run("wait 10");
		drag(row(3).ToArray());
		// 10 + 50 s runs out the 60 s game, and 300 does not beat 500.
		string over = run("wait 50");
		Assert.StartsWith("== GameOver", over);
		Assert.DoesNotContain("highscoreText", over);
		Assert.DoesNotContain("sounds: high score", over);
		Assert.Equal(500, PlayerPrefs.GetInt(GamePlay.highScoreKey));
	}
}
