/*
 * Base for pooled projectiles. Subclasses fly to a target and call Explosion on arrival, which
 * spawns the optional effect prefab from the pool and despawns the bullet.
 */
using Torronor;
using UnityEngine;
using DG.Tweening;
public class Bullet : MonoBehaviour
{
		public Transform explosion;
		public float speed;
		public Tower tower {
			get;
			set;
		}
		protected Transform bulletTransform;
		
		[HideInInspector]
		public Renderer blRenderer;
		public virtual void Awake()
		{
			bulletTransform = transform;
		}
		public virtual void OnEnable()
		{
			
		}
		public virtual void OnDisable()
		{
			
		}
		public void Explosion()
		{
				Explosion(null);
		}
		public void Explosion(Transform trans)
		{
		    // When the object is inactive, both spawn and despawn are skipped.
		    if(gameObject.activeSelf)
			{
				if (explosion != null)
	 			{
	     			PoolUtils.Spawn<Explosion>(explosion, trans==null?bulletTransform.position:trans.position, Quaternion.identity);
	 			}
	 			PoolUtils.Despawn(bulletTransform);	
			}					
		}		
}
