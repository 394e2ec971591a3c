/*
 * Animates a chest sprite that idles with random spoken lines. When it is clicked while the shop
 * runs, it plays a four-frame open animation, then shows the storage UI; if storage is empty, it
 * shows a message and closes again. Click and Close stop every running coroutine on this object
 * before starting their own, so an idle wait or talk animation never overlaps an open or close.
 * CloseBox restarts the Idle loop when it finishes, and Idle restarts itself after each pass.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChestOnclick:MonoBehaviour{
	public List<Sprite>Sprites;
	public bool Opend;
	public GameObject Full;
	
	public void Start(){
		StartCoroutine(Idle());
	}
	
	public void Click(){
		if(!AF.shop_running)return;
		// Stopping first cancels a pending Idle or ChestTalk, so their sprite changes cannot
		// interleave with the open frames.
		StopAllCoroutines();
		StartCoroutine(Open());
	}
	public void Close(){
		StopAllCoroutines();
		StartCoroutine(CloseBox());
	}
	
	IEnumerator Open(){
		Opend=true;
		AF.MC.PlayAudio(GetComponent<AudioSource>());
		GetComponent<Self_resize>().enabled=true;
		GetComponent<SpriteRenderer>().sprite=Sprites[0];
		yield return new WaitForSeconds(0.3f);
		GetComponent<SpriteRenderer>().sprite=Sprites[1];
		yield return new WaitForSeconds(0.3f);
		GetComponent<SpriteRenderer>().sprite=Sprites[2];
		yield return new WaitForSeconds(0.3f);
		GetComponent<SpriteRenderer>().sprite=Sprites[3];
		// With nothing stored, the chest closes itself after the message. Otherwise it stays open
		// and Idle is not restarted until Close runs.
		if(AF.User.Storage.Count==0)
		{
			AF.MC.ShowOverallUI(AF.MC.GetString(47),AF.MC.GetString(58),AF.MC.GetString(18));
			StartCoroutine(CloseBox());
		}
		else
		{
			AF.UI_s.Gear_result.SetActive(true);
			AF.UI_s.Storage.SetActive(true);
			AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Mode=0;
			AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Display();
		}
	}
	IEnumerator CloseBox(){
		Opend=false;
		GetComponent<SpriteRenderer>().sprite=Sprites[3];
		yield return new WaitForSeconds(0.3f);
		GetComponent<SpriteRenderer>().sprite=Sprites[2];
		yield return new WaitForSeconds(0.3f);
		GetComponent<SpriteRenderer>().sprite=Sprites[1];
		yield return new WaitForSeconds(0.3f);
		GetComponent<SpriteRenderer>().sprite=Sprites[0];
		StartCoroutine(Idle());
	}
	
	IEnumerator Idle(){
		// The int overload of Random.Range excludes the upper bound, so this waits a whole number
		// of seconds from 20 to 99.
		yield return new WaitForSeconds(UnityEngine.Random.Range(20,100));
		// During an event the line is skipped, but the loop still restarts below.
		if(!AF.EC.Onevent)
		{
			string line=null;
			int stored=AF.User.Storage.Count;
			// Chooses the line group by storage state: empty, equal to the stored "storage" value,
			// or anything else. Each range excludes its top value.
			if(stored==0)line=AF.MC.GetString(UnityEngine.Random.Range(289,292));
			else if(stored==AF.User.ReadInt("user_data","storage"))line=AF.MC.GetString(UnityEngine.Random.Range(292,295));
			else line=AF.MC.GetString(UnityEngine.Random.Range(295,297));
			GetComponent<CharacterSpeak>().Speak(line,0.5f,true);
			StartCoroutine(ChestTalk());
			yield return new WaitForSeconds(1f);
		}
		StartCoroutine(Idle());
	}
	IEnumerator ChestTalk(){
		// Flaps between the first two frames twice at 0.3 s each, about 1.2 s in total, then rests
		// on the closed frame.
		for(int i=0;i<2;i++)
		{
			GetComponent<SpriteRenderer>().sprite=Sprites[0];
			yield return new WaitForSeconds(0.3f);
			GetComponent<SpriteRenderer>().sprite=Sprites[1];
			yield return new WaitForSeconds(0.3f);
		}
		GetComponent<SpriteRenderer>().sprite=Sprites[0];
	}
}
