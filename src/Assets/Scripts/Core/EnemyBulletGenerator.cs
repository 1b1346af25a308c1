/*
 * Fires an enemy's bullets in bursts. Each physics step counts frames and spawns one bullet prefab
 * every bulletSpeed steps until bulletAmount shots have gone out. It then waits bulletInterval
 * seconds before the next burst. Firing needs the parent Enemy and MoveBase found in Start, and
 * MoveBase.CanBullet must be true. Firing pauses while the time scale is zero.
 */
using UnityEngine;

public class EnemyBulletGenerator : MonoBehaviour {

	public GameObject bullet;

    public int bulletSpeed = 4;

    public int bulletAmount = 5;

    public float bulletInterval = 5f;

    public int damage = 1;

    private int bulletFrameMark;
    /// <summary>
    /// Shots left in the current burst. It is refilled to bulletAmount when it reaches zero.
    /// </summary>
    private int canbulletAmount;

    /// <summary>
    /// Seconds of cooldown left before the next burst may begin.
    /// </summary>
    private float bulletEndTimeMark;
    private bool bulleting;

    private Enemy enemy;
    private MoveBase moveBase;

	// Use this for initialization
	void Start () {
        bulletFrameMark = 0;
        bulletEndTimeMark = 0;
        canbulletAmount = bulletAmount;
        bulleting = false;
        enemy = GetComponentInParent<Enemy>();
        moveBase = GetComponentInParent<MoveBase>();
	}

    void FixedUpdate()
    {
        UpdateBullet();
    }

    private bool CanBullet()
    {
        if (enemy == null)
            return false;

        if (bullet == null)
            return false;

        if (moveBase == null)
            return false;

        if (!moveBase.CanBullet())
            return false;

        return true;
    }

	void UpdateBullet () {
        if (Time.timeScale == 0f)
            return;

        if (!CanBullet())
            return;
        //开始发弹的时间
        if (!bulleting)
        {
            // Start leaves the cooldown at zero, so the first burst begins on the first step that
            // passes CanBullet.
            if (bulletEndTimeMark <= 0)
            {
                bulleting = true; 
            }
            else
            {
                bulletEndTimeMark -= Time.fixedDeltaTime;
            }
        }
        //每帧发射几个弹道
        if (bulleting && canbulletAmount > 0)
        {
            bulletFrameMark++;
            // With bulletSpeed 4 the counter reaches 4 on the fourth step, fires and resets,
            // giving one shot every four FixedUpdate steps. bulletSpeed must be positive, because
            // the modulo throws on zero.
            if (bulletFrameMark % bulletSpeed == 0)
            {
                Bulleting();
                bulletFrameMark = 0;
            }
        }
	}

    private void Bulleting()
    {
        if (!CanBullet())
            return;
        canbulletAmount--;
        //这一轮检查下一轮需求
        if (canbulletAmount <= 0)
        {
            canbulletAmount = bulletAmount;
            bulleting = false;
            bulletEndTimeMark = bulletInterval;
        }

        GameObject go = (GameObject)Object.Instantiate(bullet, this.gameObject.transform.position, default(Quaternion));
        // Every BulletBase under the spawned object receives this generator's damage, not just the
        // one on its root.
        BulletBase[] bs = go.GetComponentsInChildren<BulletBase>();
        foreach (var b in bs)
            b.damage = damage;
    }
}
