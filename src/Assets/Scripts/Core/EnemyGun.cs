/*
 * Drives one enemy gun muzzle on a timeline. After a startTime warm-up, it fires one bullet each
 * time the shot timer reaches the next entry of bulletTimes. After the last entry it either
 * repeats the sequence after loopInterval seconds or switches itself off. A positive loop sets how
 * many passes run, and zero or less repeats forever. Each spawned bullet gets this gun's damage
 * and is handed to the parent Enemy through AddBullet.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyGun : MonoBehaviour
{
  

    public float startTime;             //开始前冷却时间
    /// <summary>
    /// Each entry is the delay in seconds before that shot, measured from the previous shot or from
    /// the start of the pass.
    /// </summary>
    public List<float> bulletTimes = new List<float>();     //发弹间隔时间
    public float loopInterval;          //循环间隔
    private float bulletTimeMark;

    public GameObject bullet;           //弹头Gameobject
    public int damage = 1;              //弹药伤害
    public int minlevel = 1;            //怪物最低等级
    public int maxlevel = 100;          //怪物最高等级
    public int loop = 1;                //枪口循环次数

    private Enemy enemy;                //怪物类
    private MoveBase moveBase;          //怪物移动类

    private float startTimeMark;        //开始前冷却时间
    private int bulletIndex;            //发送了第几发子弹

    private int loopIndex;              //枪口循环次数计数
    private float loopTimeMark;         //循环封锁时间计数
    private int state;                  //0关闭1开启

    // Use this for initialization
    void Start()
    {
        enemy = GetComponentInParent<Enemy>();
        if (enemy)
        {
            // Destroy takes effect after the current frame, so the rest of Start still runs for a
            // gun outside the level range.
            if (enemy.EnemyLeve < minlevel || enemy.EnemyLeve > maxlevel)
                Destroy(gameObject);
        }
        startTimeMark = 0;
        bulletIndex = 0;
        bulletTimeMark = 0;
        loopTimeMark = 0;
        state = 1;
        moveBase = GetComponentInParent<MoveBase>();
        // loopIndex stays 0 when loop is zero or less, and the endless branch below never reads
        // it.
        if (loop > 0)
            loopIndex = loop;
    }

    void FixedUpdate()
    {
        if (!CanBullet())
            return;
        // The shot timer keeps running during the loop pause below. Time spent paused therefore
        // counts toward the first entry of the next pass.
        bulletTimeMark += Time.fixedDeltaTime;
        if (loopTimeMark > 0) //如果在锁定状态返回
        {
            loopTimeMark -= Time.fixedDeltaTime;
            return;
        }

        // At most one shot fires per physics step, even if the timer has passed several entries.
        if (bulletIndex < bulletTimes.Count && bulletTimeMark >= bulletTimes[bulletIndex])
        {
            Bulleting();
            bulletTimeMark = 0;
            bulletIndex++;
        }

        if (bulletIndex >= bulletTimes.Count) //发射完一轮子弹
        {
            if (loop > 0) //有限次循环
            {
                // With loop 3, loopIndex goes 3 to 2 to 1 over two repeats, giving three passes
                // before state drops to 0.
                if (loopIndex > 1)
                {
                    loopIndex--;
                    bulletIndex = 0;
                    loopTimeMark = loopInterval;
                }
                else
                    state = 0; //关闭当前对象枪口
            }
            else //重置锁定时间继续循环
            {
                bulletIndex = 0;
                loopTimeMark = loopInterval;
            }
        }
    }

    /// <summary>
    /// 检查是否能发射子弹
    /// </summary>
    private bool CanBullet()
    {
        if (enemy == null || enemy.IsDead())
        {
            return false;
        }

        if (!GameDataManager.gameInfo.isEnemyCanBullet)
            return false;

        if (state == 0)
            return false;

        if (enemy == null)
            return false;

        if (bullet == null)
            return false;

        if (moveBase == null)
            return false;

        if (!moveBase.CanBullet())
            return false;

        if (Time.timeScale == 0f)
            return false;

        // The warm-up only advances on steps where every earlier check passed. Time spent paused,
        // with firing disabled or blocked by MoveBase does not count toward startTime.
        if (startTimeMark < startTime)
        {
            startTimeMark += Time.fixedDeltaTime;
            return false;
        }

        return true;
    }

    /// <summary>
    /// 发射子弹
    /// </summary>
    public void Bulleting()
    {
        GameObject go = (GameObject)Object.Instantiate(bullet, this.gameObject.transform.position, default(Quaternion));
        BulletBase[] bs = go.GetComponentsInChildren<BulletBase>();
        foreach (var b in bs)
            b.damage = damage;

        enemy.AddBullet(go);
    }
}
