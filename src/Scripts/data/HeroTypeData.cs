/*
 * Reads the hero table: each child under "roots>0>child" becomes a HeroTypeData keyed by HeroID.
 * Each of its "grade" nodes becomes a HeroInfo, appended in document order, so grade g is stored
 * at infos[g - 1]. Init loads only once, and only after it is given a non-null node. The lookups
 * return null for an unknown hero or grade, and the Is-max checks treat an unknown entry as
 * already at the maximum.
 */
using System.Collections.Generic;

//英雄每一阶的信息
public class HeroInfo
{
    public string heroPrefab;       //预制物 Heros/Hero{h}_{g}
    public string heroLook;         //立绘图片名
    public string HeadIcon;         //头像
    public uint maxLevel;           //本阶等级上限
    public int maxBulletLevel;      //子弹最高等级
    public int needmoney;           //进阶到下一阶需要的金币
    public int needGold;            //进阶到下一阶需要的钻石
    public string[] needCounts;     //进阶需要的五种材料数量
    public HeroInfo()
    {
    }

    public void InitData(XMLNode child)
    {
        heroPrefab = child.GetValue("@heroProfab");
        heroLook = child.GetValue("@heroLook");
        HeadIcon = child.GetValue("@HeardIcon");
        maxLevel = child.GetUintValue("@maxLevel");
        maxBulletLevel = child.GetIntValue("@maxBulletLevel");
        needmoney = child.GetIntValue("@needmoney");
        needGold = child.GetIntValue("@needGold");
        // The list is split on commas and kept as strings. For example, "5,3" gives "5" and "3".
        needCounts = child.GetValue("@needCounts").Split(',');
    }
}

//英雄类型表
public class HeroTypeData
{
    public uint HeroID;             //英雄编号 1-5
    public int BuyHeroMoney;        //购买金币
    public int BuyHeroGold;         //购买钻石
    public string HeroName;         //名字
    public string SkillName;        //技能名
    public string SkillIntroduce;   //技能介绍
    public string SkillPreform;     //技能特效预制物
    public string SkillEnglish;     //技能英文图片
    public string SkillChina;       //技能中文图片
    private List<HeroInfo> infos = new List<HeroInfo>();  //每阶信息，下标 = 阶-1
    public HeroTypeData()
    {
    }
    static Dictionary<uint, HeroTypeData> _datas = new Dictionary<uint, HeroTypeData>();

    public void InitData(XMLNode child)
    {
        HeroID = child.GetUintValue("@HeroID");
        BuyHeroMoney = child.GetIntValue("@BuyHeroMoney");
        BuyHeroGold = child.GetIntValue("@BuyHeroGold");
        HeroName = child.GetValue("@HeroName");
        SkillName = child.GetValue("@SkillName");
        SkillIntroduce = child.GetValue("@SkillIntroduce");
        SkillPreform = child.GetValue("@SkillPreform");
        SkillEnglish = child.GetValue("@SkillEnglish");
        SkillChina = child.GetValue("@SkillChina");
        XMLNodeList gradeList = child.GetNodeList("grade");
        foreach (XMLNode grade in gradeList)
        {
            HeroInfo info = new HeroInfo();
            info.InitData(grade);
            infos.Add(info);
        }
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
            // A null node leaves the flag unset, so a later call with a real node can still load.
            return;
        }
        HeroTypeData data;
        XMLNodeList nodeList = node.GetNodeList("roots>0>child");
        foreach (XMLNode child in nodeList)
        {
            data = new HeroTypeData();
            data.InitData(child);
            // A repeated HeroID makes Dictionary.Add throw, which leaves the flag unset while
            // earlier entries stay.
            _datas.Add(data.HeroID, data);
        }
        bInited = true;
    }
    public static HeroTypeData GetData(uint hero)
    {
        if (_datas.ContainsKey(hero))
        {
            return _datas[hero];
        }
        return null;
    }
    public static HeroInfo GetHeroInfo(uint hero, uint grade)
    {
        HeroTypeData data = GetData(hero);
        // Grade 0, or a grade above the count, gives null. With three grades, grade 4 returns
        // null.
        if (data == null || grade < 1 || grade > data.infos.Count)
        {
            return null;
        }
        return data.infos[(int)grade - 1];
    }
    //是否已是最高阶
    public static bool IsMaxGrade(uint hero, uint grade)
    {
        HeroTypeData data = GetData(hero);
        if (data == null)
        {
            return true;
        }
        // With three grades, grade 3 and above count as the top grade.
        return grade >= data.infos.Count;
    }
    //是否已到本阶等级上限
    public static bool IsMaxLevel(uint hero, uint grade, uint level)
    {
        HeroInfo info = GetHeroInfo(hero, grade);
        if (info == null)
        {
            return true;
        }
        // Reaching maxLevel counts as the limit, so with maxLevel 20 both 20 and 21 return true.
        return level >= info.maxLevel;
    }
}
