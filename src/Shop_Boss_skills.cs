/*
 * Lists seven boss skills with name, detail and price texts and lets the player buy them. The list
 * scrolls by mouse wheel or drag through a Scrollbar, and Update positions it from the scrollbar
 * value each frame. Reset runs on every enable and after each purchase, reading owned tiers from
 * user data and texts and prices from the Skill_boss table. Rows 0–4 are four-tier skills, row 5 a
 * single purchase saved as BossSkills5, and row 6 a flag in CraftList[10][12].
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Shop_Boss_skills : MonoBehaviour ,IBeginDragHandler , IDragHandler, IEndDragHandler {
	public List<Text> Skill_name;
	public List<Text> Skill_detail;
	public List<Text> Price;
	float MyPositionY = 106f;
	public GameObject Scrollbar;
	float MyPositionX;
	bool Scrollable;
	float DragFromY;
	float scroll;
	void Update ()
	{
		if (!Scrollable) return;
		scroll = Input.GetAxis("Mouse ScrollWheel");
		// Both branches subtract, so wheel forward lowers the value: a scroll of 0.1 moves it down
		// by 0.1, within the scrollbar's 0..1 range.
		if ( scroll> 0f ) // forward
		{
			Scrollbar.GetComponent<Scrollbar>().value -= scroll;
		}
		else if( scroll< 0f ) // backwards
		{
			Scrollbar.GetComponent<Scrollbar>().value -= scroll;
		}
		// Y is 106 plus value times (height − 160): a height of 560 at value 0.5 gives 106 + 200 =
		// 306.
		transform.position = new Vector3(MyPositionX,MyPositionY + Scrollbar.GetComponent<Scrollbar>().value * (gameObject.GetComponent<RectTransform>().sizeDelta.y - 160f),90);
	}




	public void OnBeginDrag(PointerEventData eventData){
		DragFromY = eventData.position.y;

	}

	public void OnDrag(PointerEventData eventData){

		Scrollbar scrollbar = Scrollbar.GetComponent<Scrollbar>();
		// The drag change is scaled by (height − 245) and 100: moving up 50 px with height 745
		// gives −50/500/100, raising the value by 0.001. Resetting DragFromY keeps each step
		// incremental.
		scrollbar.value -= (DragFromY - eventData.position.y)/(gameObject.GetComponent<RectTransform>().sizeDelta.y - 245f)/100f;
		DragFromY = eventData.position.y;

	}

	public void OnEndDrag(PointerEventData eventData){


	}
	void OnEnable()
	{
		Reset();
	}
	void Reset()
	{
		Scrollable = true;
		scroll = 0;
		// Display row i shows skill group ArrayBoss[i], so row 0 shows group 4 and rows 1–4 show
		// groups 0–3. Row 0 with tier 1 saved shows text row 4*4+2 = 18.
		int[] ArrayBoss = {4,0,1,2,3};
		for (int i =0; i<5 ; ++i)
		{
			bool allTiersOwned = true;
			int nextTier = 0;
			// The saved value is the last bought tier, so nextTier is one above it; 4 means all
			// four tiers (rows ArrayBoss*4+0..3) are owned, showing tier 3 with a disabled button.
			if (! AF.User.Exist("user_data","BossSkills" + ArrayBoss[i].ToString(),0))
			{allTiersOwned = false;}
			else { nextTier = AF.User.ReadInt("user_data","BossSkills" + ArrayBoss[i].ToString(),0) + 1 ; 
			 if (nextTier == 4) allTiersOwned = true;
			 else allTiersOwned = false;}
			if (allTiersOwned)
			{
				Skill_name[i].text = AF.Sys.ReadString("Skill_boss","name" + AF.Lang[AF.LanguageSetting],ArrayBoss[i]*4 + 3);
				Skill_detail[i].text = AF.Sys.ReadString("Skill_boss","detail" + AF.Lang[AF.LanguageSetting],  ArrayBoss[i]*4 + 3);
				// Owned rows show purchase text row 7 in the price slot and disable the buy
				// button.
				Price[i].text = AF.Sys.ReadString("Shop_item_purchase","name" + AF.Lang[AF.LanguageSetting],7);
				Price[i].transform.parent.GetComponent<Button>().interactable = false;

			}
			else
			{
				Skill_name[i].text = AF.Sys.ReadString("Skill_boss","name" + AF.Lang[AF.LanguageSetting],ArrayBoss[i]*4 + nextTier);
				Skill_detail[i].text = AF.Sys.ReadString("Skill_boss","detail" + AF.Lang[AF.LanguageSetting],  ArrayBoss[i]*4 + nextTier);
				Price[i].text = AF.Sys.ReadInt("Skill_boss","price", ArrayBoss[i]*4 + nextTier).ToString();
				Price[i].transform.parent.GetComponent<Button>().interactable = true;
			}
		}


		// Row 5 always shows skill text row 20; only the price text and button state depend on
		// whether BossSkills5 exists.
		bool unlockedExtra = true;
		if (! AF.User.Exist("user_data","BossSkills5",0))
		{unlockedExtra = false;}
		else {unlockedExtra = true;	}
		if (unlockedExtra)
		{
			Skill_name[5].text = AF.Sys.ReadString("Skill_boss","name" + AF.Lang[AF.LanguageSetting],20);
			Skill_detail[5].text = AF.Sys.ReadString("Skill_boss","detail" + AF.Lang[AF.LanguageSetting],  20);
			Price[5].text = AF.Sys.ReadString("Shop_item_purchase","name" + AF.Lang[AF.LanguageSetting],7);
			Price[5].transform.parent.GetComponent<Button>().interactable = false;
			
		}
		else
		{
			Skill_name[5].text = AF.Sys.ReadString("Skill_boss","name" + AF.Lang[AF.LanguageSetting],20);
			Skill_detail[5].text = AF.Sys.ReadString("Skill_boss","detail" + AF.Lang[AF.LanguageSetting],  20);
			Price[5].text = AF.Sys.ReadInt("Skill_boss","price", 20).ToString();
			Price[5].transform.parent.GetComponent<Button>().interactable = true;
		}

		unlockedExtra = true;
		// Row 6 counts as owned unless CraftList[10][12] is the string "0".
		if (AF.User.CraftList[10][12] == 0.ToString())
		{unlockedExtra = false;}
		else {unlockedExtra = true;	}
		if (unlockedExtra)
		{
			Skill_name[6].text = AF.Sys.ReadString("Skill_boss","name" + AF.Lang[AF.LanguageSetting],21);
			Skill_detail[6].text = AF.Sys.ReadString("Skill_boss","detail" + AF.Lang[AF.LanguageSetting],  21);
			Price[6].text = AF.Sys.ReadString("Shop_item_purchase","name" + AF.Lang[AF.LanguageSetting],7);
			Price[6].transform.parent.GetComponent<Button>().interactable = false;
			
		}
		else
		{
			Skill_name[6].text = AF.Sys.ReadString("Skill_boss","name" + AF.Lang[AF.LanguageSetting],21);
			Skill_detail[6].text = AF.Sys.ReadString("Skill_boss","detail" + AF.Lang[AF.LanguageSetting],  21);
			Price[6].text = AF.Sys.ReadInt("Skill_boss","price", 21).ToString();
			Price[6].transform.parent.GetComponent<Button>().interactable = true;
		}
	}
	/// <summary>
	/// itemID is the skill group for 0–4, and 5 and 6 are the extra rows. Every path returns
	/// unchanged when the skill is owned or money is short; otherwise it pays, saves and calls
	/// Reset to refresh.
	/// </summary>
	public void Purchase(int itemID)
	{
		if (itemID == 5)
		{
		if (AF.User.Exist("user_data","BossSkills" + itemID.ToString(),0)) return;
			// Price row 15+itemID is 20 for itemID 5 and 21 for itemID 6, the rows Reset shows for
			// them.
			int price = AF.Sys.ReadInt("Skill_boss","price",15 + itemID);
		if (AF.MC.getmoney() < price) return;
		AF.MC.setmoney(AF.MC.getmoney()-price);
		// Only the key's existence is checked later, so the stored 0 just marks ownership.
		AF.User.WriteInt("user_data","BossSkills" + itemID.ToString(),0,0);
		Reset();
			return;
		}
		if (itemID == 6)
		{
			if (AF.User.CraftList[10][12] != 0.ToString()) return;
			int price = AF.Sys.ReadInt("Skill_boss","price",15 + itemID);
			if (AF.MC.getmoney() < price) return;
			AF.MC.setmoney(AF.MC.getmoney()-price);
			AF.User.CraftList[10][12] = 1.ToString();
			Reset();
			return;
		}
		int nextTier = 0;
		// Buys the next tier; nextTier stays 0 when nothing is saved yet. No tier-4 guard exists
		// here, since Reset disables that button.
		if (! AF.User.Exist("user_data","BossSkills" + itemID.ToString(),0))
		{nextTier = 0;}
		else { nextTier = AF.User.ReadInt("user_data","BossSkills" + itemID.ToString(),0) + 1 ; }
		// Price row itemID*4+nextTier: group 2 with tier 0 saved gives nextTier 1 and row 9.
		int tierPrice = AF.Sys.ReadInt("Skill_boss","price", itemID*4 + nextTier);
		if (AF.MC.getmoney() < tierPrice) return;
		AF.MC.setmoney(AF.MC.getmoney()-tierPrice);
		AF.User.WriteInt("user_data","BossSkills" + itemID.ToString(),0, nextTier);
		// Group 4 also sets CraftingNumber to (nextTier+1)*2, from 2 at tier 0 to 8 at tier 3.
		if (itemID == 4) AF.User.WriteInt("user_data","CraftingNumber",0,(nextTier + 1)*2);
		Reset();
	}
}
