/*
 * Holds game-wide tuning values and flags as public static fields that any script reads or
 * overwrites directly. The shown scripts use it in several ways: SoundsManager checks Music and
 * SoundEffect before playing and takes the sound ids as list indexes, SetMusic flips those two
 * flags, DropItem adds the star scores and moves pickups with autoflySpeed and gameFrameRate,
 * HeroLineBullet reads IsHeroinUI, and GameLogin uses the scene names. Because the fields are
 * static and writable, a value set in one scene carries into later scenes for the rest of the
 * process.
 */
using UnityEngine;

public class Global
{
	
	public static uint ReadSection = 1;//选择场景
	public static uint SelectPass = 7;//关卡
	
	public static bool IsEndless = false;//是否为无尽模式

	public static uint ModeIndex = 1;//游戏模式 默认为1 1：休闲 2：额外关卡 3：无尽挑战

	//场景名称
	public static string game_start = "GameStart";//游戏正式开始场景
	public static string game_scene = "GameSence";//游戏界面场景
	public static string game_login = "GameLogin";//游戏登录界面场景
	/// <summary>
	/// GameLogin sets GameLoadings.load_scene to game_start and then loads this scene, so the
	/// target scene is loaded in the background from here.
	/// </summary>
	public static string game_loading = "GameLoading";//游戏加载界面场景
	
	public static bool Isgrade = false;
	public static bool IsChane = false;
	
	//加血时间
	public static float itemWudiTime=6.2f;
	
	//英雄受击时无敌效果
	public static float hitWudiTime = 0.8f;
	
	//疯狂持续时间
	public static float heroCrazyTime = 5.2f;
	
	//冲刺时间
	public static float StartRushtime = 13.8f;
	
	public static float BuffAddScore = 0.08f;
	
	public static bool IsWaveNext = false;
	
	//刷怪延迟
	public static float waveStartTime = 2.0f;
	
	//移动控制频率
	public static int moveFrameRate = 70;
	
	//游戏频率
	public static int gameFrameRate = 40;
	
	//道具回收的速度
	public static float autoflySpeed = 0.2f;
	
	//加血道具加的血量
	public static float itemAddLife = 0.15f;
	
	//当前地图 对应关卡数据里的城市数
	public static uint CurMap = 0;
	
	//怪血量调整
	public static int waveLifeAdjust = 15;
	
	//不同怪给英雄带来的伤害
	public static float s_triggerDamage = 0.2f;
	public static float m_triggerDamage = 0.4f;
	public static float l_triggerDamage = 0.7f;
	public static float boss_triggerDamage = 1.0f;

	//吸收星星各色增加分数
	public static int BlueAddScore = 15;
	public static int GreenAddScore = 25;
	public static int PurpleAddScore = 35;

	//试玩关卡子弹接触屏幕发出声音
	public static bool isBullet=true;
	
	//音效类型
	public static int HerobutttleSound=0;
	/// <summary>
	/// The sound ids below are indexes into SoundsManager.gameSounds. PlaySound ignores an id at or
	/// past the list's count, so each id needs a clip at that position in the inspector list to be
	/// heard.
	/// </summary>
	public static int AddSoulSound=1;
	public static int MonsterDeadSound=2;
	public static int PowerUpSound=3;
	public static int HeroLeave=4;
	public static int SkillBomb=5;
	public static int TouchBtn=6;
	public static int BuyBtn=7;
	//战士
	public static int StrongUp_Girl=8;
	public static int AdvancedUp_Class=9;
	public static int WarStart=10;
	public static int Warning=11;
	public static int BossDead=12;
	public static int HeroDead=13;
	
	//是否人物对话
	public static bool IsSpeakover=false;
	//是否英雄
	public static bool IsHeroinUI=true;
	//英雄战斗效果
	public static bool isHeroCanBullet=true;
	
	//播放金币滚动的速度
	public static float Moneyamend=0.01f;
	
	public static int XpBoomUp=12;
	
	//boss是否死亡判定
	public static bool bossisdead=false;
	
	/// <summary>
	/// SoundsManager.PlaySound reads this flag and SetMusic flips it; while it is false, every
	/// PlaySound call returns without playing.
	/// </summary>
	public static bool SoundEffect=true;
	/// <summary>
	/// While this is false, the SoundsManager music methods return early. A track that is already
	/// playing keeps going until StopFightMusic is called, which SetMusic does when it turns music
	/// off.
	/// </summary>
	public static bool Music=true;
	
	//冲刺速率
	public static float rushSpeed = 4.0f;
	
	//分数评分配置
	public static int[] scoreGrades = new int[]{50000, 80000, 120000, 300000};
	
	
	//评分图片
	public static string[] scoreGradeFlags = new string[]{"ui_Fight_D",
		"ui_Fight_C",
		"ui_Fight_B",
		"ui_Fight_A",
		"ui_Fight_S",
	};
	
	//每关道具数量
	public static int[] MaxGetItem=new int[]{0,1,2,4,8};
	
	//每关道具数量
	public static int[] MinGetItem=new int[]{0,1,1,2,5};
	
	//消耗道具等级
	public static int[] ActionItemNum=new int[]{5,5,5,3,2};
	
	//重生消耗
	public static int[] RebirthNum=new int[]{50,100,200};
	
	//免费重生
	public static bool FreeRebirth=false;
}
