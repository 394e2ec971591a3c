/*
 * While enabled, pauses and then hops the object 2 units up in local space for 0.1 s a few times,
 * restarting forever. OnDisable stops this and puts it back at Origin.
 */
using UnityEngine;
using System.Collections;

public class Self_jumping : MonoBehaviour {

	//注意：需爲local position 係數
	public Vector3 Origin;

	// Use this for initialization
	void OnEnable () {
		Origin = transform.localPosition;
		StartCoroutine (jump ());
	}

	IEnumerator jump()
	{
		// Random.Range(1, 2) with ints always returns 1, so the pause is one second.
		yield return new WaitForSeconds (Random.Range(1,2));
		// The bound is drawn again on each check, so the hop count varies.
		for (int i = 0; i < Random.Range (2, 5); i++) {
			transform.localPosition = Origin + new Vector3 (0, 2, 0);
			yield return new WaitForSeconds (0.1f);
			transform.localPosition = Origin;

		}
		StartCoroutine (jump ());
	}

	void OnDisable()
	{
		StopAllCoroutines ();
		transform.localPosition = Origin;
	}
}
