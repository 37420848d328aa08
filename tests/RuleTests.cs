using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The rules that the game rests on.
/// </summary>
public class RuleTests : SceneTest {
	[Fact]
	public void HighScoreIsReplacedOnlyByAHigherOne() {
		DataService.CheckForHighscore(40);
		DataService.CheckForHighscore(25);
		Assert.Equal(40, DataService.GetHighScore());
		DataService.CheckForHighscore(41);
		Assert.Equal(41, DataService.GetHighScore());
	}

	[Fact]
	public void AdsShowOnlyAfter20GamesAndFullScreenEvery8thDeath() {
		PlayGames(19);
		GoogleAdMob ads = GoogleAdMob.getInstance();
		ads.hasAdFree = false;
		for (int i = 0; i < 9; i++) {
			ads.ShowAd();
			ads.showFullScreenAd();
		}
		Assert.Equal(0, Count("[ads] banner") + Count("shows, and the player closes it"));
		PlayGames(1);
		NewAds();
		ads = GoogleAdMob.getInstance();
		// Not ad-free until the store reports the item is not owned: every call is counted, none shows.
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, Shows(ads, 5));
		ads.hasAdFree = false;
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 2 }, Shows(ads, 16));
		// One for each of the two instances, and one after each ad shown.
		Assert.Equal(4, Count("[ads] full-screen ad YOUR_IOS_INTERSTITIAL_AD_UNIT_ID loaded"));
		ads.ShowAd();
		ads.ShowAd();
		Assert.Equal(1, Count("[ads] banner"));
	}

	int[] Shows(GoogleAdMob ads, int deaths) {
		return Enumerable.Range(0, deaths).Select(i => {
			ads.showFullScreenAd();
			return Count("shows, and the player closes it");
		}).ToArray();
	}

	[Fact]
	public void DifficultyRisesWithTimeThenHeight() {
		Load(1);
		NPC npc = Get<NPC>("Character");
		Controller controller = Get<Controller>("Controller");
		Program.Frames(290);
		Assert.Equal(1, npc.speed);
		Program.Frames(20);
		Assert.Equal(1.1f, npc.speed, 3);
		Program.Frames(1900);
		Assert.Equal(1.5f, npc.speed, 3);
		Assert.Equal(0.25f, controller.cameraSpeed, 3);
		Assert.Equal("Obstacle6(Clone)", NewestObstacleAt(199.5f));
		Assert.Equal("Obstacle5(Clone)", NewestObstacleAt(200.5f));
		Assert.Equal("Obstacle5(Clone)", NewestObstacleAt(499.5f));
		Assert.Equal("Obstacle4(Clone)", NewestObstacleAt(500.5f));
	}

	/// <summary>
	/// Lets the difficulty check see the height, then spawns one more obstacle: the newest stands
	/// 36 above the height that spawns the next.
	/// </summary>
	static string NewestObstacleAt(float height) {
		Transform camera = Engine.Find("Main Camera").transform;
		camera.position = new Vector3(0, height, -10);
		Program.Frames(10);
		camera.position = new Vector3(0, NewestObstacle().transform.position.y - 24, -10);
		Program.Frames(1);
		return NewestObstacle().name;
	}

	static GameObject NewestObstacle() {
		return Engine.Roots().Last(go => go.name.StartsWith("Obstacle"));
	}

	[Fact]
	public void PassesCountSpacedAndTheComboIsLostAtTheSwingsEdge() {
		Load(1);
		NPC npc = Get<NPC>("Character");
		Collider2D gap = Roots("Obstacle6(Clone)")[0].transform.GetChild(2).GetComponent<Collider2D>();
		npc.transform.position = new Vector3(0, 8, 0);
		npc.OnTriggerEnter2D(gap);
		npc.transform.position = new Vector3(0, 14.5f, 0);
		npc.OnTriggerEnter2D(gap);
		Assert.Equal(1, Count("Pass"));
		npc.SetStarted();
		Program.Frames(100);
		npc.transform.position = new Vector3(npc.transform.position.x, 17, 0);
		npc.OnTriggerEnter2D(gap);
		Program.Frames(20);
		Assert.Equal(2, Count("Pass"));
		Assert.Equal(1, npc.transform.localScale.x);
	}
}
