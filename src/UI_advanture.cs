/*
 * Manages four adventure slots. CallAdvantureResult locks a slot's button and marks it requested.
 * Update opens the shared result panel for the first slot that is both requested and available,
 * one slot at a time. On enable it sizes four background strips to the screen and starts a
 * repeating hint.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UI_advanture : MonoBehaviour {

	public List<AdvantureControl> ACs;
	public List<GameObject> AdvantureBase;
	public List<GameObject> Advanture;
	public List<Text> Info;
	public List<Text> Button_text;
	public List<Text> Mission_text;
	public List<GameObject> HPbar0;
	public List<GameObject> HPbar1;
	public List<GameObject> ItemLocator;
	public List<GameObject> BGsLocator;
	
	public List<GameObject> Images0;
	public List<GameObject> Images1;
	
	public Text Hint;
	
	public bool[] act=new bool[4];
	public bool[] actAvailable=new bool[4];
	public bool[] win=new bool[4];
	public int[] boss=new int[4];

	void Update () {
		// Only one result shows at a time; other pending slots wait until close hides the panel.
		if(AF.UI_s.Advanture_result.activeSelf)
			return;
		
		for(int i=0;i<4;i++){
			if(act[i]&&actAvailable[i]){
				AF.UI_s.Advanture_result.SetActive(true);
				AF.UI_s.Advanture_result.GetComponent<AdvantureResult>().Reset(ACs[i].stuffID,ACs[i].Inventory,
				                                                               ACs[i].JP,i,win[i],ACs[i]);
				// Unlocks the button that CallAdvantureResult disabled.
				Button_text[i].GetComponentInParent<Button>().interactable=true;
				act[i]=false;
				actAvailable[i]=false;
				return;
			}
		}
	}
	
	public void CallAdvantureResult(int AC){
		Button_text[AC].GetComponentInParent<Button>().interactable=false;
		
		ACs[AC].pullout=true;
		act[AC]=true;
	}

	void OnEnable () {
			
		float screenlength,screenwidth;
		float screenr=(float)Screen.width/Screen.height;
		//320.00/480.00=2/3 screenR≈1.5
		if(screenr==1.5f){
			screenlength=320f;
			screenwidth=480f;
		}else if(screenr<1.5f){//screen is lower
			float screenscale=Screen.width/480f;
			screenlength=Screen.height/screenscale;
			screenwidth=480f;
		}else{//screen is wider
			float screenscale=Screen.height/320f;
			screenlength=320f;
			screenwidth=Screen.width/screenscale;
		} 
		
		float BGlength=screenlength/4f;
		
		for(int i=0;i<4;i++){
			
			// Strips of height screenlength/4 are stacked top to bottom around the center: at
			// height 320, BGlength is 80 and the y positions are 120, 40, -40 and -120.
			Images0[i].transform.localPosition=new Vector3(0,BGlength/2f*3f-i*BGlength,0);
			Images1[i].transform.localPosition=new Vector3(0,BGlength/2f*3f-i*BGlength,0);
			Images0[i].GetComponent<RectTransform>().sizeDelta=new Vector2(screenwidth,BGlength);
			Images1[i].GetComponent<RectTransform>().sizeDelta=new Vector2(screenwidth,BGlength);
		}
		
		
		
		StartCoroutine(ShowHint());
	
	}
	
	IEnumerator ShowHint(){
		yield return new WaitForSeconds(1f);
		// Repeats every nine seconds: one second of waiting, then a random hint index from 35 to
		// 58 (the integer Random.Range excludes the top), shown for eight seconds.
		Hint.text=AF.MC.GetString(281)+"\n"+AF.Sys.ReadString("tutorial",AF.Language[AF.LanguageSetting],Random.Range(35,59));
		yield return new WaitForSeconds(8f);
		StartCoroutine(ShowHint());
	}
}
