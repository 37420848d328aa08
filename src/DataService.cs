using System.Text;
using UnityEngine;


public class DataService
{
	private const string HIGHSCOREKEY = "highscore";
	private const string PASSWORD = "YOUR_PASSWORD_HERE";
	
	/// <summary>
	/// Get number of games played
	/// </summary>
	public static int PlayedGamesCount {
		get {
			// The count is stored as a string with "0" as the default. int.Parse throws if the
			// stored text is not an integer.
			return int.Parse(SecurePlayerPrefs.GetString("FIRSTPLAY", "0", PASSWORD));
		}
	}

	/// <summary>
	/// True if the user has played less than 20 games
	/// </summary>
	public static bool isAdFree {
		get {
			int count = PlayedGamesCount;
			Debug.Log (string.Format ("DataService.isAdFree ~> PlayedGamesCount={0}, return {1}", count, count < 20));
			// Ad-free while the count is 0 through 19.
			return count < 20;
		}
	}

	/// <summary>
	/// Get game highest game score
	/// </summary>
	public static int GetHighScore()
	{	
		return int.Parse(SecurePlayerPrefs.GetString(HIGHSCOREKEY, "0", PASSWORD));
	}
	
	/// <summary>
	/// Save score data
	/// </summary>
	public static void CheckForHighscore(int highscore)
	{
		// Only a strictly higher score overwrites the stored one, so a tie keeps the old value.
		if(highscore > int.Parse(SecurePlayerPrefs.GetString(HIGHSCOREKEY, "0", PASSWORD)))
		{
			SecurePlayerPrefs.SetString(HIGHSCOREKEY, highscore.ToString(), PASSWORD);
		}
	}

	/// <summary>
	/// Increments FIRSTPLAY to indicate the game has been launched another time. Expect a few times every game number.
	/// </summary>
	public static void IncreasePlayedGamesCount()
	{
		// Controller.Start calls this, so each game start adds one.
		int total = PlayedGamesCount;
		Debug.Log (string.Format ("DataService.IncreasePlayedGamesCount ~> current value={0}, new value={1}", total, (total+1)));
		SecurePlayerPrefs.SetString ("FIRSTPLAY", (total + 1).ToString (), PASSWORD);
	}
}
