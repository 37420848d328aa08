using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Soomla.Store;
using UnityEngine;

/// <summary>
/// A new start for each test: an empty engine, a new preferences folder, no ad or store state, the
/// start's scenes registered, fixed random draws and the console captured. The folder goes at the
/// end.
/// </summary>
public abstract class SceneTest : System.IDisposable {
	readonly StringWriter output = new StringWriter();
	readonly string folder = Directory.CreateTempSubdirectory().FullName;

	protected SceneTest() {
		Engine.Reset();
		Application.persistentDataPath = folder;
		NewAds();
		SoomlaStore.Initialized = false;
		StoreInventory.Balances.Clear();
		UnityEngine.Random.InitState(7);
		Scenes.Register();
		System.Console.SetOut(output);
	}

	public void Dispose() {
		Directory.Delete(folder, true);
	}

	protected static void NewAds() {
		typeof(GoogleAdMob).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	protected string Output {
		get { return output.ToString(); }
	}

	protected int Count(string text) {
		return Regex.Matches(Output, Regex.Escape(text)).Count;
	}

	/// <summary>
	/// Loads the level and plays two frames: the one that builds it and the one that starts it.
	/// </summary>
	protected static void Load(int level) {
		Application.LoadLevel(level);
		Program.Frames(2);
	}

	protected static T Get<T>(string name) {
		return Engine.Find(name).GetComponent<T>();
	}

	protected static GameObject[] Roots(string name) {
		return Engine.Roots().Where(go => go.name == name).ToArray();
	}

	protected static void PlayGames(int count) {
		for (int i = 0; i < count; i++) {
			DataService.IncreasePlayedGamesCount();
		}
	}

	/// <summary>
	/// Puts the character on the first obstacle's left wall, for one frame.
	/// </summary>
	protected static void Die() {
		Engine.Find("Character").transform.position = Engine.Find("Left").transform.position;
		Program.Frames(1);
	}
}
