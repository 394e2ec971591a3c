/*
 * Each time it is enabled, the text starts at scale 5, fully transparent, with an outline of 14.
 * Each frame it then shrinks, fades in and tightens the outline.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionFianal : MonoBehaviour {

	bool Start;

	void OnEnable () {
		Start=false;
		GetComponent<RectTransform>().localScale=new Vector2( 5, 5);
		GetComponent<Text>().color = Color.white-new Color(0,0,0,1);
		GetComponent<Outline>().effectDistance=new Vector2(14,14);
		Start=true;
	}
	
	
	void Update () {
		if(!Start)
			return;
		GetComponent<RectTransform>().localScale=new Vector2(GetComponent<RectTransform>().localScale.x-4f*Time.deltaTime, GetComponent<RectTransform>().localScale.y-4f*Time.deltaTime);
		
		Text Txt=GetComponent<Text>();
		Txt.color+=new Color(0,0,0,1)*Time.deltaTime;
		
		Outline Otl=GetComponent<Outline>();
		Otl.effectDistance-=new Vector2(12,12)*Time.deltaTime;

        // Alpha rises by 1 per second, so it stops after about one second, at scale near 1 and
        // outline near 2.
        if (GetComponent<Text>().color.a >= 1)
        {
            Start = false;
        }
	}
	
}
