/*
 * Each time it is enabled, fills the Text with string dbCode in the current language.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_text_autoLanguage : MonoBehaviour {

	public int dbCode;

	void OnEnable(){
		gameObject.GetComponent<Text>().text = AF.Sys.ReadString("Language",AF.Language[AF.LanguageSetting], dbCode);
	}
	
}
