/*
 * Reads the pass menu table: each child under "roots>0>child" becomes a PassMenuInfoData keyed by
 * PassNumber. Init loads only once, and only after it is given a non-null node; a null node leaves
 * it able to load later. GetData returns null for a pass number not in the table.
 */
using System.Collections.Generic;

//关卡菜单表：每一关的名字、类型和掉落
public class PassMenuInfoData
{
    public uint PassNumber;         //关卡编号 1-80
    public uint MapID;              //地图 0-5
    public string PassName;         //关卡名
    public string PassDatanum;      //关卡序号文字 如1-1
    public string Passintroduce;    //关卡介绍
    public int UseLive;             //消耗体力
    public int Comenum;             //剩余次数
    public int PassBtnType;         //按钮类型 1普通 2精英 3boss
    public int IsBossPass;          //是否boss关 1是 0否
    public int DropNum;             //掉落种类数
    public string[] DropID;         //掉落材料id 1000-1004
    public uint DropValue1;         //一星掉落数量
    public uint DropValue2;         //二星掉落数量
    public uint DropValue3;         //三星掉落数量
    public PassMenuInfoData()
    {
    }
    static Dictionary<uint, PassMenuInfoData> _datas = new Dictionary<uint, PassMenuInfoData>();

    public void InitData(XMLNode child)
    {
        PassNumber = child.GetUintValue("@Passnumbel");
        MapID = child.GetUintValue("@MapID");
        PassName = child.GetValue("@PassName");
        PassDatanum = child.GetValue("@PassDatanum");
        Passintroduce = child.GetValue("@Passintroduce");
        UseLive = child.GetIntValue("@UseLive");
        Comenum = child.GetIntValue("@Comenum");
        PassBtnType = child.GetIntValue("@PassBtnType");
        IsBossPass = child.GetIntValue("@IsBossPass");
        DropNum = child.GetIntValue("@DropNum");
        // Split on commas and kept as strings, so "1000,1001" gives two entries. The list length
        // is not checked against DropNum.
        DropID = child.GetValue("@DropID").Split(',');
        DropValue1 = child.GetUintValue("@DropValue1");
        DropValue2 = child.GetUintValue("@DropValue2");
        DropValue3 = child.GetUintValue("@DropValue3");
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
        PassMenuInfoData data;
        XMLNodeList nodeList = node.GetNodeList("roots>0>child");
        foreach (XMLNode child in nodeList)
        {
            data = new PassMenuInfoData();
            data.InitData(child);
            // A repeated pass number makes Dictionary.Add throw, leaving the flag unset with the
            // earlier entries kept.
            _datas.Add(data.PassNumber, data);
        }
        bInited = true;
    }
    public static PassMenuInfoData GetData(uint pass)
    {
        if (_datas.ContainsKey(pass))
        {
            return _datas[pass];
        }
        return null;
    }
}
