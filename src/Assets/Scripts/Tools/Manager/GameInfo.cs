/*
 * Per-run state of the player's aircraft and the game flags. SetHeroInfo loads the hero's level
 * data to set base damage, life, bomb damage, score bonus and the bullet level cap.
 * UpdateHeroDamage derives main, secondary and cover gun damage from that base and bulletLevel,
 * and is rerun whenever either one changes. Reaching the bullet cap sets fcrazyTime to
 * Global.heroCrazyTime. StartNewGame resets the counters; endless mode then spends owned buffs
 * from the save, while stage mode clears them.
 */
using System;

public class GameInfo
{
    public int life;               //生命值
    public int xpDamage;            //必杀技伤害
    public int maxlife;
    public int soul;               //灵值


    public int score;               //scace
    public int bulletLevel;                 //子弹等级
    public int bulletMaxLevel;
    public int curWaveCount;        //当前波数
    public float bosslife;           //boss生命值
    public bool xpSkillState = false;    //必杀技状态

    public int xpValue;             //经验值，用来充能必杀技

    public int nDamageAdjust;       //主炮攻击力

    public int nFzdamageAdjust;     //副炮攻击力

    public int nLjdamageAdjust;     //掩护炮攻击力

    public bool bScoreAdd;          //功能连

    public float heroAddScore;      //加分飞机自身属性

    private float fcrazyTime;        //无双时间

    public float fScoreAdjust = 1f;  //积分调整

    public bool bStartRush;      //buff初始第一轮无双

    public bool bPowerUp;        //buff初始增加生命值 

    public bool bDeadRush;        //buff死亡时初始第一轮无双 

    public bool bReborn;         //死亡重生

    private bool isStart = false;        
    private int heroIndex;      //飞机编号
    private int heroGrade;      //飞机当前品阶
    private int heroLevel = 1;  //飞机当前等级
    private int herodamage;     //飞机伤害
    public bool isHeroAction = false;
    public bool isEnemyStart = false;
    public bool isGamePause = false;
    public bool isBossstate = false;

    //新手增加
    public bool isEnemyCanBullet = true;    //敌人是否能攻击
    public bool isBoomWudi = false;  //飞机碰撞


    public int BossDeadNum = 0;    //boss秒杀次数

    public int RebirthNum = 0;  //重生次数
	
	public int HitHeroNum=0;//击中次数

    /// <summary>
    /// bulletLevel is clamped to 0..bulletMaxLevel. At level 3 with a cap of 4, adding 5 gives 4
    /// and starts the crazy timer, while any result below the cap clears it.
    /// </summary>
    public void changeBulletLev(int value)
    {
        bulletLevel += value;
        bulletLevel = Math.Max(0, bulletLevel);
        bulletLevel = Math.Min(bulletMaxLevel, bulletLevel);
        if (bulletLevel == bulletMaxLevel)
        {
            fcrazyTime = Global.heroCrazyTime;
        }
        else
        {
            fcrazyTime = 0;
        }
        UpdateHeroDamage();
    }

    public bool IsStart
    {
        get { return isStart; }
        set { isStart = value; }
    }

    public void superBulletLev()
    {
        bulletLevel = bulletMaxLevel;
        fcrazyTime = Global.heroCrazyTime;
        UpdateHeroDamage();
    }

    /// <summary>
    /// heroLevel and heroIndex are set before UpdateHeroAdjust, which reads them. If no HeroInfo
    /// matches, bulletMaxLevel keeps its old value.
    /// </summary>
    public void SetHeroInfo(int index, int level, int grade)
    {
        uint heroindex = (uint)index;
        heroLevel = level;
        heroIndex = index;
        heroGrade = grade;
        UpdateHeroAdjust();
        HeroInfo heroinfo = HeroTypeData.GetHeroInfo(heroindex, (uint)heroGrade);
        if (heroinfo != null)
        {
            bulletMaxLevel = heroinfo.maxBulletLevel;
        }
        HeroLevelData heroleveldata = HeroLevelData.GetData(heroindex, (uint)heroLevel);
        herodamage = heroleveldata.damage;
        // Bomb damage is the level's fightValue times Global.XpBoomUp.
        xpDamage = heroleveldata.fightValue * Global.XpBoomUp;
        heroAddScore = heroleveldata.baseScore;
        UpdateHeroDamage();
            if (heroleveldata != null)
            {
            // bPowerUp adds 20 percent of base life, truncated: a base of 55 gives 55 + 11 = 66.
            // maxlife is set equal to the starting life.
            life = heroleveldata.life + (bPowerUp ? (int)(heroleveldata.life * 0.2f) : 0);
            maxlife = life;
            }

    }

    /// <summary>
    /// With herodamage 10, secondary damage starts at 7 and cover damage at 5. Main damage adds
    /// HeroPowerAdust[bulletLevel] * 10 / 10, where the multiply happens before the integer divide.
    /// Secondary and cover damage add bulletLevel times the per-hero entry. bulletLevel and
    /// heroIndex index these tables, so they must be inside them.
    /// </summary>
    public void UpdateHeroDamage()
    {
        nDamageAdjust = herodamage;

        nFzdamageAdjust = (int )(herodamage * 0.7f);

        nLjdamageAdjust = (int)(herodamage * 0.5f);

        nDamageAdjust += HeroDamageDefines.HeroPowerAdust[bulletLevel] * herodamage / 10;

        nFzdamageAdjust += bulletLevel * HeroDamageDefines.fzdamagePowerAdjust[heroIndex];

        nLjdamageAdjust += bulletLevel * HeroDamageDefines.LjdamagePowerAdjust[heroIndex];
    }

    /// <summary>
    /// Restores Global.itemAddLife as a fraction of maxlife, never above maxlife.
    /// </summary>
    public void addHeroLife()
    {
        life += (int)(maxlife * Global.itemAddLife);
        life = Math.Min(maxlife, life);
    }

    public void UpdateHeroAdjust()
    {
        uint heroindex = (uint)heroIndex;
        fScoreAdjust = 1f;
        HeroLevelData heroleveldata = HeroLevelData.GetData(heroindex, (uint)heroLevel);
        if (heroleveldata != null)
        {//飞机上限跟私有积分相关
            // addScore is a percentage, so 25 gives an fScoreAdjust of 1.25.
            fScoreAdjust = 1f + heroleveldata.addScore * 0.01f;
        }
    }

    public void StartNewGame()
    {
        isBoomWudi = false;
        RebirthNum = 0;
        BossDeadNum = 0;
        score = 0;
        soul = 0;
        bulletLevel = 0;
        // With the cap at 0, changeBulletLev holds bulletLevel at 0 until SetHeroInfo loads a real
        // cap.
        bulletMaxLevel = 0;
        curWaveCount = 0;
        bosslife = 1f;
        xpValue = 0;
		HitHeroNum=0;
        xpSkillState = false;
        isStart = false;
        isHeroAction = false;
        isEnemyStart = false;
        isGamePause = false;
        if (Global.IsEndless)
        {
            BufferCheck();  //防止无尽时buff效果多次叠加
        }
        else
        {
            ResetBuffer();  //闯关时将buff效果初始化
        }
    }

    /// <summary>
    /// 防止buff效果无尽模式多次叠加
    /// </summary>
    private void BufferCheck()
    {
        // Buff slots 0 to 3 map to bDeadRush, bScoreAdd, bStartRush and bReborn. Each slot the
        // save holds is marked used and turns its flag on. Flags already on stay on, and the save
        // is written at the end.
        if(GameDataManager.getSaveData().GetBuffNum(0) > 0)
        {
            bDeadRush = true;
            GameDataManager.getSaveData().SetUsed(0);
        }

        if (GameDataManager.getSaveData().GetBuffNum(1) > 0)
        {
            bScoreAdd = true;
            GameDataManager.getSaveData().SetUsed(1);
        }

        if (GameDataManager.getSaveData().GetBuffNum(2) > 0)
        {
            bStartRush = true;
            GameDataManager.getSaveData().SetUsed(2);
        }

        if (GameDataManager.getSaveData().GetBuffNum(3) > 0)
        {
            bReborn = true;
            GameDataManager.getSaveData().SetUsed(3);
        }
        GameDataManager.SaveData();
    }

    public void ResetBuffer()
    {
        bStartRush = false;
        bDeadRush = false;
        bScoreAdd = false;
        bReborn = false;
    }

    public float crazyTime
    {
        get { return fcrazyTime; }
        set { fcrazyTime = value; }
    }
}
