/*
 * Shows, two seconds each, an icon for every status of the given StuffClass whose value is above
 * zero. If none is set it shows an empty sprite, then repeats after one second.
 */
using UnityEngine;
using System.Collections;

public class Self_showstatus : MonoBehaviour {

	StuffClass thisSC;
	public void Act(StuffClass SC){

		thisSC = SC;
		StartCoroutine(ShowStatus(SC));
	}

	public void Renew(){
		StopAllCoroutines();
		// Renew restarts the cycle at index 0 with the stored object.
		StartCoroutine(ShowStatus(thisSC));
	}

	IEnumerator ShowStatus (StuffClass SC){
		bool haveStatus = false;
		for (int i= 0;i<=22;i++) {
			if(SC.Statu[i] > 0){
				haveStatus = true;
				GetComponent<SpriteRenderer>().sprite = AF.item.Status[i];
				yield return new WaitForSeconds(2);
			}
		}


		if(!haveStatus){
			GetComponent<SpriteRenderer>().sprite = AF.item.Sprite_null;
		}
		
		yield return new WaitForSeconds(1);
		
		// The loop starts itself again; StopAllCoroutines also ends these restarted runs.
		StartCoroutine(ShowStatus(SC));
		
	}

	void OnDisable()
	{
		StopAllCoroutines();
	}
}
