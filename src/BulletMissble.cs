/*
 * Single-target rocket that uses the laser's one-point path tween. On arrival it damages only its
 * own enemy, explodes and plays the rocket sound.
 */
using Torronor;
using UnityEngine;
using DG.Tweening;
public class BulletMissble : Bullet
{
		public Enemy enemy {
			get;
			set;
		}
		
		Vector3[] posBullets = new Vector3[1];
		
		public override void Awake()
		{
			base.Awake();
			blRenderer = GetComponent<Renderer>();
		}
		
		public void Move()
		{
			posBullets[0] = enemy.enmTrans.position;
			bulletTransform.DOPath(posBullets, speed * Time.fixedDeltaTime, PathType.Linear, PathMode.TopDown2D,0,Color.red).SetLookAt(0.01f).SetEase(Ease.Linear).OnComplete(()=>{
				enemy.UpdateHPTower(tower);
				Explosion();
				TowerSound.Instance.PlayExplosionRocket();
			});
		}
}
