/*
 * Every time the object is enabled, destroys it after time seconds.
 */
using UnityEngine;
using System.Collections;

public class Self_destroy : MonoBehaviour {

	public float time;

	// Use this for initialization
	void OnEnable () {
		StartCoroutine (timer ());
	}

	IEnumerator timer()
	{
		yield return new WaitForSeconds (time);
		Destroy (gameObject);
	}
}
