using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests {
	public RuleTests() {
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
	}

	[Fact]
	public void HighScoreIsReplacedOnlyByAHigherOne() {
		DataService.CheckForHighscore(40);
		DataService.CheckForHighscore(25);
		Assert.Equal(40, DataService.GetHighScore());
		DataService.CheckForHighscore(41);
		Assert.Equal(41, DataService.GetHighScore());
	}
}
