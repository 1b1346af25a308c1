using System.Collections.Generic;
public class PassSeactionDate
{
    public uint SeactionID;
    public string NumLabel;
    public string SeactionName;
    public string MapName;
    public string BossName;
    public string AtlasName;
    public float scaling;
    public PassSeactionDate()
    {
    }
    static Dictionary<uint, PassSeactionDate> _datas = new Dictionary<uint, PassSeactionDate>();

    public void InitData(XMLNode child)
    {
        SeactionID = child.GetUintValue("@SeactionID");

        NumLabel = child.GetValue("@NumLabel");
        SeactionName = child.GetValue("@SeactionName");
        MapName = child.GetValue("@MapName");
        BossName = child.GetValue("@BossName");
        AtlasName = child.GetValue("@AtlasName");
        string ss = child.GetValue("@scaling");
        scaling = float.Parse(ss, System.Globalization.CultureInfo.InvariantCulture);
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
        PassSeactionDate data;
        XMLNodeList nodeList = node.GetNodeList("roots>0>child");
        foreach (XMLNode child in nodeList)
        {
            data = new PassSeactionDate();  
            data.InitData(child);
            _datas.Add(data.SeactionID, data);
        }
        bInited = true;
    }
    public static PassSeactionDate GetData(uint ID)
    {
        if (_datas.ContainsKey(ID))
        {
            PassSeactionDate data = _datas[ID];
            return data;
        }
        return null;
    }
}
