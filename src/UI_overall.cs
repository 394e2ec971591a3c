/*
 * Holds a panel's title, body and button texts; Close hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_overall : MonoBehaviour {
	public Text title;
	public Text main;
	public Text button;


	public void Close(){
		gameObject.SetActive(false);
	}
}
