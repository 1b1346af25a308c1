/*
 * Reads task definitions (repeat limit, reward type and amount, label) once from XML into a static
 * table keyed by TaskItemID, and returns null for unknown IDs.
 */
using System.Collections.Generic;

public class TaskItemData
{
    public uint TaskItemID;         //ID
    public int TaskLimlt;           //可重复次数-1为无限重复
    public int TaskReawsType;       //完成任务后的奖励类型
    public int TaskReawsNum;        //任务后的奖励数
    public string TaskLabel;        //任务标签名
    public TaskItemData()
    {
    }
    static Dictionary<uint, TaskItemData> _datas = new Dictionary<uint, TaskItemData>();

    public void InitData(XMLNode child)
    {
        TaskItemID = child.GetUintValue("@TaskItemID");
        TaskLimlt = child.GetIntValue("@TaskLimlt");
        TaskReawsType = child.GetIntValue("@TaskReawsType");
        TaskReawsNum = child.GetIntValue("@TaskReawsNum");
        TaskLabel = child.GetValue("@TaskLabel");
    }
    private static bool bInited = false;
    public static void Init(XMLNode node)
    {
        // Load runs once; a null node returns before bInited is set, so a later call with a real
        // node still loads.
        if (bInited)
        {
            return;
        }
        if (node == null)
        {
            return;
        }
        TaskItemData data;
        XMLNodeList nodeList = node.GetNodeList("roots>0>child");
        foreach (XMLNode child in nodeList)
        {
            data = new TaskItemData();
            data.InitData(child);
            // Add throws ArgumentException if two entries share a TaskItemID.
            _datas.Add(data.TaskItemID, data);
        }
        bInited = true;
    }
    public static TaskItemData GetData(uint ID)
    {
        if (_datas.ContainsKey(ID))
        {
            return _datas[ID];
        }
        return null;
    }
}
