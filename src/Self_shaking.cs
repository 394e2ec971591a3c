/*
 * Shakes the object sideways by one unit a set number of times, waiting Frequency seconds between
 * steps, then puts it back at its rest position.
 */
using UnityEngine;
using System.Collections;

public class Self_shaking : MonoBehaviour {

	float shakeFequency;
	int shakeTimes;
	Vector3 position;
	bool shakingNow;

	public void act(float Frequency, int Times){
		shakeFequency = Frequency;
		shakeTimes = Times;
		// A shake still running keeps its rest position, and only the new one goes on.
		if(!shakingNow) position = transform.localPosition;
		shakingNow = true;
		// Stopping the old coroutine first keeps two shakes from moving the object at once.
		StopAllCoroutines();

		StartCoroutine(shaking());
	}
	

	IEnumerator shaking (){
		// Each pass goes right, rest, left, so one shake lasts three times Frequency. A Times of
		// zero only resets the position.
		for(int i=0;i<shakeTimes;i++){
			transform.localPosition = position + new Vector3(1,0,0);
			yield return new WaitForSeconds(shakeFequency);
			transform.localPosition = position;
			yield return new WaitForSeconds(shakeFequency);
			transform.localPosition = position + new Vector3(-1,0,0);
			yield return new WaitForSeconds(shakeFequency);
		}
		transform.localPosition = position;
		shakingNow = false;
		yield break;
	}


}
