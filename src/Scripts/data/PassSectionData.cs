/*
 * Holds per-section display data (labels, map, boss and atlas names, a scaling factor), read once
 * from XML into a static table keyed by SectionID; Init fills the table and GetData looks entries
 * up.
 */
using System.Collections.Generic;
public class PassSectionData
{
    public uint SectionID;
    public string NumLabel;
    public string SectionName;
    public string MapName;
    public string BossName;
    public string AtlasName;
    public float scaling;
    public PassSectionData()
    {
    }
    static Dictionary<uint, PassSectionData> _datas = new Dictionary<uint, PassSectionData>();

    public void InitData(XMLNode child)
    {
        SectionID = child.GetUintValue("@SeactionID");

        NumLabel = child.GetValue("@NumLabel");
        SectionName = child.GetValue("@SeactionName");
        MapName = child.GetValue("@MapName");
        BossName = child.GetValue("@BossName");
        AtlasName = child.GetValue("@AtlasName");
        // scaling is parsed with the invariant culture, so a decimal point reads the same on any
        // locale.
        scaling = float.Parse(child.GetValue("@scaling"), System.Globalization.CultureInfo.InvariantCulture);
    }
    private static bool bInited = false;
    public static void Init(XMLNode node)
    {
        // Loading is one-shot; a null node returns before bInited is set, so a later call can
        // still load.
        if (bInited)
        {
            return;
        }
        if (node == null)
        {
            return;
        }
        PassSectionData data;
        XMLNodeList nodeList = node.GetNodeList("roots>0>child");
        foreach (XMLNode child in nodeList)
        {
            data = new PassSectionData();  
            data.InitData(child);
            // A repeated SectionID makes Add throw ArgumentException.
            _datas.Add(data.SectionID, data);
        }
        bInited = true;
    }
    public static PassSectionData GetData(uint ID)
    {
        // Returns null for an unknown ID, so callers must check the result.
        if (_datas.ContainsKey(ID))
        {
            return _datas[ID];
        }
        return null;
    }
}
