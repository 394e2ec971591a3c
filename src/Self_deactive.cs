/*
 * timer, started by OnActive, deactivates the GameObject once waittime seconds have passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Self_deactive : MonoBehaviour {

	public float waittime;

	void OnActive()
	{
		StartCoroutine (timer());
	}

	IEnumerator timer()
	{
		yield return new WaitForSeconds (waittime);
		gameObject.SetActive (false);
	}

}
