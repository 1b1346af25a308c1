/*
 * Loads the activity reward table once from a parsed XML node into a static dictionary keyed by ID
 * and looks rows up by it, giving null for an unknown ID. A null node returns without marking the
 * table loaded, so a later call can still load it.
 */
using System.Collections.Generic;

//活跃度奖励表：五颗星各自的奖励（数量文字和图标）
public class ActioneGetData
{
    private uint ID;                //星 1-5
    public string[] DropIDNum;      //奖励数量
    public string[] DropID;         //奖励图标
    public ActioneGetData()
    {
    }
    static Dictionary<uint, ActioneGetData> _datas = new Dictionary<uint, ActioneGetData>();

    public void InitData(XMLNode child)
    {
        ID = child.GetUintValue("@ID");
        // Each comma-separated entry becomes one element: "a,b" gives two. The two arrays are
        // split independently of each other.
        DropIDNum = child.GetValue("@DropIDNum").Split(',');
        DropID = child.GetValue("@DropID").Split(',');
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
        ActioneGetData data;
        XMLNodeList nodeList = node.GetNodeList("roots>0>child");
        foreach (XMLNode child in nodeList)
        {
            data = new ActioneGetData();
            data.InitData(child);
            // A repeated ID makes Add throw, which ends the load with the earlier rows kept and
            // bInited still false.
            _datas.Add(data.ID, data);
        }
        bInited = true;
    }
    public static ActioneGetData GetData(uint ID)
    {
        if (_datas.ContainsKey(ID))
        {
            return _datas[ID];
        }
        return null;
    }
}
