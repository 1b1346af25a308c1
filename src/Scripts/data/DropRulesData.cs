/*
 * Reads the drop table: each child row becomes a DropRule that holds its item elements as
 * DropItemData, stored under the row's id attribute. Init loads once into a static dictionary and
 * skips a null node without marking itself done. GetData gives the rule for a monster's drop id,
 * or null.
 */
using System.Collections.Generic;

//掉落的一种道具
public class DropItemData
{
    public int typeId;          //道具类型 1-3灵石(积分) 4火力 5超级火力 6加血 7护盾
    /// <summary>
    /// Example: 2500 means 2500 in 10000, a 25% chance.
    /// </summary>
    public int odds;            //掉落几率（万分之）
    public DropItemData()
    {
    }

    public void InitData(XMLNode child)
    {
        typeId = child.GetIntValue("@typeId");
        odds = child.GetIntValue("@odds");
    }
}

//一条掉落规则
public class DropRule
{
    public List<DropItemData> dropItems = new List<DropItemData>();
    public DropRule()
    {
    }

    public void InitData(XMLNode child)
    {
        XMLNodeList itemList = child.GetNodeList("item");
        // Items keep document order; a row with no item elements gives an empty list, not null.
        foreach (XMLNode item in itemList)
        {
            DropItemData data = new DropItemData();
            data.InitData(item);
            dropItems.Add(data);
        }
    }
}

//掉落表：怪物的dropid对应的掉落规则
public class DropRulesData
{
    static Dictionary<int, DropRule> _datas = new Dictionary<int, DropRule>();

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
        DropRule rule;
        XMLNodeList nodeList = node.GetNodeList("roots>0>child");
        foreach (XMLNode child in nodeList)
        {
            rule = new DropRule();
            rule.InitData(child);
            // The key comes from the row and is not kept on the rule; a repeated id makes Add
            // throw.
            _datas.Add(child.GetIntValue("@id"), rule);
        }
        bInited = true;
    }
    public static DropRule GetData(int id)
    {
        if (_datas.ContainsKey(id))
        {
            return _datas[id];
        }
        return null;
    }
}
