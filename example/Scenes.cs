using System.Linq;
using Soomla.Store.Example;
using UnityEngine;

/// <summary>
/// Builds the two scenes from the scripts, wiring each public field as a scene would. The art is
/// blank placeholder sprites and silent placeholder clips.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Text turns each character here into one glyph sprite named by it, so a character dropped
	/// from this string gets no sprite.
	/// </summary>
	const string glyphs = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ: ";

	/// <summary>
	/// Index 0 is the menu and 1 the game. The LevelToLoad values below and the tests' Load calls
	/// count on this order.
	/// </summary>
	public static void Register() {
		Engine.scenes[0] = Menu;
		Engine.scenes[1] = Game;
	}

	static void Menu() {
		Camera camera = MainCamera();
		SpriteText text = Text(camera);
		SceneFadeInOut fader = Fader();
		GameObject music = Make("Music", 0, 0);
		music.AddComponent<Music>();
		music.AddComponent<AudioSource>().clip = Clip("music");
		FadingColor background = Make("Background", 0, 0).AddComponent<FadingColor>();
		background.mColor = new[] { new Color(0.6f, 0.8f, 1, 1), new Color(1, 0.8f, 0.6f, 1), new Color(0.8f, 1, 0.7f, 1) };
		background.fadeTime = 5;
		Sprites("Sky", 0, 0, background.transform);
		Sprites("Hills", 0, -8, background.transform);
		GameObject score = Make("Score", 0, -1);
		GameObject character = Make("Character", 0, 3);
		// Starts at y -20, below the camera's 12.5-unit half height, and bounces up to -4.
		GameObject play = Make("Play", 0, -20);
		play.AddComponent<AppearBounce>().yTarget = -4;
		ButtonLoader loader = play.AddComponent<ButtonLoader>();
		loader.FireKey = KeyCode.Space;
		loader.LevelToLoad = 1;
		loader.sceneFader = fader;
		play.AddComponent<AudioSource>().clip = Clip("click");
		play.AddComponent<AudioOnClick>();
		GameObject adFree = Make("AdFree", 0, -25);
		adFree.AddComponent<AppearBounce>().yTarget = -7;
		NPC_menu menu = character.AddComponent<NPC_menu>();
		menu.SpriteTextHandler = text;
		menu.OnPlayClicked = play.AddComponent<ListenEvent>();
		menu.score = score;
		menu.adFreeButton = adFree;
		Animate(character);
		AdFreeButton adFreeButton = adFree.AddComponent<AdFreeButton>();
		adFreeButton.scriptNPC = menu;
		adFreeButton.FireKey = KeyCode.A;
		LogoButton logo = Make("Logo", -5, 10).AddComponent<LogoButton>();
		logo.url = "https://example.com/";
		logo.FireKey = KeyCode.L;
		FacebookButton facebook = Make("Facebook", 5, -10).AddComponent<FacebookButton>();
		facebook.scriptNPC = menu;
		facebook.FireKey = KeyCode.F;
		facebook.gameObject.AddComponent<AudioSource>().clip = Clip("click");
		Make("Rate", 5, 10).AddComponent<OpenRateApp>();
		// Starts at y 30, out of view. Yes is its child, so it moves with the panel.
		GameObject panel = Make("QuitPanel", 0, 30);
		ConfirmationQuit quit = panel.AddComponent<ConfirmationQuit>();
		quit.ButtonClick = Make("Quit", -5, -10).AddComponent<ListenEvent>();
		Make("Yes", 0, -1, panel.transform).AddComponent<QuitOnClick>();
		Make("Reset", 0, -11).AddComponent<ButtonReset>();
		GameObject tutorial = Make("Tutorial", 0, 0);
		tutorial.AddComponent<Tutorial>();
		foreach (string page in new[] { "Backdrop", "Page1", "Page2", "Page3" }) {
			Sprites(page, 0, 0, tutorial.transform);
		}
	}

	static void Game() {
		Camera camera = MainCamera();
		// A child of the camera, 6 below its centre, so it scrolls with the camera.
		GameObject character = Make("Character", 0, -6, camera.transform);
		character.tag = "NPC";
		Animate(character);
		NPC npc = character.AddComponent<NPC>();
		npc.mainCam = camera;
		npc.edgeCollider = character.AddComponent<CircleCollider2D>();
		character.AddComponent<AudioSource>().clip = Clip("hit");
		SpriteText text = Text(camera);
		SceneFadeInOut fader = Fader();
		Controller controller = Make("Controller", 0, 0).AddComponent<Controller>();
		controller.scriptNPC = npc;
		controller.camMain = camera;
		controller.ScrollLerpSpeed = 5;
		// Gap widths are 6, 5 and 4, so the narrower gap is the harder one.
		controller.obstacleToSpawnEasy = Obstacle(6);
		controller.obstacleToSpawnMedium = Obstacle(5);
		controller.obstacleToSpawnHard = Obstacle(4);
		GameObject cloud = new GameObject("Cloud");
		cloud.AddComponent<RandomColor>();
		Sprites("Puff", 0, 0, cloud.transform);
		controller.cloudToSpawn = Engine.Prefab(cloud);
		GUIController gui = Make("GUI", 0, 0).AddComponent<GUIController>();
		gui.npcScript = npc;
		gui.mainCamera = camera;
		gui.SpriteTextHandler = text;
		gui.ScorePlate = Bouncer("ScorePlate", 0, 20, 3, camera);
		gui.ButtonBack = Bouncer("Back", -3, -20, -3, camera);
		gui.ButtonRetry = Bouncer("Retry", 3, -20, -3, camera);
		// Level 0 is the menu and 1 the game, as Register sets them.
		gui.ListenButtonBack = Button(gui.ButtonBack.gameObject, 0, KeyCode.Escape, fader);
		gui.ListenButtonRetry = Button(gui.ButtonRetry.gameObject, 1, KeyCode.R, fader);
	}

	static GameObject Make(string name, float x, float y, Transform parent = null) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static void Sprites(string name, float x, float y, Transform parent) {
		Make(name, x, y, parent).AddComponent<SpriteRenderer>().sprite = Blank(name, 1);
	}

	static Sprite Blank(string name, float width) {
		// Height is 1.5 times width, so a glyph 0.04 wide is 0.06 high.
		return new Sprite { name = name, bounds = new Bounds(Vector3.zero, new Vector3(width, width * 1.5f, 0)) };
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	static Camera MainCamera() {
		GameObject go = new GameObject("Main Camera");
		// At z -10 the camera sits in front of everything made at z 0.
		go.transform.position = new Vector3(0, 0, -10);
		Camera camera = go.AddComponent<Camera>();
		// This is half the visible height, so the view spans 25 units, from y -12.5 to 12.5 about
		// the camera.
		camera.orthographicSize = 12.5f;
		return camera;
	}

	/// <summary>
	/// The glyph sprites, named by their characters.
	/// </summary>
	static SpriteText Text(Camera camera) {
		SpriteText text = new GameObject("SpriteText").AddComponent<SpriteText>();
		text.MainCamera = camera;
		text.Sprites = glyphs.Select(c => Blank(c.ToString(), 0.04f)).ToArray();
		return text;
	}

	static SceneFadeInOut Fader() {
		GameObject go = new GameObject("Fader");
		go.AddComponent<GUITexture>().color = Color.black;
		return go.AddComponent<SceneFadeInOut>();
	}

	static void Animate(GameObject character) {
		character.AddComponent<SpriteRenderer>();
		AnimatedSprite animation = character.AddComponent<AnimatedSprite>();
		animation.sprites = new[] { Blank("Fly1", 1), Blank("Fly2", 1) };
		animation.SpriteSpeed = 8;
	}

	static AppearBounce Bouncer(string name, float x, float y, float yTarget, Camera camera) {
		AppearBounce bounce = Make(name, x, y, camera.transform).AddComponent<AppearBounce>();
		// Waits unplayed until started. x keeps its value, so only y moves, from off-screen ±20 to
		// ±3.
		bounce.playOnWake = false;
		bounce.xTarget = x;
		bounce.yTarget = yTarget;
		return bounce;
	}

	static ListenEvent Button(GameObject go, int level, KeyCode key, SceneFadeInOut fader) {
		ButtonLoader loader = go.AddComponent<ButtonLoader>();
		loader.LevelToLoad = level;
		loader.FireKey = key;
		loader.sceneFader = fader;
		go.AddComponent<AudioSource>().clip = Clip("click");
		go.AddComponent<AudioOnClick>();
		return go.AddComponent<ListenEvent>();
	}

	/// <summary>
	/// A wall each side of a gap of the given width, kept out of the scene.
	/// </summary>
	static GameObject Obstacle(float gap) {
		// The name gives clones such as "Obstacle6(Clone)", which the tests look up.
		GameObject obstacle = new GameObject("Obstacle" + gap);
		foreach (float side in new[] { -1f, 1f }) {
			// Each wall is 20 wide and centred at ±(gap/2 + 10), so its inner edge sits at ±gap/2.
			// For a gap of 6, the walls cover 3 to 23 on either side.
			GameObject wall = Make(side < 0 ? "Left" : "Right", side * (gap / 2 + 10), 0, obstacle.transform);
			wall.tag = "Obstacle";
			wall.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
		}
		// Made third, so it is child 2, which the tests take as the gap.
		GameObject pass = Make("Gap", 0, 0, obstacle.transform);
		pass.tag = "Pass";
		pass.AddComponent<BoxCollider2D>().size = new Vector2(gap, 1);
		pass.AddComponent<AudioSource>();
		pass.AddComponent<AudioOnCollision>().clips = new[] { Clip("pass1"), Clip("pass2"), Clip("pass3") };
		return Engine.Prefab(obstacle);
	}
}
