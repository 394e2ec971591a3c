/*
 * Shows a speech bubble above this object and types a line into it one character at a time, with a
 * sound for each visible character. Speaking creates the Lines prefab under a given parent and
 * starts speakSteps, while Update keeps the bubble 30 units above the speaker. EndSpeak fills in
 * the whole line at once, and DestroySpeek stops typing and removes the bubble. '@' marks a pause
 * and is never shown, and simple rich-text tags are wrapped around each typed character so the
 * partial text stays valid markup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine.UI;

public class Speak:MonoBehaviour{
	
	GameObject g;
	string Line;
	float speed;
	bool selfDestroy;
	public bool speakover;
	public GameObject Lines;	
	
	/// <summary>
	/// Each '@' adds a pause of speed seconds and is not displayed.
	/// </summary>
	char[] symbles = new char []{'@'};
	
	void Update () {
		if(g!=null)g.transform.position=transform.position+new Vector3(0,30,0);
	}
	public void Speaking(string line,float Speed,bool SelfDestroy,GameObject Parent){
		speakover=false;
		g=Instantiate(Lines,transform.position+new Vector3(0,30,0),Quaternion.identity)as GameObject;
		Text t=g.GetComponent<LineLocator>().Text.GetComponent<Text>();
		t.GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("sfx");
		g.transform.SetParent(Parent.transform);
		Line=line;
		speed=Speed;
		selfDestroy=SelfDestroy;
		g.transform.FindChild("End").gameObject.SetActive(false);
		StartCoroutine(speakSteps(SelfDestroy));
	}
	
	IEnumerator speakSteps(bool selfdestroy){
		Text t=g.GetComponent<LineLocator>().Text.GetComponent<Text>();
		t.text=null;
		char[] c=Line.ToCharArray();
		string openTag=null,closeTag=null;
		bool WriteRich=false,WriteRichMiddle=false,coverRich=false;
		bool displayrich=false;
		for(int i=0;i<c.Length;i++)
		{
			// A '<' that is not followed by '/' starts capturing an opening tag; tag characters
			// are never typed out or delayed.
			if(c[i]=='<'&&c[i+1]!='/')
			{
				WriteRich=true;
				// openTag builds the opening tag and closeTag the closing tag. For "<color=red>",
				// openTag becomes "<color=red>" and closeTag "</color>".
				openTag=null;openTag+=c[i];
				closeTag=null;closeTag+=c[i];closeTag+="/";
			}
			else if(c[i]=='<'&&c[i+1]=='/')
				coverRich=true;
			else if(coverRich)
			{
				if(c[i]=='>')
				{
					coverRich=false;
					displayrich=false;
				}
			}
			else if(WriteRich)
			{	
				if(WriteRichMiddle)
				{
					openTag+=c[i];
					if(c[i]=='>')
					{
						WriteRich=false;
						WriteRichMiddle=false;
						displayrich=true;
					}
				}
				else
				{
					// After '=', only openTag grows, so closeTag keeps just the tag name and
					// becomes, for example, "</size>".
					if(c[i]=='=')
					{
						openTag+=c[i];
						closeTag+='>';
						WriteRichMiddle=true;
					}
					else{
						openTag+=c[i];
						closeTag+=c[i];
						if(c[i]=='>'){WriteRich=false;displayrich=true;}
					}
				}
			}
			else
			{
				if(c[i]!='@')
				{
					// Each character is wrapped on its own. For example, "<b>hi</b>" is typed as
					// "<b>h</b><b>i</b>".
					if(displayrich){
						t.text+=openTag+c[i]+closeTag;
						PlayAudio();
					}
					else
					{
						t.text+=c[i];
						PlayAudio();
					}
				}
				if(symbles.Contains(c[i])&&(c.Length-1!=i))
				{
					yield return new WaitForSeconds(speed);
				}
				// Every typed character except the last waits speed/30; with speed 1, that is
				// about 33 ms per character.
				if(c.Length-1!=i)
				{
					yield return new WaitForSeconds((speed/30));
				}
			}
		}
		// A self-destroying bubble stays for speed*4 seconds; otherwise the "End" marker is shown
		// and the bubble remains.
		if(selfDestroy){
			yield return new WaitForSeconds(speed*4);
			Destroy(g);
		}else{
			t.text+=" ";
			g.transform.FindChild("End").gameObject.SetActive(true);
		}
		speakover=true;
	}
	
	public void EndSpeak()
	{
		StopAllCoroutines();
		PlayAudio();
		Text t=g.GetComponent<LineLocator>().Text.GetComponent<Text>();
		t.text=null;
		// Splitting on '@' and joining the parts removes the pause marks but keeps any tags whole.
		string [] parts = Regex.Split(Line,"@");
		for(int i=0;i<parts.Length;i++)
		{
			t.text+=parts[i];
		}
		Vector2 v = g.GetComponent<RectTransform>().sizeDelta;
		// The bubble takes the text's width and a height of 20.
		v.Set(t.gameObject.GetComponent<RectTransform>().sizeDelta.x,20);
		g.GetComponent<RectTransform>().sizeDelta=v;
		t.text+=" ";
		g.transform.FindChild("End").gameObject.SetActive(true);
		speakover=true;
	}
	
	public void DestroySpeek()
	{
		StopAllCoroutines();
		Destroy(g);
	}
	
	public void PlayAudio()
	{
		Text t=g.GetComponent<LineLocator>().Text.GetComponent<Text>();
		t.GetComponent<AudioSource>().Play();
	}
}
