/*
 * Plays a short swing: act starts motion for 0.2/speed seconds, during which Update slides a
 * shield or rotates a weapon. defalt stops the swing and restores the rest pose.
 */
using UnityEngine;
using System.Collections;

public class Weaponwave : MonoBehaviour {

	private float speed;
	private bool action;

	public bool left;//使用武器旋轉時有用
	public bool shield;//使用盾牌位移時有用
	public Vector3 WeaponPosition,ShieldPosition;

	void Awake () {
		action = false;	
	}

	public void act(float inputspeed)
	{
		speed = inputspeed;
		action = true;
		StartCoroutine(timer());
	}

	public void defalt(){
		StopAllCoroutines();
		if(shield)
		{	
			transform.localRotation = Quaternion.identity;
			transform.localPosition = ShieldPosition;
			action = false;
		}else
		{
			transform.localRotation = Quaternion.identity;
			transform.localPosition = WeaponPosition;
			action = false;
		}
	}
	

	void Update () {
		if(action){
			if(shield){
				// A shield moving at 5*speed units per second for 0.2/speed seconds travels 1 unit
				// whatever the speed.
				if(left)
					transform.Translate(-5 * Time.deltaTime * speed ,0,0);
				else
					transform.Translate(5 * Time.deltaTime * speed ,0,0);
			}else{
				// At 450*speed degrees per second over 0.2/speed seconds the swing covers 90
				// degrees, matching the angle that timer snaps to.
				if(left)
					transform.Rotate(0,0,450 * Time.deltaTime * speed); 
				else
					transform.Rotate(0,0,-450 * Time.deltaTime * speed); 
			}
		}
	}

	IEnumerator timer(){
		yield return new WaitForSeconds(0.2f/speed);
		action = false;
		if(shield)
		{

		}else
		{
			if(left)
				transform.localRotation = Quaternion.Euler(0,0,90);
			else
				transform.localRotation = Quaternion.Euler(0,0,-90);
		}
	}

}
