using UnityEngine;
using System.Collections.Generic;

//Monster move along a path (PathData)
public class MoveBase : MonoBehaviour
{
    private List<Vector3> points = new List<Vector3>();   //path points, world
    private float speed = 1.0f;     //units per second, scaled time
    private bool loop = false;      //boss: after the last point go back to point 1
    private int pathIndex = 0;      //the point it heads for
    private bool moving = false;
    private bool bStop = false;     //stopped (dead)

    //init path on generate
    public void InitMovePathById(int id)
    {
        PathData data = PathData.GetData((uint)id);
        if (data == null)
        {
            moving = false;
            return;
        }
        points = data.points;
        speed = data.speed;
        loop = data.loop;
        pathIndex = 0;
        moving = points.Count > 0;
    }

    //the point it heads for; above 0 the monster has arrived on screen
    public int PathIndex
    {
        get { return pathIndex; }
    }

    public bool Stop
    {
        get { return bStop; }
        set { bStop = value; }
    }

    //its guns may fire
    public bool CanBullet()
    {
        return !bStop && pathIndex > 0;
    }

    void FixedUpdate()
    {
        if (bStop || !moving)
        {
            return;
        }
        Vector3 pos = transform.position;
        Vector3 target = points[pathIndex];
        float dx = target.x - pos.x;
        float dy = target.y - pos.y;
        float dist = (float)System.Math.Sqrt(dx * dx + dy * dy);
        float step = speed * Time.fixedDeltaTime;
        if (dist <= step)
        {
            pos.x = target.x;
            pos.y = target.y;
            NextPoint();
        }
        else
        {
            pos.x += dx / dist * step;
            pos.y += dy / dist * step;
        }
        transform.position = pos;
    }

    private void NextPoint()
    {
        pathIndex++;
        if (pathIndex < points.Count)
        {
            return;
        }
        if (loop && points.Count > 2)
        {
            pathIndex = 1;
        }
        else
        {
            moving = false;     //end of path (outside the screen)
        }
    }
}
