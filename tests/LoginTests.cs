/*
 * Plays the first launch and a later one through Play's typed commands: the intro types, a tap
 * completes it, the start prompt replaces it, and a tap opens the start scene; then the loading
 * scene's tip and rising percentage lead to the menu on a new save.
 */
using Xunit;

public class LoginTests
{
	[Fact]
	public void J1_FirstLaunchTypesTheIntroThenOneTapLaterLaunches()
	{
		string save = Play.Launch();
		Assert.Equal("GameLogin", UnityEngine.Engine.SceneName);
		Assert.Null(Play.Shown("StartLabel"));
		Play.Do("wait 1");
		string typed = Play.Shown("Label");
		Assert.True(typed.Length > 0 && typed.Length < 40);
		Play.Do("tap", "wait 0.5");
		Assert.StartsWith("Long ago", Play.Shown("Label"));
		Assert.True(Play.Shown("Label").Length > 100);
		Play.Do("wait 2.5");
		Assert.Equal("Tap to start", Play.Shown("StartLabel"));
		Assert.Null(Play.Shown("Label"));
		Play.Do("tap", "wait 3");
		Assert.Equal("GameStart", UnityEngine.Engine.SceneName);

		// Setting FirstGame to 2 and saving before relaunching the same folder makes the start
		// prompt show at once, with no intro.
		Play.Save.FirstGame = 2;
		GameDataManager.SaveData();
		Play.Launch(save);
		Assert.Equal("Tap to start", Play.Shown("StartLabel"));
		Play.Do("tap", "wait 3");
		Assert.Equal("GameStart", UnityEngine.Engine.SceneName);
	}

	[Fact]
	public void J2_LoadingShowsATipAndClimbsTo100ThenTheMenuWithANewSave()
	{
		Play.Launch();
		Play.Do("tap", "wait 3", "tap", "wait 0.5");
		Assert.Equal("GameLoading", UnityEngine.Engine.SceneName);
		Assert.Contains(Play.Shown("PromptLabel"), GlobalString.loading_tips);
		// The label reads like "37%", so trimming the percent sign leaves the number.
		int first = int.Parse(Play.Shown("progressbarLabel").TrimEnd('%'));
		Play.Do("wait 0.5");
		int later = int.Parse(Play.Shown("progressbarLabel").TrimEnd('%'));
		Assert.True(first > 0 && later > first && later < 100);
		Play.Do("wait 1");
		Assert.Equal("GameStart", UnityEngine.Engine.SceneName);
		Assert.Equal("1000", Play.Shown("Moneylabel"));
		Assert.Equal("20", Play.Shown("GlodLabel"));
		Assert.Equal("button", Play.Shown("Okbtn"));
	}
}
