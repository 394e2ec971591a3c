/*
 * Moves the object each frame by movement per second, in local space.
 */
using UnityEngine;
using UnityEngine.UI;

public class Self_moving : MonoBehaviour {
	public Vector3 movement;
	void Update () {
		this.gameObject.transform.Translate (movement * Time.deltaTime);
	}
}
