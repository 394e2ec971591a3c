/*
 * Cycles the Image through Sprites every half second, then restarts the cycle with a new
 * coroutine; Close stops it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BGself_change : MonoBehaviour {

	public List<Sprite> Sprites;

	void Start () {
		StartCoroutine(SpritesSwap());
	}
	
	IEnumerator SpritesSwap (){
		for(int i=0;i<Sprites.Count;i++){
			GetComponent<Image>().sprite=Sprites[i];
			yield return new WaitForSeconds(0.5f);
		}
		
		yield return null;
		StartCoroutine(SpritesSwap());
	}
	
	public void Close(){
		StopAllCoroutines();
	}
}
