/*
 * Pops up the Gear entry of itemID, reading the column for the current language.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemResultShowName : MonoBehaviour {
	
	public int itemID;
	
	public void ShowInfo(){
		AF.MC.ShowOverallUI(AF.MC.GetString(30), AF.Sys.Gear[itemID][1+AF.LanguageSetting],AF.MC.GetString(74));
	}
}
