/*
 * Holds material rows (id, icon, name) loaded once from XML into a static dictionary; GetItem
 * returns the row for an id, or null if none was loaded. Nothing here checks the range of the ids.
 */
using System.Collections.Generic;

//材料表：五种进阶材料 id 1000-1004（存档下标 = id-1000）
public class ItemTypeData
{
    private uint id;            //材料id
    public string icon;         //图标
    public string name;         //名字
    public ItemTypeData()
    {
    }
    static Dictionary<uint, ItemTypeData> _datas = new Dictionary<uint, ItemTypeData>();

    public void InitData(XMLNode child)
    {
        id = child.GetUintValue("@id");
        icon = child.GetValue("@icon");
        name = child.GetValue("@name");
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
        ItemTypeData data;
        XMLNodeList nodeList = node.GetNodeList("roots>0>child");
        foreach (XMLNode child in nodeList)
        {
            data = new ItemTypeData();
            data.InitData(child);
            // A repeated id makes Add throw, leaving bInited false with the earlier rows kept.
            _datas.Add(data.id, data);
        }
        bInited = true;
    }
    public static ItemTypeData GetItem(uint id)
    {
        if (_datas.ContainsKey(id))
        {
            return _datas[id];
        }
        return null;
    }
}
