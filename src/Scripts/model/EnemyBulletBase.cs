/*
 * Enemy bullet hitting the hero deals realDamage and is removed only if the hero accepts the hit;
 * touching a Hudun-tagged object removes it.
 */
using System;
using UnityEngine;

public class EnemyBulletBase : BulletBase
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other)
        {
            if (other.gameObject.tag.Equals("Hero"))
            {
                if(Hero.Instance.HitByEnemyBullet(realDamage))
                {
                    Destroy(gameObject);
                }
            }
            if (other.gameObject.tag.Equals("Hudun"))
            {
                Destroy(gameObject);
            }
        }
    }
}
