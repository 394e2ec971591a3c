/*
 * Switches the shop upgrade panel between tab frames. SetTab shows only the chosen frame and
 * disables its own tab button; at tutorial values 0, 2 and 3 it also disables tab 1. close hides
 * every frame, the Shop_new panel and this object.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ShopUpgradeUI : MonoBehaviour {
	public List<GameObject> Frames;
	public List<Button> tabs;
	public void Reset()
	{
		// At tutorial value 0, tutorial UI 2 and then 1 are set before tab 0 opens.
		if (AF.User.ReadInt("user_data","tutorial",0) == 0)
		{
			AF.MC.SetTutorUI(2);
			AF.MC.SetTutorUI(1);
		}
		SetTab(0);
	}

	
	public void SetTab(int i)
	{

		foreach (GameObject g in Frames)
		{
			g.SetActive(false);
		}
		foreach (Button b in tabs)
		{
			b.interactable = true;
		}
		Frames[i].SetActive(true);
		if (AF.User.ReadInt("user_data","tutorial",0) == 0 || AF.User.ReadInt("user_data","tutorial",0) == 2 ||AF.User.ReadInt("user_data","tutorial",0) == 3 ) tabs[1].interactable = false;
		tabs[i].interactable = false;
	}
	public void close()
	{
		foreach (GameObject g in Frames)
		{
			g.SetActive(false);
		}
		AF.UI_s.Shop_new.SetActive(false);
		gameObject.SetActive(false);
	}
}
