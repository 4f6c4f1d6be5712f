/*
 * Single-target shot that tweens straight to the enemy's position at launch, then damages that
 * same enemy and explodes.
 */
using Torronor;
using UnityEngine;
using DG.Tweening;
public class BulletMachine : Bullet
{
		public Enemy enemy {
			get;
			set;
		}
		
		public void Move()
		{
            bulletTransform.DOMove(enemy.enmTrans.position, speed * Time.fixedDeltaTime, false).OnComplete(()=>{
                enemy.UpdateHPTower(tower);
                Explosion();
            });
		}
}
