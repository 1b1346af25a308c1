/*
 * When a hero bullet touches an "Enemy"-tagged object, it damages it, spawns the hit effect
 * parented to the enemy at a random height within its size, and destroys itself. Touching a
 * "box"-tagged object just destroys the bullet.
 */
using UnityEngine;

public class HeroBulletBase : BulletBase {
	void OnTriggerEnter2D(Collider2D other){
		if (other && other.gameObject.tag.Equals ("Enemy")) {
			Enemy enemyCom = other.gameObject.GetComponent<Enemy>();
			// If the enemy reports no hit, the bullet is not destroyed and keeps flying.
			if (!enemyCom.HitByHeroBullet(realDamage)) {
				return;
			}
			if (hitFx) {
				Vector3 hitFxPos = enemyCom.Center();
				hitFxPos.y += Random.Range(-enemyCom.SizeY,enemyCom.SizeY);
				// The effect's x follows the bullet, so it appears where the bullet struck.
				hitFxPos.x = gameObject.transform.position.x;
				hitFxPos.z -= 0.1f;

				GameObject hitFxObj = (GameObject)Instantiate(hitFx,hitFxPos,new Quaternion());
				hitFxObj.transform.parent = other.gameObject.transform;
			}
			Destroy(gameObject);
		}

		if (other && other.gameObject.tag.Equals ("box")) {
			Destroy (gameObject);
		}
	}
}
