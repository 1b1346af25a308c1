/*
 * Supplies fixed UI text and number tables as public static arrays, most of them grouped into
 * parallel arrays that share an index. GameLoadings picks one entry of loading_tips at random for
 * each load, so any number of tips works as long as the array is not empty. SdkAdPay.payForProduct
 * reads BuyGlodnumLabel by product index and takes the first run of digits as the amount to
 * credit. For "× 9999钻石" that amount is 9999, so editing this text changes what a purchase pays
 * out. The seven-entry sign-in arrays DayLabel, NumLabel, GetSprite and GetType line up by day,
 * and ReadyBuyItem lines up with ReadyBuyType over five entries.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so the class is used without an instance. The arrays are writable, so a
/// change to any element is seen by every later reader in the process. In the sign-in tables,
/// GetType holds 0 where GetSprite names a money sprite and 1 where it names a diamonds sprite, so
/// the two arrays must be edited together. BuyMoneynumLabel and BuyMoneyGlodnumLabel also run in
/// step, each with five entries, as do BuyGlodnumLabel and BuyGlodRmbnumLabel.
/// </summary>
public class GlobalString
{

//实时出售点击道具弹出的文字
public static string[] BuyMoneynumLabel = new string[]{
	"× 9999金币",
	"× 9999金币",
	"× 9999金币",
	"× 9999金币",
	"× 9999金币"
	};

//购买的物品
public static string[] BuyMoneyGlodnumLabel = new string[]{
	"1",
	"2",
	"3",
	"4",
	"5"
	};
//实时出售点击道具弹出的文字
public static string[] BuyGlodnumLabel = new string[]{
	"× 9999钻石",
	"× 9999钻石",
	"× 9999钻石",
	"× 9999钻石",
	"× 9999钻石"
	};

//购买的物品
public static string[] BuyGlodRmbnumLabel = new string[]{
	"1",
	"2",
	"3",
	"4",
	"5"
	};

	//打开界面显示Tips
public static string[] loading_tips = new string[]{
	"Tips:Turn on the sound may have a diffenrent feeling",
	"Tips:login every day to get a lot of landing a reward",
	"Tips:pass the level without demage to get a 3-star rating",
	"Tips:pass the level with any battle can get 1-star rating",
	"Tips:upgrade your fighter with gold",
	"Tips:try endless challenges mode when your gold is not enough",
	"Tips:Sprint, sprint forward for 12 seconds before the hero came out, kill and swallowed all the monster",
	"Tips:shield helps to against the demage for a time",
	"Tips:Afterglow, sprint for 12 seconds when falled in a battle, kill and swallowed all the monster",
	"Tips:the more monsters you killed, the more points you get",
	"Tips:GodBless, increase the points by 8% in the battle",
	"Tips:Revive, revive free for one time in the endless battle mood",
	"Tips:SuperSpell, release a killing bombs in battle",
	"Tips:take a look at the daily tasks when you have nothing to do",
	"Tips:complete daily tasks to get corresponding reward",
	"Tips:don't fight without preparation! Remember to prepare some supplies before battle",
	"Tips:buy a new fighter to experience",
	"Tips:different levels has different advanced materials",
	"Tips:blessing sprint, sprint start, nobody can stop me",
	"Tips:click the buttom on the upper left corner of the screen to pause the game",
	"Tips:each level hass a limit number of challege time",
	"Tips:passed level will not trigger the story again",
	"Tips:the gold can be used to upgrade fighter",
	"Tips:upgrade fighter by the material got when level completed",
	"Tips:be careful of the object appeared suddenly",
	"Tips:careful, the enemy will attack from both sides",
	"Tips:share your battle achievements to friends",
	"Tips:senior fighter can only be upgraded by diamond",
	"Tips:avoid bullet shoot by monsters in the battle",
	"Tips:the challenge times of each levels refresh every day at 00:00",
	"Tips:click on the screen and slid to move fighter",
	"Tips:killing monsters will drop soul stone beside get points",
	"Tips:the soul stone can promote the score of fighter",
	"Tips:the more the soul stone you get, the more points you get",
	"Tips:each battle consumed a blessing if you bought",
	"Tips:items which can increases attack force will drop during battles",
	"Tips:upgrade the fighter to get more powerful fighter",
	"Tips:buy fighters in the fighter switching interface",
	"Tips:a fighter that not bought cannot be play buy it, hurry",
	"Tips:the higher level of the fighter, the higher scores and money addition",
	"Tips:the level of the fighter can be upgrade to 90 Upgrade now!",
	"Tips:you can have 5 fighters Buy now!",
	"Tips:See the next stage of the fighter in advanced interface",
	"Tips:Upgarde fighter to secongd stage to fight with the wingman together",
	"Tips:upgrade fighter to third stage to get deputy weapon to upgrade fighter's fighting ability",
	};

//xxx的签到天数
public static string[] DayLabel = new string[]{
	"Day 1",
	"Day 2",
	"Day 3",
	"Day 4",
	"Day 5",
	"Day 6",
	"Day 7"
	};

//每天领取的数量
public static string[] NumLabel = new string[]{
	"288",
	"588",
	"10",
	"1288",
	"30",
	"5888",
	"50"};

//改变图片名称
public static string[] GetSprite = new string[]{
	"Ui_Recharge_Money00",
	"Ui_Recharge_Money00",
	"Ui_Recharge_Diamonds00",
	"Ui_Recharge_Money01",
	"Ui_Recharge_Diamonds01",
	"Ui_Recharge_Money02",
	"Ui_Recharge_Diamonds02"};

//用来判断领取的金钱和钻石
public static int[] GetType = new int[]{
	0,
	0,
	1,
	0,
	1,
	0,
	1
	};

//领取金币的物品
public static string[] ReadyBuyItem=new string[]{
	"1200",
	"800",
	"500",
	"2000",
	"20"
	};

//领取道具的类型
public static int[] ReadyBuyType=new int[]{
	0,
	0,
	0,
	0,
	1};

/// <summary>
/// A static slot for a PassMenuInfoData shared between scripts. It starts as null and keeps
/// whatever was last assigned, across scene loads, until it is overwritten.
/// </summary>
public static PassMenuInfoData Data;
}
