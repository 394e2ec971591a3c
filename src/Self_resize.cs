/*
 * Plays a three-stage scale animation each time the component is enabled: from the current scale
 * to newsize1, then to newsize2, then back to one. After the last stage it disables itself. Flags
 * a and b mark the stage; OnEnable sets them and OnDisable clears them. Each stage snaps to its
 * exact target once the x scale passes it, and the sign of the change picks whether passing means
 * above or below.
 */
using UnityEngine;

public class Self_resize : MonoBehaviour {
	public Vector3 newsize1;
	public Vector3 newsize2;

	public bool a = false;
	public bool b = false;

	float speed = 4;
	void OnEnable () {
		a = true;
		b = false;


	
	}
	
	// Update is called once per frame
	void Update () {
		if(a){
			// The rate assumes a start scale of 1. The change is (newsize1 minus 1) times 2 per
			// second, so this stage lasts about half a second. For example, newsize1.x of 2 grows
			// x by 2 per second.
			gameObject.transform.localScale = gameObject.transform.localScale + new Vector3((newsize1.x - 1)*Time.deltaTime,(newsize1.y - 1)*Time.deltaTime,0)*speed /2;
			if(newsize1.x >= 1){
				if(gameObject.transform.localScale.x >= newsize1.x){
					a = false;
					gameObject.transform.localScale = newsize1;
					b = true;
				}
			}else{
				if(gameObject.transform.localScale.x <= newsize1.x){
					a = false;
					gameObject.transform.localScale = newsize1;
					b = true;
				}
			}
		}
		else if(b){
			// This uses full speed, so going from newsize1 to newsize2 takes about a quarter
			// second.
			gameObject.transform.localScale = gameObject.transform.localScale + new Vector3((newsize2.x - newsize1.x)*Time.deltaTime,(newsize2.y - newsize1.y)*Time.deltaTime,0)*speed;
			if(newsize2.x>=newsize1.x){
				if(gameObject.transform.localScale.x >= newsize2.x){
					b = false;
					gameObject.transform.localScale = newsize2;
				}
			}else{
				if(gameObject.transform.localScale.x <= newsize2.x){
					b = false;
					gameObject.transform.localScale = newsize2;
				}
			}
		}
		else{
			gameObject.transform.localScale = gameObject.transform.localScale + new Vector3((1 - newsize2.x)*Time.deltaTime,(1 - newsize2.y)*Time.deltaTime,0)*speed / 2;
			if(1>=newsize2.x){
				if(gameObject.transform.localScale.x >= 1){
					// Only x decides when a stage ends; the snap also resets z to 1.
					gameObject.transform.localScale = new Vector3(1,1,1);
					this.enabled = false;
				}
			}else{
				if(gameObject.transform.localScale.x <= 1){
					gameObject.transform.localScale = new Vector3(1,1,1);
					this.enabled = false;
				}
			}
		}
	}

	void OnDisable()
	{
		a = false;
		b = false;
	}
}
