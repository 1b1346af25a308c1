/*
 * Drives one enemy: its stats, on-screen state, facing animation, taking hits and dying. A spawner
 * is expected to call InitAttrib before Start so that Init records the computed life as maxlife.
 * FixedUpdate marks the enemy as in scene once it enters the view, and only then can hero bullets
 * hit it through HitByHeroBullet, which calls MonsterDead when life reaches 0. The live enemy
 * count in Monstergenerate goes up in Init and down on death or when the enemy leaves the screen.
 */
using UnityEngine;
using System.Collections.Generic;

//Monster base
public class Enemy : ElementBase
{
    public int level = 5;
    public int EnemyLeve;

    private int life = 10;          //life
    private int score = 100;        //score enemy can reward 
    private int enemyType;          //enemy type, 1 small, 2 midle, 3 large
    private Object deadFx;          //die fx
    private Object bossDeadFx;      //boss die fx
    private int triggerDamage;      //Hit by enemy damage
    private bool bInScene = false;  //is already in scene
    private int maxlife;            //maxlive compute result

    private int dropId = 1;         //object id
    private float lifeTimeMark = 0;
    private float hitTimeMark = 0.2f;

    tk2dSprite _sprite;
    tk2dSpriteAnimator _animator;
    string idleClipName;
    private float lastX;
    private int moveState;
    private Vector3 _scale;
    private Vector3 _flipScale;

    private Transform ChaneEffect;
    private Transform BossDead;

    private bool isBossDead = false;

    private MoveBase moveBase;            //MoveBase
    private GameObject EnemyLifeBar;       //Bar
    private GameObject BarBg;
    private List<Object> bullets = new List<Object>();

    // Use this for initialization
    protected override void Init()
    {
        Monstergenerate.UpdateEnemyCount(1);
        // maxlife takes whatever life holds now; if InitAttrib has not run yet it is the default
        // 10, and the life-bar fractions are computed against it.
        maxlife = life;
        lifeTimeMark = 0;
        lastX = gameObject.transform.position.x;
        bInScene = false;
        moveState = 0;
        _sprite = gameObject.GetComponent<tk2dSprite>();
        _scale = _sprite.scale;
        _flipScale = _scale;
        // The mirrored scale lets the one "R" clip serve both directions of movement.
        _flipScale.x *= -1.0f;
        _animator = gameObject.GetComponent<tk2dSpriteAnimator>();
        idleClipName = _animator.DefaultClip.name;
        moveBase = gameObject.GetComponent<MoveBase>();
    }

    private void UpdateAnimation()
    {
        int originalState = moveState;
        float curX = gameObject.transform.position.x;

        if (lastX > curX)
        {
            moveState = 1;
        }
        else if (lastX < curX)
        {
            moveState = -1;
        }
        else
        {
            moveState = 0;
        }

        // The clip is switched only when the direction changes, so it is not restarted every
        // physics step.
        if (moveState != originalState)
        {
            switch (moveState)
            {
                case 0:
                default:
                    _sprite.scale = _scale;
                    _animator.Play(idleClipName);
                    break;
                case -1:
                    _sprite.scale = _scale;
                    _animator.Play(idleClipName + "R");
                    break;
                case 1:
                    _sprite.scale = _flipScale;
                    _animator.Play(idleClipName + "R");
                    break;

            }
        }

        lastX = curX;
    }


    //init data on generate
    public static int EnemyDamage = 0;
    public void InitAttrib(int tlife, int tscore, int tenemytype, int tdropid)
    {
        if (Global.IsEndless == false)
        {
            EnemyLeve = (1 + (int)Global.ModeIndex);
            // Normal-mode example with ModeIndex 0 (EnemyLeve 1), type 1 and curWaveCount 0: life
            // = (int)(1.5 * (0 + 9 + 1.5) * 1) = 15, and adding (int)(15 * 0.1) = 1 gives 16.
            life = (int)(1.5f * (Mathf.Pow(Global.ModeIndex, 1.8f) + 9 + EnemyLeve * 1.5f) * Mathf.Pow(tenemytype, 3.2f));
            life += (int)(life * (GameDataManager.gameInfo.curWaveCount + 1) * 0.1f);
           
            // Same example with SelectPass 1: (5 + 10 + 1) * 2 * 1.5 = 48, and the 1% wave bonus
            // gives (int)48.48 = 48.
            EnemyDamage = (int)((5 * Mathf.Pow(Global.SelectPass,0.88f) + 10 + EnemyLeve ) * (1 + tenemytype) * 1.5f);
            EnemyDamage = (int)(EnemyDamage + EnemyDamage * (GameDataManager.gameInfo.curWaveCount + 1) * 0.01f);
        }
        else
        {
            // Endless example with ModeIndex 0, wave 0, type 1: EnemyLeve (int)1.5 = 1,
            // EnemyDamage (10 + 12 + 1) * 1 + 50 = 73, life (int)((1 + 1 + 1) * 3.2 + 80) = 89.
            EnemyLeve = (int)(1.5 + Global.ModeIndex + (GameDataManager.gameInfo.curWaveCount) * tenemytype * 0.1f);
            EnemyDamage = ((10) * (GameDataManager.gameInfo.curWaveCount + 1) + 12 + EnemyLeve) * (tenemytype) + 50;
            life = (int)((GameDataManager.gameInfo.curWaveCount + 1 + Mathf.Pow(GameDataManager.gameInfo.curWaveCount + 1, 1.5f) + Mathf.Pow(EnemyLeve, 1.5f)) * Mathf.Pow(3.2f, tenemytype) + 80);
        }
        score = tscore;
        enemyType = tenemytype;
        dropId = tdropid;
        float maxLife = GameDataManager.gameInfo.maxlife;
        // Contact damage is a fraction of the hero's max life chosen by type; a type outside 1 to
        // 4 leaves triggerDamage at 0.
        switch (enemyType)
        {
            case 1:
                triggerDamage = (int)(maxLife * Global.s_triggerDamage);
                break;
            case 2:
                triggerDamage = (int)(maxLife * Global.m_triggerDamage);
                break;
            case 3:
                triggerDamage = (int)(maxLife * Global.l_triggerDamage);
                break;
            case 4:
                triggerDamage = (int)(maxLife * Global.boss_triggerDamage);
                break;
        }

        //get life bar
        if (tenemytype != 4)
        {
            // Non-boss prefabs must have a child named Bar holding BarBg, or this lookup throws
            // NullReferenceException; the background stays hidden until the first hit.
            EnemyLifeBar = gameObject.transform.FindChild("Bar").gameObject;
            BarBg = EnemyLifeBar.transform.FindChild("BarBg").gameObject;
            BarBg.SetActive(false);
        }
    }

    public void MonsterDead()
    {
        life = 0;
        // Bullets registered with AddBullet are removed while gameInfo.crazyTime is positive.
        if (GameDataManager.gameInfo.crazyTime > 0)
        {
            DestroyAllBullets();
        }
        if (moveBase != null)
        {
            moveBase.Stop = true;
        }
        //caculate score
        GameDataManager.gameInfo.score += (score + (score * GameDataManager.gameInfo.curWaveCount) / 10);

        if (!isBoss())
        {
            ChaneEffect = Resources.Load<Transform>("Effects/xiaoguaisiwan");
            PoolManager.Pools["Hero"].Spawn(ChaneEffect,this.gameObject.transform.position, Quaternion.identity);
            SoundsManager.Instance.PlaySound(Global.MonsterDeadSound);
        }
        else
        {
            GameDataManager.gameInfo.BossDeadNum++;
            BossDead = Resources.Load<Transform>("Effects/BOSSsiwan");
            DestroyAllBullets();
            GameDataManager.gameInfo.isEnemyCanBullet = false;
            isBossDead = true;
            SoundsManager.Instance.StopFightMusic();
            SoundsManager.Instance.PlaySound(Global.BossDead);
            iTween.ShakePosition(gameObject, iTween.Hash("x",0.3f, "time",2.0f));

            // A boss kill grants action item 4 plus 5 ActionNum and PromActionNum only while the
            // item count is below its Global.ActionItemNum limit; the save happens either way.
            if (GameDataManager.getSaveData().GetActionItems(4) < Global.ActionItemNum[4])
            {
                GameDataManager.getSaveData().SetActionItems(4, 1);
                GameDataManager.getSaveData().ActionNum += 5;
                GameDataManager.getSaveData().PromActionNum += 5;
            }
            GameDataManager.SaveData();
        }
        Monstergenerate.UpdateEnemyCount(-1);
        if (isBoss())
        {
            // The boss stays shaking for 2.5 seconds before it drops its item, hides the boss UI
            // and is destroyed; isBossDead keeps FixedUpdate idle during that wait.
            StartCoroutine(GeneralUtil.DelayToInvokeDo(() =>
                {
                    DropItemManager.Instance.DropItem(dropId, transform.position);
                    Monstergenerate.Instance.BossLife.SetActive(false);
                    Monstergenerate.Instance.BossName.SetActive(false);
                    GameDataManager.gameInfo.isBossstate = false;
                    if (Global.IsEndless == false)
                    {
                        Monstergenerate.Instance.Invoke("HeroSuccess", 2);
                    }
                    else
                    {
                        Global.bossisdead = true;
                    }
                    SoundsManager.Instance.PlayFightMusic();
                    PoolManager.Pools["Hero"].Spawn(BossDead, this.gameObject.transform.position, Quaternion.identity);
                    Destroy(gameObject);
                }, 2.5f));
        }
        else
        {
            DropItemManager.Instance.DropItem(dropId, transform.position);
            Destroy(gameObject);
        }
    }

    //hit enemy
    public bool HitByHeroBullet(int damage)
    {
        // Returns false when the hit is not taken, either before the enemy has entered the screen
        // or after it is dead, so callers can tell.
        if (!bInScene)
        {
            return false;
        }
        if (life <= 0)
        {
            return false;
        }
        life -= damage;
        if (isBoss())
        {
            GameDataManager.gameInfo.isBossstate = true;
            // Boss health is published as life / maxlife in gameInfo.bosslife instead of on a bar
            // on the enemy; overkill gives a value below 0.
            GameDataManager.gameInfo.bosslife = (float)life / (float)maxlife;
        }
        else
        {
            EnemyLifeBar.GetComponent<tk2dUIProgressBar>().Value = (float)life / (float)maxlife;
            BarBg.SetActive(true);
        }
        // Each hit restarts the 0.2 s blink, which FixedUpdate stops when hitTimeMark runs out.
        hitTimeMark = 0.2f;
        StartWudiColor();
        if (life <= 0)
        {
            MonsterDead();
        }
        return true;
    }

    public bool isBoss()
    {
        return enemyType == 4 ? true : false;
    }

    //can this enemy hit by bullet
    public bool CanHit()
    {
        if (!bInScene)
        {
            return false;
        }
        if (life <= 0)
        {
            return false;
        }
        return true;
    }

    void FixedUpdate()
    {
        if (isBossDead)
        {
            return;
        }
        UpdateAnimation();
        if (hitTimeMark > 0)
        {
            hitTimeMark -= Time.fixedDeltaTime;
            if (hitTimeMark <= 0)
            {
                hitTimeMark = 0;
                StopWudiColor();
            }
        }
        if (bInScene && life > 0)
        {
            // During the hero's rush every in-scene enemy dies at once, except a boss whose
            // MoveBase path index is still 0.
            if (Hero.Instance.IsRush)
            {
                if (isBoss())
                {
                    if (moveBase.PathIndex > 0)
                    {
                        MonsterDead();
                    }
                }
                else
                {
                    MonsterDead();
                }
                return;
            }
            else if (!VisibleUtil.IsInScreen(gameObject.transform.position, new Vector2(-2, -2)))
            {
                Destroy(gameObject);
                Monstergenerate.UpdateEnemyCount(-1);
                // bInScene is cleared so this branch and its count decrement do not repeat in
                // another physics step before the deferred Destroy takes effect.
                bInScene = false;
            }
        }
        else
        {
            // Until the enemy is inside the view it cannot be hit and the off-screen removal is
            // skipped, so spawning outside the screen is allowed.
            if (VisibleUtil.IsInScreen(gameObject.transform.position, new Vector2(0.1f, 0.1f)))
            {
                bInScene = true;
            }
        }
        lifeTimeMark += Time.fixedDeltaTime;
    }

    public bool IsDead()
    {
        return life <= 0 ? true : false;
    }

    //enemy hit hero
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other)
        {
            if (other.gameObject.tag.Equals("Hero"))
            {
                // Contact damage is dealt only while the enemy is alive and not during the hero's
                // isBoomWudi state.
                if (life > 0 && !GameDataManager.gameInfo.isBoomWudi)
                {
                    Hero.Instance.HitByEnemyBullet(triggerDamage);
                }
            }
           
        }
    }
    private void DestroyAllBullets()
    {
        foreach (Object b in bullets)
        {
            // The Unity object check skips bullets already destroyed elsewhere.
            if (b)
            {
                Destroy(b);
            }
        }
        bullets.Clear();
    }
    public void AddBullet(Object bullet)
    {
        bullets.Add(bullet);
    }
}
