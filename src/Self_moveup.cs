/*
 * Moves the object up 15 units per second. After five seconds it lowers its UI Text alpha by 0.2
 * per second, so full opacity reaches zero five seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Self_moveup:MonoBehaviour{
	bool fade;
	void Start(){
		StartCoroutine(timer());
	}
	void Update(){
		gameObject.transform.position+=new Vector3(0,15,0)*Time.deltaTime;
		if(fade){
			var t=gameObject.GetComponent<UnityEngine.UI.Text>();
			t.color-=new Color(0,0,0,0.2F)*Time.deltaTime;
		}
	}
	IEnumerator timer(){
		yield return new WaitForSeconds(5F);
		fade=true;
	}
}
