/*
 * Each time the object is enabled, passes its AudioSource to AF.MC.PlayAudioAdvanture.
 */
using UnityEngine;

public class SelfPlayAudio : MonoBehaviour {
	
	void OnEnable(){
		AF.MC.PlayAudioAdvanture (GetComponent<AudioSource> ());
	}
}
