/*
 * Loads monster spawn tables from parsed XML into static lists shared by the whole game.
 * InitEnemys builds a list of waves for each child entry, each wave a list of spawn entries, and
 * keys it by that entry's bossid. getWaveCount and getEnemyGenerators read that table, so
 * InitEnemys must have run first. InitBoss fills a separate flat list of boss spawn entries, and
 * each spawn entry is a PassmonstermoveData read from one XML node's attributes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class PassmonstermoveData
{
    public uint Monstertype;  //怪物类型
    public uint movePathId;   //路径
    public float genposX;     //x生成点
    public float genposY;     //y生成点
    public uint dropId;      //掉落物品
    public float gentime;
    public PassmonstermoveData()
    {
    }

    public void Init(XMLNode child)
    {
        // Floats are parsed with the invariant culture so a value such as 1.5 reads the same on
        // any device locale; a malformed attribute makes Parse throw.
        genposX = float.Parse(child.GetValue("@genposx"), System.Globalization.CultureInfo.InvariantCulture);

        genposY = float.Parse(child.GetValue("@genposy"), System.Globalization.CultureInfo.InvariantCulture);

        movePathId = Convert.ToUInt32(child.GetValue("@movepathid"));

        Monstertype = Convert.ToUInt32(child.GetValue("@enemyid"));

        dropId = Convert.ToUInt32(child.GetValue("@dropid"));

        gentime = float.Parse(child.GetValue("@gentime"), System.Globalization.CultureInfo.InvariantCulture);
    }
    public Vector3 GetGenPos()
    {
        // The spawn point always uses a fixed z of -5 rather than any value from the XML.
        return new Vector3(genposX, genposY, -5);
    }
}
public class WaveData
{
    public List<PassmonstermoveData> eGenerators = new List<PassmonstermoveData>();///每一波该刷的怪
    public WaveData()
    {
    }
    public void AddGenerator(PassmonstermoveData info)
    {
        eGenerators.Add(info);
    }
}

public class GeneratorsData
{
    public GeneratorsData()
    {
    }
    public static List<PassmonstermoveData> BossGeneratorsList = new List<PassmonstermoveData>();
    static Dictionary<int, List<WaveData>> _generators = new Dictionary<int, List<WaveData>>();//<每个关卡的类型，及每关的波数>
    private static bool bEnemyInited = false;
    private static bool bBossInited = false;
    private static bool bSametype = false;
    public static void InitEnemys(XMLNode node)
    {
        // The table is rebuilt whenever Global.IsEndless differs from the mode it was last loaded
        // for, so switching between endless and normal play reloads it from the node passed in.
        if ((Global.IsEndless != bSametype))
        {
            _generators.Clear();
            bEnemyInited = false;
        }
        if (bEnemyInited)
        {
            return;
        }
        if (node == null)
        {
            return;
        }
        PassmonstermoveData data;
        XMLNodeList nodeList = node.GetNodeList("roots>0>child");//每个关卡有几波怪
        foreach (XMLNode child in nodeList)
        {
            List<WaveData> Wavelist = new List<WaveData>();
            int bossId = Convert.ToInt32(child.GetValue("@bossid"));
            XMLNodeList childNodeList = child.GetNodeList("wave");
            foreach (XMLNode childs in childNodeList)
            {   //每关几波怪
                WaveData TemporarywaveData = new WaveData();
                XMLNodeList childNodeLists = childs.GetNodeList("enemy");
                foreach (XMLNode childss in childNodeLists)
                {
                    data = new PassmonstermoveData();
                    data.Init(childss);
                    TemporarywaveData.AddGenerator(data);
                }
                Wavelist.Add(TemporarywaveData);
            }
            // Add throws ArgumentException on a repeated bossid, leaving the load unfinished.
            _generators.Add(bossId, Wavelist);
        }
        bEnemyInited = true;
        bSametype = Global.IsEndless;
    }
    public static int getWaveCount(int bossId)
    {
        // Ids wrap onto the loaded keys: with 3 entries, bossId 5 maps to (5 - 1) % 3 + 1 = 2. The
        // mapped key must exist, so keys are expected to run from 1 to Count, or the indexer
        // throws KeyNotFoundException; bossId 0 maps to key 0.
        return _generators[(bossId - 1) % _generators.Count + 1].Count;
    }
    public static List<PassmonstermoveData> getEnemyGenerators(uint bossId, uint waveindex)
    {
        List<WaveData> UseWave = _generators[((int)bossId - 1) % _generators.Count + 1];
        // waveindex is zero-based and must be below getWaveCount for the same bossId.
        return UseWave[(int)waveindex].eGenerators;
    }
    public static void InitBoss(XMLNode node)
    {
        // Unlike InitEnemys, the boss list is loaded only once and is never cleared on a mode
        // change.
        if (bBossInited)
        {
            return;
        }
        if (node == null)
        {
            return;
        }

        PassmonstermoveData data;
        XMLNodeList nodeList = node.GetNodeList("roots>0>child");
        foreach (XMLNode child in nodeList)
        {
            data = new PassmonstermoveData();
            data.Init(child);
            BossGeneratorsList.Add(data);
        }
        bBossInited = true;
    }
}
