/*
 * Reads the monster table: each child under "roots>0>child" becomes a MosterinfoData keyed by its
 * private MonsterID. Init loads only once, and only after it is given a non-null node. GetTypeData
 * returns null for an id not in the table, which lets a caller probe a range of ids.
 */
using System.Collections.Generic;

//怪物表
public class MosterinfoData
{
    private uint MonsterID;         //怪物id
    public string Monsterprefab;    //预制物 Monsters/Monster{id}
    public int BaseLife;            //基础生命
    public int BaseScore;           //击杀积分
    public int MonsterType;         //类型 1小 2中 3大 4boss
    public string BossName;         //boss名字
    public MosterinfoData()
    {
    }
    static Dictionary<uint, MosterinfoData> _datas = new Dictionary<uint, MosterinfoData>();

    public void InitData(XMLNode child)
    {
        MonsterID = child.GetUintValue("@MonsterID");
        Monsterprefab = child.GetValue("@Monsterprefab");
        BaseLife = child.GetIntValue("@BaseLife");
        BaseScore = child.GetIntValue("@BaseScore");
        MonsterType = child.GetIntValue("@MonsterType");
        BossName = child.GetValue("@BossMame");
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
        MosterinfoData data;
        XMLNodeList nodeList = node.GetNodeList("roots>0>child");
        foreach (XMLNode child in nodeList)
        {
            data = new MosterinfoData();
            data.InitData(child);
            // A repeated MonsterID makes Dictionary.Add throw before the flag is set.
            _datas.Add(data.MonsterID, data);
        }
        bInited = true;
    }
    public static MosterinfoData GetTypeData(uint id)
    {
        if (_datas.ContainsKey(id))
        {
            return _datas[id];
        }
        return null;
    }
}
