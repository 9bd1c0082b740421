/*
 * Draws a projectile's predicted path and can launch this object along it. Start samples the
 * ballistic formulas at whole seconds 0 to 19 and places one copy of projectile at each point.
 * ShootBall, triggered by the 1 key, tilts the object by ShootAngle and sets its Rigidbody
 * velocity.
 */
using UnityEngine;
using System.Collections.Generic;

public class Trajectory : MonoBehaviour {

	public float speed;
	public float Gravity;
	public float ShootAngle;

	public Transform EndPosGO;
	public Vector3 EndPos;
	public Vector3 OptimalDirection;

	public float time,TimerIntervall;

	public float xt;
	public float yt;
	public float rt;

	private List<Vector3> PosList = new List<Vector3>();

	public GameObject projectile,TargeterGO;

	void Start () {
		EndPos = EndPosGO.transform.position;


		OptimalDirection = EndPosGO.transform.position - transform.position ;
		Gravity = 9.81f;
		time = 1;
		// ShootAngle is in degrees, as ShootBall tilts by it; Mathf.Cos and Sin take radians.
		xt = speed * time * Mathf.Cos (ShootAngle / Mathf.Rad2Deg);
		yt = speed * time * Mathf.Sin (ShootAngle / Mathf.Rad2Deg) - Gravity / 2 * time * time;
		rt = xt / yt;
		// Example: speed 10 and ShootAngle 45 give, at i = 1, x ≈ 7.07 and y ≈ 7.07 − 4.905 ≈
		// 2.17. The points lie in the world XY plane and are not offset by this object's position.
		for (int i = 0; i < 20; ++i) { 
			xt = speed * i * Mathf.Cos (ShootAngle / Mathf.Rad2Deg);
			yt = speed * i * Mathf.Sin (ShootAngle / Mathf.Rad2Deg) - Gravity / 2 * i * i;
			PosList.Add (new Vector3(xt,yt,0));
		}


		for (int i = 0; i < 20; ++i) { 
			GameObject go = Instantiate(projectile,transform.position,transform.rotation);
			go.transform.position = PosList[i];
		}



	}

	public void ShootBall() {
		Debug.Log("Shoot");
		gameObject.transform.eulerAngles = new Vector3(ShootAngle,0,0);
		gameObject.GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.forward*speed);
	}

	void Update () {
		if (Input.GetKeyDown("1")) { 
			ShootBall();
		}
	}

}
