// The five scenes that the game's scripts name, built out of src/'s classes with their inspector
// values. Clips and sprites are blank placeholders with names.
using UnityEngine;

public static class Scenes
{
	public static void build (string scene)
	{
		camera();
		switch (scene) {
		case "Splash":
			// The splash gives way to the title after 2 s; the tests wait 1.9 s to still see it
			// and 2.1 s to get past it.
			picture("Splash", 0, 0).AddComponent<Splash>().splashTimer = 2;
			break;
		case "Title":
			picture("Title", 0, 0).AddComponent<TitleScript>();
			new GameObject("Global").AddComponent<Global>();
			music(new GameObject("Music"));
			// World (0, -60) is screen (240, 340) on the 480 x 800 layout. expandMax 0.05 makes
			// the width swing between 0.95 and 1.05.
			Animation_Expand pulse = button<Button_PlayTitle>("Play", 0, -60, 200, 80).gameObject.AddComponent<Animation_Expand>();
			pulse.expandMax = 0.05f;
			pulse.speed = 0.1f;
			// World (-100, -220) is screen (140, 180). The "Off" picture on the same spot shows
			// while the sound is off.
			button<Button_BGM>("Music Button", -100, -220, 80, 80);
			picture("Music Off", -100, -220).AddComponent<DisableBGM>();
			button<Button_SFX>("Sound Button", 100, -220, 80, 80);
			picture("Sound Off", 100, -220).AddComponent<DisableSFX>();
			break;
		case "Tutorial":
			picture("Tutorial", 0, 0).AddComponent<TutorialScript>();
			button<Button>("Start", 0, -300, 200, 80).level = "GamePlay";
			break;
		case "GamePlay":
			gamePlay();
			break;
		case "GameOver":
			picture("GameOver", 0, 0);
			picture("highscoreText", 0, 150);
			GameObject over = new GameObject("GameOverScript");
			over.AddComponent<AudioSource>();
			over.AddComponent<GameOverScript>().highScoreSFX = clip("high score");
			button<Button>("Back", 0, -200, 200, 80).level = "Title";
			break;
		}
	}

	static void gamePlay ()
	{
		GameObject background = picture("Background", 0, 0);
		GameObject gauge = picture("FeverGauge", 0, 370);
		button<Button_PauseButton>("Pause", 200, 370, 60, 60);
		GameObject container = picture("PauseContainer", 0, 0);
		button<Button_ResumeButton>("Resume", 0, -100, 200, 80).gameObject.parent = container;

		GameObject ball = Host.asset(new GameObject("Ball"));
		ball.tag = "Ball";
		// The radius is half of ballSize, so the sphere is as wide as one ball.
		ball.AddComponent<SphereCollider>().radius = Ball.ballSize / 2f;
		ball.AddComponent<MeshRenderer>();
		ball.AddComponent<Ball>().material = new Material();
		BallGenerator generator = new GameObject("BallGenerator").AddComponent<BallGenerator>();
		// At 0.2 s apart, 45 balls take 9 s to spawn; the tests wait 10 s for a full board.
		generator.ballNum = 45;
		generator.delayBeforeSpawn = 0.2f;
		// The generator clones this ball, and the screen lists each clone as "Ball(Clone)".
		generator.prefab = ball;

		GameObject manager = new GameObject("GameManager");
		music(manager);
		manager.AddComponent<GamePlay>().gameTime = 60;
		FeverScript fever = manager.AddComponent<FeverScript>();
		fever.feverGauge = gauge;
		fever.feverBallDestroyed = 30;
		fever.feverTime = 10;
		fever.ac_normal = clip("bgm");
		fever.ac_fever = clip("fever");
		fever.backgroundImage = background;
		// This must come after picture() has set the background's sprite. It is the sprite shown
		// again once frenzy ends.
		fever.normalBG = background.GetComponent<SpriteRenderer>().sprite;
		fever.frenzyBG = sprite("Frenzy Background");
		GameObject frenzy = Host.asset(picture("Frenzy", 0, 100));
		frenzy.renderer.material = new Material();
		Animation_ExpandVanish vanish = frenzy.AddComponent<Animation_ExpandVanish>();
		vanish.vanishTime = 1;
		vanish.maxScale = 3;
		fever.frenzyPrefab = frenzy;

		ChainScript chain = manager.AddComponent<ChainScript>();
		chain.distPerBalls = Ball.ballSize + 5;
		chain.ballBreakAC = clip("pop");
		chain.frenzyBallBreakAC = clip("frenzy pop");
		chain.lineWidth = 8;
		chain.linePrefab = Host.asset(new GameObject("Line"));
		chain.linePrefab.AddComponent<LineRenderer>();
		chain.destroyedBallParticle = Host.asset(new GameObject("Particles"));
		chain.destroyedBallParticle.AddComponent<ParticleSystem>();
		chain.destroyedBallParticle.AddComponent<DestroyedParticle>();
	}

	/// <summary>
	/// One unit is one pixel of the 480 x 800 layout.
	/// </summary>
	static void camera ()
	{
		// orthographicSize is half the visible height, so 400 gives 800 units. At z -1000 the
		// camera sits in front of every picture at z 0.
		GameObject o = new GameObject("Main Camera");
		o.tag = "MainCamera";
		o.transform.position = new Vector3(0, 0, -1000);
		o.AddComponent<Camera>().orthographicSize = 400;
		o.AddComponent<OnSceneStart>();
	}

	static void music (GameObject o)
	{
		o.AddComponent<AudioSource>().clip = clip("bgm");
		o.AddComponent<SoundManager>();
	}

	static GameObject picture (string name, float x, float y)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		// Each sprite takes the object's name, and that name is what the screen shows after
		// "sprite".
		o.AddComponent<SpriteRenderer>().sprite = sprite(name);
		return o;
	}

	static T button<T> (string name, float x, float y, float width, float height) where T : Button, new()
	{
		GameObject o = picture(name, x, y);
		// The click area is width x height units, centred on the picture.
		o.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		T b = o.AddComponent<T>();
		b.onClickAC = clip("click");
		return b;
	}

	static Sprite sprite (string name)
	{
		Sprite s = new Sprite();
		s.name = name;
		return s;
	}

	static AudioClip clip (string name)
	{
		AudioClip c = new AudioClip();
		c.name = name;
		return c;
	}
}
