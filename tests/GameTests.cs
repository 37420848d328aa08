/*
 * Runs one xUnit test per game feature. Each test loads the menu (level 0) or the game (level 1),
 * then drives it with Program.Frames, Tap, Key and Drag. It checks objects found through Engine,
 * along with their positions, components and the console lines captured by the SceneTest base.
 * Sound, ad, store and link activity is verified only through tagged output such as "[sound]" or
 * "[ads]", counted by Count. Every test starts from the base constructor's fresh engine,
 * preferences folder and random seed, so no test depends on another.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does, through the scenes the start builds.
/// </summary>
public class GameTests : SceneTest {
	[Fact]
	public void Menu() {
		// The high score is recorded before the menu loads, so the menu's score label is expected
		// to read it back as "BEST: 17".
		DataService.CheckForHighscore(17);
		Load(0);
		Assert.Equal("BEST: 17", Engine.Find("Score").transform.GetChild(0).name);
		Assert.True(SoomlaStore.Initialized);
		Assert.False(GoogleAdMob.getInstance().hasAdFree);
		List<float> heights = new List<float>();
		// Samples the character's height for 400 frames; its idle motion is expected to span
		// roughly 2 to 4.
		for (int i = 0; i < 400; i++) {
			Program.Frames(1);
			heights.Add(Engine.Find("Character").transform.position.y);
		}
		Assert.InRange(heights.Min(), 1.99f, 2.01f);
		Assert.InRange(heights.Max(), 3.99f, 4.01f);
		Assert.False(Get<GUITexture>("Fader").enabled);
	}

	[Fact]
	public void SceneChange() {
		Load(0);
		GUITexture fader = Get<GUITexture>("Fader");
		// Right after loading, the fader is expected to be enabled and nearly opaque, then
		// disabled once the fade-in ends within 130 frames.
		Assert.True(fader.enabled && fader.color.a > 0.9f);
		Program.Frames(130);
		Assert.False(fader.enabled);
		Program.Tap("Play");
		Assert.Contains("[sound] Play plays click", Output);
		Program.Frames(100);
		// 100 frames after tapping Play, the fader is opaque again but Play still exists, so the
		// scene has not switched yet; the next 20 frames bring in the game scene.
		Assert.True(fader.color.a > 0.9f && Engine.Find("Play") != null);
		Program.Frames(20);
		Controller game = Get<Controller>("Controller");
		Assert.True(Get<GUITexture>("Fader").color.a > 0.9f);
		Program.Frames(130);
		Program.Key(KeyCode.R);
		Program.Frames(130);
		// R restarts the level: the earlier Controller is expected to compare equal to null while
		// a new one is found.
		Assert.True(game == null && Get<Controller>("Controller") != null);
		Program.Tap("Back");
		Program.Frames(130);
		Assert.NotNull(Engine.Find("Play"));
	}

	[Fact]
	public void Play() {
		Load(1);
		// The game level starts with three Obstacle6 clones spaced 12 apart, at 12, 24 and 36.
		Assert.Equal(new[] { 12f, 24f, 36f }, Roots("Obstacle6(Clone)").Select(go => go.transform.position.y));
		Assert.Equal(2, Roots("Cloud(Clone)").Length);
		Transform camera = Engine.Find("Main Camera").transform;
		Program.Frames(60);
		Assert.NotEqual(Color.white, Roots("Cloud(Clone)")[0].GetComponentsInChildren<SpriteRenderer>()[0].color);
		Assert.Equal(0, camera.position.y);
		Program.Drag(-300);
		float dragged = camera.position.y;
		Assert.True(dragged > 3);
		float widest = 0, tilt = 0;
		for (int i = 0; i < 120; i++) {
			Program.Frames(1);
			widest = System.Math.Max(widest, System.Math.Abs(Engine.Find("Character").transform.localPosition.x));
			tilt = System.Math.Max(tilt, System.Math.Abs(Engine.Find("Character").transform.rotation.z));
		}
		Assert.InRange(widest, 6.9f, 7f);
		Assert.InRange(tilt, 0.15f, 0.22f);
		Assert.True(camera.position.y > dragged + 1);
		// Jumping the camera to 100 for one frame is expected to leave obstacles from 84 to 132,
		// continuing the 12 spacing, and six clouds.
		camera.position = new Vector3(0, 100, -10);
		Program.Frames(1);
		Assert.Equal(new[] { 84f, 96f, 108f, 120f, 132f }, Roots("Obstacle6(Clone)").Select(go => go.transform.position.y));
		Assert.Equal(6, Roots("Cloud(Clone)").Length);
	}

	[Fact]
	public void Score() {
		Load(1);
		Transform camera = Engine.Find("Main Camera").transform;
		// The camera is placed just above the obstacle at 12, so a score label named "12" is
		// expected to attach to the camera. A later drop to -3.2 removes it and leaves a "0"
		// label.
		camera.position = new Vector3(0, 12.9f, -10);
		Program.Frames(2);
		GameObject score = Engine.Find("12");
		Assert.Same(camera, score.transform.parent);
		Program.Frames(5);
		Assert.Same(score, Engine.Find("12"));
		camera.position = new Vector3(0, -3.2f, -10);
		Program.Frames(2);
		Assert.True(score == null);
		Assert.Contains("0", Enumerable.Range(0, camera.childCount).Select(i => camera.GetChild(i).name));
	}

	[Fact]
	public void Death() {
		Load(1);
		// The camera sits at 8.5 when the character dies, and the final assertion expects a stored
		// high score of 8.
		Engine.Find("Main Camera").transform.position = new Vector3(0, 8.5f, -10);
		Program.Frames(1);
		NPC npc = Get<NPC>("Character");
		Die();
		Assert.False(npc.isAlive || Get<AnimatedSprite>("Character").isPlaying);
		Assert.Contains("[sound] Character plays hit", Output);
		Assert.False(Get<Controller>("Controller").enabled);
		float hit = npc.transform.position.y;
		Program.Frames(5);
		Assert.True(npc.transform.position.y < hit);
		Program.Frames(200);
		Assert.True(System.Math.Abs(npc.transform.rotation.z) > 0.99f);
		Assert.True(npc.transform.localPosition.y <= -100);
		Assert.Equal(3, Engine.Find("ScorePlate").transform.localPosition.y);
		Assert.Equal("BEST: 0", Engine.Find("ScorePlate").transform.GetChild(0).name);
		Assert.Equal(-3, Engine.Find("Back").transform.localPosition.y);
		Assert.Equal(-3, Engine.Find("Retry").transform.localPosition.y);
		Assert.Equal(8, DataService.GetHighScore());
	}

	[Fact]
	public void ComboAndPasses() {
		Load(1);
		// Child 2 of each obstacle is used as its gap trigger.
		Transform[] gaps = Roots("Obstacle6(Clone)").Select(go => go.transform.GetChild(2)).ToArray();
		Transform character = Engine.Find("Character").transform;
		character.position = gaps[0].position;
		Program.Frames(1);
		// Moving out of the gap and back in counts only one pass.
		character.position = gaps[0].position - new Vector3(0, 3, 0);
		Program.Frames(1);
		character.position = gaps[0].position;
		Program.Frames(1);
		Assert.Equal(1, Count("[sound] Gap plays pass"));
		Assert.Equal(1, Count("Pass"));
		// A second gap entered right after the first is expected to trigger the combo: scale above
		// 1.2 and the edge collider off. Both return to normal within 60 more frames.
		character.position = gaps[1].position;
		Program.Frames(20);
		Assert.True(character.localScale.x > 1.2f && !Get<NPC>("Character").edgeCollider.enabled);
		Program.Frames(60);
		Assert.True(character.localScale.x == 1 && Get<NPC>("Character").edgeCollider.enabled);
	}

	[Fact]
	public void GamesPlayed() {
		Load(1);
		Program.Key(KeyCode.R);
		Program.Frames(130);
		// Loading counts one game and the restart another, giving 2.
		Assert.Equal(2, DataService.PlayedGamesCount);
	}

	[Fact]
	public void Ads() {
		// With 20 games played, the menu still shows no banner, but two deaths in the game show
		// one.
		PlayGames(20);
		Load(0);
		Assert.Equal(0, Count("[ads] banner"));
		Load(1);
		Die();
		Die();
		Assert.Equal(1, Count("[ads] banner"));
	}

	[Fact]
	public void AdFreePurchase() {
		Load(0);
		Program.Tap("AdFree");
		// The purchase fails in the test store, so the button stays. An owned balance of 1 hides
		// it on the next load.
		Assert.Contains("[store] the market purchase of no_ads did not complete", Output);
		Assert.NotNull(Engine.Find("AdFree"));
		StoreInventory.Balances["no_ads"] = 1;
		Load(0);
		Assert.Null(Engine.Find("AdFree"));
	}

	[Fact]
	public void Tutorial() {
		Load(0);
		AppearBounce play = Get<AppearBounce>("Play");
		Assert.False(play.playOnWake);
		Program.Tap("Tutorial");
		Program.Tap("Tutorial");
		// The tutorial takes three taps; the third removes it and sets Play's playOnWake. After
		// one game is played, it no longer appears.
		Assert.Equal(2, Engine.Find("Tutorial").transform.childCount);
		Program.Tap("Tutorial");
		Assert.True(play.playOnWake && Engine.Find("Tutorial") == null);
		PlayGames(1);
		Load(0);
		Assert.True(Engine.Find("Tutorial") == null && Get<AppearBounce>("Play").playOnWake);
	}

	[Fact]
	public void Quit() {
		Load(0);
		Transform panel = Engine.Find("QuitPanel").transform;
		// Escape toggles the quit panel between 0 and 30. The Quit button and a tap on the panel
		// itself do the same, and Yes sets Engine.quit.
		Program.Key(KeyCode.Escape);
		Program.Frames(90);
		Assert.Equal(0, panel.position.y);
		Program.Key(KeyCode.Escape);
		Program.Frames(90);
		Assert.Equal(30, panel.position.y);
		Program.Tap("Quit");
		Program.Frames(90);
		Assert.Equal(0, panel.position.y);
		Program.Tap("QuitPanel");
		Program.Frames(90);
		Assert.Equal(30, panel.position.y);
		Program.Tap("Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Links() {
		Load(0);
		Program.Tap("Logo");
		Program.Tap("Rate");
		Program.Key(KeyCode.F);
		Assert.Contains("[url] https://example.com/", Output);
		Assert.Contains("[url] market://details?id=", Output);
		Assert.Contains("[sound] Facebook plays click", Output);
	}

	[Fact]
	public void Reset() {
		// The file lives in the temporary folder that the base sets as the persistent data path.
		string scores = Path.Combine(Application.persistentDataPath, "score.dat");
		File.WriteAllText(scores, "1");
		Load(0);
		Program.Tap("Reset");
		Assert.False(File.Exists(scores));
	}

	[Fact]
	public void Music() {
		Load(0);
		GameObject music = Engine.Find("Music");
		Load(1);
		Load(0);
		// Music is expected to survive a round trip of scene loads as the single root of that
		// name.
		Assert.Same(music, Assert.Single(Roots("Music")));
	}

	[Fact]
	public void Effects() {
		PlayGames(1);
		Load(0);
		SpriteRenderer character = Get<SpriteRenderer>("Character"), sky = Get<SpriteRenderer>("Sky");
		Sprite frame = character.sprite;
		Color colour = sky.color;
		Program.Frames(8);
		Assert.NotSame(frame, character.sprite);
		// Eight frames in, the character's sprite frame has changed and the sky has shifted toward
		// red and away from blue.
		Assert.True(sky.color.r > colour.r && sky.color.b < colour.b);
		Program.Frames(300);
		Assert.Equal(-4, Engine.Find("Play").transform.position.y);
	}

	[Fact]
	public void SceneArguments() {
		Dictionary<string, string> args = new Dictionary<string, string> { { "mode", "retry" } };
		// Arguments passed to LoadScene come back as the same dictionary; a load without arguments
		// yields an empty one.
		SceneManager.LoadScene(1, args);
		Program.Frames(2);
		Assert.Same(args, SceneManager.GetSceneArguments());
		SceneManager.LoadScene(0);
		Program.Frames(2);
		Assert.Empty(SceneManager.GetSceneArguments());
	}

	[Fact]
	public void EncryptedPreferences() {
		SecurePlayerPrefs.SetString("score", "42", "secret");
		// The stored key is expected to be the uppercase hex MD5 of the plain name, and the stored
		// value is not the plain text.
		string key = System.Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("score")));
		Assert.NotEqual("42", PlayerPrefs.GetString(key));
		Assert.Equal("42", SecurePlayerPrefs.GetString("score", "secret"));
		// "42" under "secret"; with "wrong" the padding check fails.
		PlayerPrefs.SetString(key, "GhVGKSCP0NFQNkawvusEWw==");
		Assert.Equal("42", SecurePlayerPrefs.GetString("score", "secret"));
		Assert.Equal("", SecurePlayerPrefs.GetString("score", "wrong"));
		// A missing key returns the given default.
		Assert.Equal("none", SecurePlayerPrefs.GetString("missing", "none", "secret"));
	}
}
