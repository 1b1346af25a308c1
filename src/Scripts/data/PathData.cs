/*
 * Parses movement paths from XML: each row gives an id, a speed, a loop flag and a list of points
 * at z 0, stored once in a static dictionary by id. GetData returns the stored row itself, or
 * null. MoveBase keeps that row's points list, so every mover on a path uses the same list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

//移动路径表：世界坐标的路径点和速度
public class PathData
{
    public uint PathID;                                 //路径id
    public float speed;                                 //速度（世界单位/秒）
    public bool loop;                                   //走完后回到第2个点循环（boss）
    /// <summary>
    /// Shared by reference with every MoveBase on this path, so changing it changes it for all of
    /// them.
    /// </summary>
    public List<Vector3> points = new List<Vector3>();  //路径点
    public PathData()
    {
    }
    static Dictionary<uint, PathData> _datas = new Dictionary<uint, PathData>();

    //pts 格式: "x,y;x,y;..."
    public void InitData(XMLNode child)
    {
        PathID = child.GetUintValue("@id");
        // The invariant culture keeps '.' as the decimal point on any system locale.
        speed = float.Parse(child.GetValue("@speed"), CultureInfo.InvariantCulture);
        // Only the value 1 turns looping on; 0, 2 or any other number leaves it off.
        loop = child.GetIntValue("@loop") == 1;
        // "0,5;1.5,-2" gives the points (0,5,0) and (1.5,-2,0); a trailing ';' leaves an empty
        // piece, and parsing it throws.
        string[] pts = child.GetValue("@pts").Split(';');
        foreach (string pt in pts)
        {
            string[] xy = pt.Split(',');
            float x = float.Parse(xy[0], CultureInfo.InvariantCulture);
            float y = float.Parse(xy[1], CultureInfo.InvariantCulture);
            points.Add(new Vector3(x, y, 0));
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
        PathData data;
        XMLNodeList nodeList = node.GetNodeList("roots>0>child");
        foreach (XMLNode child in nodeList)
        {
            data = new PathData();
            data.InitData(child);
            _datas.Add(data.PathID, data);
        }
        bInited = true;
    }
    public static PathData GetData(uint id)
    {
        if (_datas.ContainsKey(id))
        {
            return _datas[id];
        }
        return null;
    }
}
