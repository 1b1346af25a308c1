/*
 * Reads the pass dialogue table: each child under "roots>0>child" becomes a PassInfo keyed by
 * PassID. Its "line" nodes become PassPlayData entries in document order, so line numbers start at
 * 0. SpeakNum is read from its own attribute and is not checked against the number of lines. Init
 * loads only once, and only after it is given a non-null node. Lookups return null for an unknown
 * pass.
 */
using System.Collections.Generic;

//关卡对话的一句话
public class PassPlayData
{
    public int SpeakManType;       //说话的人 1英雄 其他为怪物
    public int IsEnd;               //1：同一个人继续说下一句
    public string SpeakPlay;        //说的话
    public string SpeakName;        //怪物名字
    public string BossAtlas;        //怪物图集
    public string MonsterShowName;  //怪物图片名
    public PassPlayData()
    {
    }

    public void InitData(XMLNode child)
    {
        SpeakManType = child.GetIntValue("@SpreakManType");
        IsEnd = child.GetIntValue("@IsEnd");
        SpeakPlay = child.GetValue("@SpeakPlay");
        SpeakName = child.GetValue("@SpeakName");
        BossAtlas = child.GetValue("@BossAtlas");
        MonsterShowName = child.GetValue("@MonsterShowName");
    }
}

//关卡剧情表：每关对话的句数和内容
public class PassInfo
{
    private uint PassID;            //关卡编号
    public uint SpeakNum;           //对话句数，0为没有对话
    private List<PassPlayData> plays = new List<PassPlayData>();  //对话，下标从0开始
    public PassInfo()
    {
    }
    static Dictionary<uint, PassInfo> _datas = new Dictionary<uint, PassInfo>();

    public void InitData(XMLNode child)
    {
        PassID = child.GetUintValue("@PassID");
        SpeakNum = child.GetUintValue("@SpeakNum");
        XMLNodeList lineList = child.GetNodeList("line");
        foreach (XMLNode line in lineList)
        {
            PassPlayData play = new PassPlayData();
            play.InitData(line);
            plays.Add(play);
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
            return;
        }
        PassInfo data;
        XMLNodeList nodeList = node.GetNodeList("roots>0>child");
        foreach (XMLNode child in nodeList)
        {
            data = new PassInfo();
            data.InitData(child);
            // A repeated PassID makes Dictionary.Add throw before the flag is set.
            _datas.Add(data.PassID, data);
        }
        bInited = true;
    }
    public static PassInfo GetData(uint pass)
    {
        if (_datas.ContainsKey(pass))
        {
            return _datas[pass];
        }
        return null;
    }
    //第line句对话（从0开始）
    public static PassPlayData GetPassPlayData(uint pass, uint line)
    {
        PassInfo data = GetData(pass);
        if (data == null || line >= data.plays.Count)
        {
            return null;
        }
        return data.plays[(int)line];
    }
}
