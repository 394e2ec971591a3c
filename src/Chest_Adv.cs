/*
 * Plays a four-frame opening: act sets Sprites[0], then Open plays the audio and shows Sprites[1]
 * to Sprites[3] half a second apart, so Sprites needs at least four entries.
 */
using UnityEngine;
using System.Collections;

public class Chest_Adv : MonoBehaviour {

	public System.Collections.Generic.List<Sprite> Sprites;

	public void act(){
		GetComponent<SpriteRenderer>().sprite=Sprites[0];
		StartCoroutine(Open());
	}
	
	
	
	IEnumerator Open(){
		AF.MC.PlayAudioAdvanture(GetComponent<AudioSource>());
		GetComponent<SpriteRenderer>().sprite=Sprites[1];
		yield return new WaitForSeconds(0.5f);
		GetComponent<SpriteRenderer>().sprite=Sprites[2];
		yield return new WaitForSeconds(0.5f);
		GetComponent<SpriteRenderer>().sprite=Sprites[3];
	}
}
