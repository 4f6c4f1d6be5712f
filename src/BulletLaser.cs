/*
 * Area-damage projectile that flies along a one-point path to where the enemy stood at launch. It
 * then damages every enemy collider on the named layer within 0.5 units and explodes.
 */
using Torronor;
using UnityEngine;
using DG.Tweening;
public class BulletLaser : Bullet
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
			// The duration grows with speed: speed 10 at a 0.02 fixed step gives 0.2 seconds.
			bulletTransform.DOPath(posBullets, speed * Time.fixedDeltaTime, PathType.Linear, PathMode.TopDown2D,0,Color.red).SetLookAt(0.01f).SetEase(Ease.Linear).OnComplete(()=>{
				Collider[] cls = Physics.OverlapSphere(bulletTransform.position, 0.5f, 1 << LayerMask.NameToLayer(EncryptManager.decode("MxtLGQEMXQ==")));
			    if (cls.Length > 0) 
				{
			        foreach (Collider n in cls) 
					{
						Enemy enemyCollider = n.GetComponent<Enemy>();
						enemyCollider.UpdateHPTower(tower);
					}
			    }
				TowerSound.Instance.PlayExplosionRocket();
			    Explosion();
			});
		}
}
