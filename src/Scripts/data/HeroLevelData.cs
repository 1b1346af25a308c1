/*
 * Stores one row per hero and level from XML in a static dictionary under a single packed uint
 * key, so a lookup needs both numbers. Init loads once and skips a null node without marking
 * itself done. GetData packs the pair the same way and gives null for a level of 1000 or more or
 * for a pair that was not loaded.
 */
using System.Collections.Generic;

//英雄等级表：每个英雄每一级的属性
public class HeroLevelData
{
    private uint hero;          //英雄编号
    public uint level;          //等级
    public int life;            //生命
    public int damage;          //攻击
    public int fightValue;      //战斗力（必杀技伤害 = fightValue * Global.XpBoomUp）
    public int baseScore;       //积分加成%
    public int addScore;        //击杀积分加成%
    public int needMoney;       //升到下一级需要的金币
    public int needGold;        //升到下一级需要的钻石
    public HeroLevelData()
    {
    }
    static Dictionary<uint, HeroLevelData> _datas = new Dictionary<uint, HeroLevelData>();

    public void InitData(XMLNode child)
    {
        hero = child.GetUintValue("@h");
        level = child.GetUintValue("@l");
        life = child.GetIntValue("@life");
        damage = child.GetIntValue("@dmg");
        fightValue = child.GetIntValue("@fight");
        baseScore = child.GetIntValue("@score");
        addScore = child.GetIntValue("@add");
        needMoney = child.GetIntValue("@money");
        needGold = child.GetIntValue("@gold");
    }
    private static bool bInited = false;
    public static void Init(XMLNode node)
    {
        if (bInited)
        {
            return;
        }
        if (node == null)
        {
            return;
        }
        HeroLevelData data;
        XMLNodeList nodeList = node.GetNodeList("roots>0>child");
        foreach (XMLNode child in nodeList)
        {
            data = new HeroLevelData();
            data.InitData(child);
            _datas.Add(Key(data.hero, data.level), data);
        }
        bInited = true;
    }
    static uint Key(uint hero, uint level)
    {
        // Packs the pair in base 1000: hero 3 at level 12 gives 3012. Levels below 1000 keep each
        // hero's keys apart.
        return hero * 1000 + level;
    }
    public static HeroLevelData GetData(uint hero, uint level)
    {
        // Without this guard, hero 3 at level 1000 would pack to 4000, the key of hero 4 at level
        // 0.
        if (level >= 1000)
        {
            return null;
        }
        uint key = Key(hero, level);
        if (_datas.ContainsKey(key))
        {
            return _datas[key];
        }
        return null;
    }
}
