/*
 * Plays three menu jobs through Play from a player's view: the coin and diamond shops, the
 * surprise prompt, and the first-run guides through to the hero and endless ones. Saves are read
 * through Play.Save, and billing is answered by calling SdkAdPay.Instance.payCallback directly.
 */
using Xunit;

public class JoinTests
{
	[Fact]
	public void J18_CoinPackSpendsItsDiamondsDiamondPackAsksBillingWhichAnswersUnpaid()
	{
		Play.ToMenuAfterReward();
		int money = Play.Save.Money;
		// Coin pack 4 gives 9999 coins for diamonds, leaving 15. With only 4 diamonds the same
		// click changes neither count.
		Play.Do("click BuyMoneyBtn", "click BuyMoneyItem4/BuyMoneyBtn");
		Assert.Equal(money + 9999, Play.Save.Money);
		Assert.Equal(15, Play.Save.Gold);
		Play.Save.Gold = 4;
		Play.Do("click BuyMoneyItem4/BuyMoneyBtn");
		Assert.Equal(money + 9999, Play.Save.Money);
		Assert.Equal(4, Play.Save.Gold);

		Play.Do("click CloseBtn", "click BuyGoldBtn", "click BuyGoldItem0/BuyMoneyBtn");
		// Answering the billing request with "1" adds 9999 diamonds; a second request left
		// unanswered adds none.
		SdkAdPay.Instance.payCallback("1");
		Assert.Equal(4 + 9999, Play.Save.Gold);
		Play.Do("click BuyGoldItem0/BuyMoneyBtn", "wait 0.5");
		Assert.Equal(4 + 9999, Play.Save.Gold);
	}

	[Fact]
	public void J19_SurpriseButtonOpensThePromptOpenBtnClosesIt()
	{
		Play.ToMenuAfterReward();
		Play.Do("click SurpriseBtn");
		Assert.Equal("button", Play.Shown("OpenBtn"));
		Play.Do("click OpenBtn", "wait 0.1");
		Assert.Null(Play.Shown("OpenBtn"));
	}

	[Fact]
	public void J20_TheFirstWinEndsTheIntroThenTheHeroAndEndlessGuides()
	{
		string save = Play.ToMenu();
		Play.Do("click Okbtn", "click ClosedBtn");
		Assert.Equal("GuidanceFirtWindow", Play.Shown("Text"));
		Play.Do("click CloseBtn", "click PassBtn", "wait 0.5");
		Assert.Equal("GuidanceSelectWindow", Play.Shown("Text"));
		Play.Do("click Pass1/PassBtn");
		Assert.Equal("GuidanceDataWindow", Play.Shown("Text"));
		Play.Do("click CloseBtn", "click FireBtn", "wait 3");
		Assert.Equal("GameSence", UnityEngine.Engine.SceneName);
		Play.Do("click PauseBtn");
		// Give up is switched off during this first battle.
		Assert.Equal("button (off)", Play.Shown("GiveupBtn"));
		Play.Do("click GoonBtn");
		// Up to ten rounds of dialogue clicks and waits, stopping once the scene changes or the
		// chest button shows.
		for (int i = 0; i < 10 && UnityEngine.Engine.SceneName == "GameSence" && Play.Shown("OpenBtn") == null; i++) {
			Play.Do("click HeroSpeak", "wait 1", "click HeroSpeak", "wait 1", "click Closed", "wait 8");
		}
		Play.Do("click Closed", "click OpenBtn", "wait 2", "click BackBtn", "wait 0.5");
		Assert.Equal("GameStart", UnityEngine.Engine.SceneName);
		// The first win sets FirstGame to 2. The hero upgrade and its guide then raise it to 3,
		// when the endless guide opens.
		Assert.Equal(2, Play.Save.FirstGame);

		// Relaunches from the string Play.ToMenu returned at the start of this test.
		Play.Launch(save);
		Play.Do("tap", "wait 3");
		Assert.Equal("GuiHeroWindow", Play.Shown("Text"));
		Play.Do("click CloseBtn", "click HeroBtn", "click StrongBtn", "wait 1", "click BackStartBtn");
		Assert.Equal(3, Play.Save.FirstGame);
		Assert.Equal("GuiEndlessWindow", Play.Shown("Text"));
	}
}
