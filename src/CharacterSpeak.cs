/*
 * Shows a speech bubble above this object and types a line into it piece by piece, playing the
 * text's AudioSource for each piece. Speak replaces any previous bubble, spawns one from
 * AF.UI_s.line_prefab and starts speakSteps. Update keeps the bubble 30 units above the object
 * plus PositionAdjust. Rich-text tags are parsed so each visible character is wrapped in the
 * current open and close tag, and '@' marks a pause that prints nothing. EndSpeak skips the typing
 * and writes the whole line at once; speakover turns true when either finishes.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions; 
using System.Linq;
using UnityEngine.UI;
using System.Xml.Serialization;


public class CharacterSpeak : MonoBehaviour {

	public GameObject g;

	private string Line;
	private float speed;
	private bool selfDestroy;

	public bool speakover;
	/// <summary>
	/// Counts pieces added since the last line break; TextAdd wraps at 20.
	/// </summary>
	private int count;
	public Text t;

	public Vector3 PositionAdjust;
	/// <summary>
	/// Characters here add an extra pause of speed seconds while typing.
	/// </summary>
	char[] symbles=new char[]{'@'};



	void Update () {
		if(g != null){
			g.transform.position = this.transform.position + new Vector3 (0, 30, 0) + PositionAdjust;
		}
	}

	public void Speak(string line,float Speed, bool SelfDestroy) {
		// Only one bubble per speaker: the old one is destroyed and its typing stopped before the new
		// one is made.
		if(g!=null){
			DestroyObject(g);}
		StopAllCoroutines();
		count = 0;
		speakover = false;
		g = Instantiate(AF.UI_s.line_prefab, this.transform.position + new Vector3(0,30,0) + PositionAdjust, Quaternion.identity) as GameObject;
		g.transform.SetParent(AF.UI_s.transform);
		AF.UI_s. lines.Add(g);
		Line = line;
		speed = Speed;
		selfDestroy = SelfDestroy;

        g.transform.FindChild("End").gameObject.SetActive(false);

		StartCoroutine(speakSteps(SelfDestroy));
	}

	IEnumerator speakSteps(bool selfdestroy)
	{
        t = g.GetComponent<LineLocator>().Text.GetComponent<Text>();
		t.text = null;
		// Reads the Line field rather than the method's argument, and the flags below carry tag
		// state from one character to the next.
		char[] c = Line.ToCharArray ();
		string openTag = null;
		string closeTag = null;
		bool WriteRich = false;
		bool WriteRichMiddle =false;
		bool coverRich = false;
		bool displayrich = false;
		for (int n = 0; n < c.Length; n++) {
            if (c [n] == '<' && c [n + 1] != '/') {
                WriteRich = true;
                openTag = null;
                openTag += c [n];
                closeTag = null;
                closeTag += c [n];
                // For an opening tag like <color=red>, openTag collects the whole tag and closeTag
                // builds the closing </color>, cut off at '='.
                closeTag += "/";
            }else if (c [n] == '<' && c [n + 1] == '/') {
                coverRich = true;
				} else if(coverRich){
				if(c[n] == '>'){coverRich = false; displayrich = false;}
				} else if(WriteRich){
				if(WriteRichMiddle)
				{
					openTag += c [n];
					if(c[n] == '>')
					{
						WriteRich = false;
						WriteRichMiddle = false;
						displayrich = true;
					}
				}
				else{
					if(c [n] == '=')
					{
						openTag += c [n];
						closeTag += ">";
						WriteRichMiddle = true;
					}else{
						openTag += c [n];
						closeTag += c [n];
						if(c[n] == '>'){WriteRich = false; displayrich = true;}
					}
				}
				} else {
				if(c[n] == '@') {
					} else if(displayrich){
					// The last character goes through TextAddNormal, which neither counts nor
					// wraps.
					if(n == Line.Length-1)
					{
						TextAddNormal(openTag + c [n] + closeTag);
	                }else
	                {
						TextAdd(openTag + c [n] + closeTag);
	                }
				} else {
					if(n == Line.Length - 1)
					{
						TextAddNormal(c [n].ToString());
					}else
					{
						TextAdd(c [n].ToString());
					}
				}
                // Only visible characters and '@' reach these waits; tag characters are consumed
                // without delay. With speed 0.5, a character takes 0.025 s when AF.LanguageSetting
                // is 0 and 0.05 s otherwise, plus 0.5 s at each '@'.
                if (symbles.Contains(c[n]) && c.Length - 1 != n)
                {
                    yield return new WaitForSeconds(speed);
                }
                if (c.Length - 1 != n)
                {
			if(AF.LanguageSetting == 0)
			{
				yield return new WaitForSeconds (speed / 20);
			}
			else
			{
				yield return new WaitForSeconds (speed / 10);
			}
                }
			}
		}
		// Self-destroying bubbles stay for speed * 4 seconds after the last character. Others get
		// a trailing space and the End marker with its Self_jumping turned on.
		if(selfDestroy){
			yield return new WaitForSeconds (speed*4);
			DestroyObject(g);}
		else{
			t.text += " ";
            g.transform.FindChild("End").gameObject.SetActive(true);
            g.transform.FindChild("End").GetComponent<Self_jumping>().enabled = true;
		}
		speakover = true;
	}


	public void EndSpeak()
	{
		StopAllCoroutines();
		// Needs an earlier Speak, since t and g come from that bubble.
		AF.MC.PlayAudio(t.GetComponent<AudioSource>());

		t = g.GetComponent<LineLocator>().Text.GetComponent<Text>();
		t.text = null;
		count = 0;

		// Splitting on '@' drops the pause markers and resets tag state at the start of each part.
		string[] parts = Regex.Split(Line, @"@");
		for(int p= 0; p < parts.Length; p++)
		{
			char[] c = parts[p].ToCharArray ();
			string openTag = null;
			string closeTag = null;
			bool WriteRich = false;
			bool WriteRichMiddle =false;
			bool coverRich = false;
			bool displayrich = false;
			for (int n = 0; n < c.Length; n++) {
				if (c [n] == '<' && c [n + 1] != '/') {
					WriteRich = true;
					openTag = null;
					openTag += c [n];
					closeTag = null;
					closeTag += c [n];
					closeTag += "/";
				}else if (c [n] == '<' && c [n + 1] == '/') {
					coverRich = true;
				} else if(coverRich){
					if(c[n] == '>'){coverRich = false;
						displayrich = false;}
				} else if(WriteRich){
					if(WriteRichMiddle)
					{
						openTag += c [n];
						if(c[n] == '>')
						{
							WriteRich = false;
							WriteRichMiddle = false;
							displayrich = true;
						}
					}
					else{
						if(c [n] == '=')
						{
							openTag += c [n];
							closeTag += ">";
							WriteRichMiddle = true;
						}else{
							openTag += c [n];
							closeTag += c [n];
							if(c[n] == '>'){WriteRich = false; displayrich = true;}
						}
					}
				} else {
					if(c[n] == '@') {
						continue;
						
					} else if(displayrich){
						if(n == c.Length-1 && p == parts.Length-1)
						{
							TextAddNormal(openTag + c [n] + closeTag);
						}else
						{
							TextAdd(openTag + c [n] + closeTag);
						}
					} else {
						if(n == c.Length-1 && p == parts.Length-1)
						{
							TextAddNormal(c [n].ToString());
						}else
						{
							TextAdd(c [n].ToString());
						}
						
					}
				}
			}
		}

		// Sets the bubble's width to the text's width and its height to 20.
		Vector2 v2 = g.GetComponent<RectTransform> ().sizeDelta;
		v2.Set( t.gameObject.GetComponent<RectTransform>().sizeDelta.x,  20);
		g.GetComponent<RectTransform> ().sizeDelta = v2;
		TextAdd(" ");
        // Unlike speakSteps, this shows End without enabling its Self_jumping.
        g.transform.FindChild("End").gameObject.SetActive(true);
		speakover = true;
	}

	public void DestroySpeek()
	{
		StopAllCoroutines();
		DestroyObject(g);
	}
	/// <summary>
	/// When count reaches 20, language setting 0 breaks only on a space so words stay whole, and
	/// the count keeps growing until a space arrives. Any other setting breaks right away. Any
	/// exception is swallowed.
	/// </summary>
	void TextAdd(string s)
	{
		try{
		t.text += s;
		count++;
			AF.MC.PlayAudio(t.GetComponent<AudioSource>());
		if(count >= 20)
		{
			if(	AF.LanguageSetting == 0)
			{
				if(s == " ")
				{
					t.text += "\n";
					count = 0;
				}
			}
			else
			{
				t.text += "\n";
				count = 0;
			}
		}
		}catch{}
	}

	void TextAddNormal(string s)
	{
		try{
			t.text += s;
			AF.MC.PlayAudio(t.GetComponent<AudioSource>());
		}catch{}
	}
}
