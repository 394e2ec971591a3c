/*
 * Waits waitingtime seconds after Start, then each frame lowers the alpha of every listed Image,
 * SpriteRenderer and Text by deltaTime divided by fadingtime. Starting from full alpha, each one
 * reaches 0 after fadingtime seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Self_fading : MonoBehaviour {

	public float waitingtime=0;
	public float fadingtime;
	bool start=false;
	public List<Image> images;
	public List<SpriteRenderer> sprites;
	public List<Text> texts;

	// Use this for initialization
	void Start () {
		StartCoroutine (fade());
	}

	IEnumerator fade()
	{
		yield return new WaitForSeconds (waitingtime);
		start = true;
	}

	// Update is called once per frame
	void Update () {
		if (!start) {
			return;
		}

		foreach (Image image in images) {
			// With fadingtime 2, alpha drops by 0.5 per second.
			image.color -= new Color (0, 0, 0, (1/fadingtime) * Time.deltaTime);
		}
		foreach (SpriteRenderer sprite in sprites) {
			sprite.color -= new Color (0, 0, 0, (1/fadingtime) * Time.deltaTime);
		}
		foreach (Text text in texts) {
			text.color -= new Color (0, 0, 0, (1/fadingtime) * Time.deltaTime);
		}
	}
}
