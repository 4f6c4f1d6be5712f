using UnityEngine;

public class TowerTest : MonoBehaviour {

	// Use this for initialization
	void Awake ()
	{
		anim = GetComponent<tk2dSpriteAnimator>();
	}	

	tk2dSpriteAnimator anim;
	public Transform target;
	public Transform gun;

	// Update is called once per frame
	void Update ()
	{
		if(target != null){
			// Looks from the target toward the gun with forward as up; zeroing x and y keeps only
			// the rotation about the screen axis.
			Quaternion q2 = Quaternion.LookRotation(gun.position - target.transform.position, Vector3.forward);
			q2.x = 0;
			q2.y = 0;
			gun.rotation = Quaternion.Slerp(gun.rotation, q2, Time.deltaTime * 30);


			Vector3 em = gun.localEulerAngles;
			Debug.Log(em.z);
			// Maps the z angle to one of 36 frames, 10 degrees each: 90 degrees gives 36 - 9 = 27;
			// 0 and 360 degrees give frame 0.
			int frame = (36 - Mathf.RoundToInt(gun.localEulerAngles.z/10)) % 36;
			anim.SetFrame(frame);
		}
	}
}
