/*
 * Moves a bullet each frame and works out the damage it deals. Start computes realDamage once from
 * bulletOwner, so the owner must be set right after the bullet is created, before its first frame.
 * Update either flies straight along moveDir or, for homing bullets, steers toward a target: enemy
 * bullets aim at the hero once, and hero bullets lock onto the nearest enemy above them. Bullets
 * with LineButtle 0 are destroyed once they leave the screen.
 */
using UnityEngine;

public class BulletBase : MonoBehaviour
{
    public int damage = 1;                  //bullet Base Damage
    public GameObject hitFx;                //fire Fx
    public float moveSpeed = 0.4f;          //bullet speed
    public Vector3 moveDir = new Vector3(1, 0, 0);    //bullet move dir
    public int moveType = 0;                //bullet move type, 0 line, 1 find target
    public int LineButtle = 0;              // 0 fence   1 LaserEffect

    private int _realDamage = 1;
    private int _bulletOwner = 0;           // 0 Enemy, 1 Hero Left, 2 Hero Right, 3 Hero Centre
    private GameObject hitTarget;
    private bool initTargetPosition = false;
    void Start()
    {
        InitDamage();
    }
    private void InitDamage()
    {
        // In the hero UI the game-info values are not read, and realDamage keeps its initial value
        // of 1.
        if (Global.IsHeroinUI)
        {
            return;
        }
        // Owner damage is an integer division by the damage field: nDamageAdjust 50 with damage 2
        // gives 25, and damage 0 would throw DivideByZeroException. An owner outside 0 to 3 keeps
        // the value 1.
        switch (_bulletOwner)
        {
            case 0:
                _realDamage = Enemy.EnemyDamage;
                break;
            case 1:
                _realDamage = GameDataManager.gameInfo.nFzdamageAdjust / damage;
                break;
            case 2:
                _realDamage = GameDataManager.gameInfo.nLjdamageAdjust / damage;
                break;
            case 3:
                _realDamage = GameDataManager.gameInfo.nDamageAdjust / damage;
                break;

        }
        if (_bulletOwner != 0)
        {
            if (GameDataManager.gameInfo.bPowerUp)
            {
                // Hero bullets gain a fifth under power-up, in integer math: 25 becomes 25 + 5 =
                // 30, while 4 stays 4.
                _realDamage = _realDamage+_realDamage/5;
            }
        }
    }
    public int bulletOwner
    {
        get
        {
            return _bulletOwner;
        }
        set
        {
            _bulletOwner = value;
        }
    }
    //over go out screen,destory bullet
    void Update()
    {
        switch (moveType)
        {
            case 0: //line move
                UpdateLineMove();
                break;
            case 1: //find target move
                UpdateFindTarget();
                break;
            default:
                break;
        }
       

        if (!VisibleUtil.IsInScreen(gameObject.transform.position,new Vector2(-1.0f,-0.2f))&&LineButtle==0)
        {
            Destroy(gameObject);
        }
    }
    private void UpdateLineMove()
    {
        if (moveSpeed > 0)
        {
            // With Global.gameFrameRate 60 and a 1/60 s frame, the bullet moves exactly moveSpeed
            // along moveDir, so speed does not depend on the actual frame rate.
            gameObject.transform.Translate(moveDir * moveSpeed * Time.deltaTime * Global.gameFrameRate);
        }
    }
    private void UpdateFindTarget()
    {
        if (_bulletOwner == 0)//enemy bullet target hero
        {
            FindHeroPosition();
        }
        else //our bullet target enemy
        {
            LockEnemyTarget();
        }
    }
    private void LockEnemyTarget()
    {
        FindEnemyTarget();
        // Steering happens only within 2.4 units of the target; otherwise the bullet keeps flying
        // along its current heading.
        if (hitTarget != null && VisibleUtil.getDistance2D(hitTarget.transform.position, gameObject.transform.position) < 2.4f)
        {
            float targetAngle = VisibleUtil.getLookAngle(gameObject.transform.position, hitTarget.transform.position);
            if (gameObject.transform.localEulerAngles.z != targetAngle)//not equal
            {
                float addAngle = (targetAngle - gameObject.transform.localEulerAngles.z) * 0.1f;
                float rotate = addAngle + gameObject.transform.localEulerAngles.z;
                if (targetAngle < 0)
                {
                    rotate = Mathf.Min(targetAngle, rotate);
                }
                else
                {
                    rotate = Mathf.Max(targetAngle, rotate);
                }
                // The z rotation is set straight to the look angle, and the Translate below works
                // in local space, so moving along down heads toward the target.
                gameObject.transform.localEulerAngles = new Vector3(0, 0, targetAngle);
            }
            gameObject.transform.Translate(Vector3.down * moveSpeed * Time.deltaTime * Global.gameFrameRate);
        }
        else
        {
            gameObject.transform.Translate(Vector3.down * moveSpeed * Time.deltaTime * Global.gameFrameRate);
        }
    }
    private void FindHeroPosition()
    {
        // initTargetPosition limits the aim to a single time, on the first frame the hero exists
        // and has life; after that the bullet flies straight and does not follow a moving hero.
        if (Hero.Instance != null && GameDataManager.gameInfo.life > 0 && !initTargetPosition)
        {
            Vector3 targetPos = Hero.Instance.transform.position;
            float targetAngle = VisibleUtil.getLookAngle(gameObject.transform.position, targetPos);
            if (gameObject.transform.localEulerAngles.z != targetAngle)
            {
                float addAngle = (targetAngle - gameObject.transform.localEulerAngles.z) * 0.1f;
                float rotate = addAngle + gameObject.transform.localEulerAngles.z;
                if (targetAngle < 0)
                {
                    rotate = Mathf.Min(targetAngle, rotate);
                }
                else
                {
                    rotate = Mathf.Max(targetAngle, rotate);
                }
                gameObject.transform.localEulerAngles = new Vector3(0, 0, targetAngle);
            }
            initTargetPosition = true;
        }
        gameObject.transform.Translate(Vector3.down * moveSpeed * Time.deltaTime * Global.gameFrameRate);
    }
    private void FindEnemyTarget()
    {
        // A found target is kept until it is destroyed, when Unity's null check makes the search
        // run again.
        if (hitTarget != null)
        {
            return;
        }
        GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemy");
        float nearDis = 9999;
        float d;
        foreach (GameObject target in targets)
        {
            d = VisibleUtil.getDistance2D(transform.position, target.transform.position);
            if (d < nearDis)
            {
                // Only enemies higher on screen than the bullet are candidates; with none,
                // hitTarget stays null and the bullet keeps its heading.
                if (target.transform.position.y > transform.position.y)
                {
                    hitTarget = target;
                    nearDis = d;
                }
            }
        }
    }
    public int realDamage
    {
        get
        {
            return _realDamage;
        }
    }
}
