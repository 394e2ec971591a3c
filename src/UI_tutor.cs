/*
 * Puts tutorial string i in the current language on tutorText.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_tutor : MonoBehaviour {

	public Text tutorText;

	void Update () {
		
	}

	void ResetText (int i){
		tutorText.text = AF.Sys.ReadString("tutorial", AF.Language[AF.LanguageSetting],i);
	}
}
