/*
 * Shows the detail panel for the stuff at stuffID: Reset rebuilds everything from AF.User, AF.Sys
 * and a StuffClass filled by AF.StuffDB, so it is called again whenever stuffID or the stuff's
 * data changes, as NextStuff, LastStuff and the skill panel's ChangeSkill do. Reset decides which
 * gear and skill buttons can be pressed, then draws name, portrait, description, six attributes
 * with bonus and EXP bars, five gear slots and the skill slots. ElementDetailDisplay swaps the
 * gear images for a table of per-element attack and defense ranges and back.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class UI_StuffDetail : MonoBehaviour {
	public int stuffID;
	public Image stuff_dis;
	public List<Text> attribute;
	public List<Text> attribute_added;
	public List<Image> attribute_exp;//0HP1STR2DEX3INT4VIT5AGI
	public List<SpriteRenderer> EquipImage;
	public List<Text> EquipText;
	public List<Image> SkillImage;
	public List<Text> SkillText;
	public GameObject ElementDetail;
	public Text button_text;
	public List<Text> ElementText;
	public List<Text> ElementValue;
	public List<GameObject> Skills;
	public List<Button> GearButtons;
	public List<Button> SkillButtons;
	public GameObject LittleSign;
	public InputField Inputf;
	public GameObject Sign;
	public Text Detail;

	/// <summary>
	/// Placeholder sprites for empty gear and skill slots, one per slot index.
	/// </summary>
	public List<Sprite> GearSigns;
	public List<Sprite> SkillSigns;
	public void Reset()
	{
		foreach(var ss in EquipImage)
		{
			ss.gameObject.SetActive(true);
		}

		// Tutorial step 7 locks skill buttons only and leaves gear buttons as they were; step 8
		// locks gear and unlocks skill; any other step unlocks both.
		if(AF.User.ReadInt("user_data","tutorial",0) == 7)
		{
			AF.MC.SetTutorUI(17);

			foreach(var ss in SkillButtons)
			{
				ss.interactable = false;
			}
		}
		else if(AF.User.ReadInt("user_data","tutorial",0) == 8)
		{
			AF.MC.SetTutorUI(20);

			foreach(var ss in GearButtons)
			{
				ss.interactable = false;
			}
			
			foreach(var ss in SkillButtons)
			{
				ss.interactable = true;
			}
		}
		else
		{
			foreach(var ss in SkillButtons)
			{
				ss.interactable = true;
			}
			foreach(var ss in GearButtons)
			{
				ss.interactable = true;
			}
		}
		//if stuff some status don't show the button function
		var hays = GameObject.FindGameObjectsWithTag("hay");
		// Runs after the tutorial rules so it overrides them: if any object tagged hay is crafting
		// with this stuff, every gear and skill button is locked.
		foreach(var each_hay in hays)
		{
			if(each_hay.GetComponent<CraftControl>().StuffID == stuffID && each_hay.GetComponent<CraftControl>().crafting == true)
			{
				foreach(var ss in SkillButtons)
				{
					ss.interactable = false;
				}
				foreach(var ss in GearButtons)
				{
					ss.interactable = false;
				}
			}
		}





		ElementDetail.SetActive(false);

		// The current name sits in column 0 of the stuff's row, the same column ChangeName writes.
		Inputf.transform.FindChild("Placeholder").GetComponent<Text>().text = AF.User.Stuff[stuffID][0];

		stuff_dis.sprite = AF.item.Character[stuffID];

		StuffClass Stuff = new StuffClass();
		AF.StuffDB.PutDBinStuff(ref Stuff,stuffID);
		Detail.text = AF.Sys.ReadString("stuff","detail"+AF.Lang[AF.LanguageSetting],stuffID);
		// Language 0 gets a smaller description font than the other languages.
		if(AF.LanguageSetting == 0)
			Detail.fontSize = 10;
		else
			Detail.fontSize = 12;



		Sign.SetActive(false);
		// The sign shows only when stuff_enemy entry 178 for this stuff exists and is above zero.
		if(AF.User.Exist("stuff_enemy","stuff"+stuffID.ToString(),178) == true)
		{
			if(AF.User.ReadInt("stuff_enemy","stuff"+stuffID.ToString(),178) > 0)
			{
				Sign.SetActive(true);
			}
		}

		// Base value O goes to attribute[i+2], and the bonus from A appears only when positive: O
		// 10 and A 13 show +3 in green.
		for(int i=0;i<6;i++)
		{
			int O = Stuff.Attribute_o[i];
			int A = Stuff.Attribute[i];
			
			if(A>O)
			{
				attribute_added[i].gameObject.SetActive(true);
				attribute_added[i].text = "+"+(A-O).ToString();
				attribute_added[i].color = Color.green;
			}
			else
			{
				attribute_added[i].gameObject.SetActive(false);
			}
			
			attribute[i+2].text = O.ToString();

			// User EXP for attribute i is in column 2+i*2, so columns 2, 4 … 12; HP uses its own
			// requirement formula, and the bar fills by user EXP over requirement.
			int user_exp = int.Parse(AF.User.Stuff[stuffID][2+i*2]);
			int need_exp = 0;
			if(i == 0)
				need_exp = AF.fomula.HPEXP(O);
			else
				need_exp = AF.fomula.Exp(O);//0HP1STR2DEX3INT4VIT5AGI
			attribute_exp[i].fillAmount = (float)user_exp/need_exp;
			attribute_exp[i].color = Color.green;
		}

		// Gear slot i of this stuff lives in Onuse[stuffID*5+i]; column 0 is the gear ID, and a
		// column 5 above zero adds an outline colored by MagicColor[value-1].
		for(int i=0;i<5;i++)
		{
			EquipImage[i].GetComponent<SpriteOutline>().enabled = false;

			if(AF.User.Onuse[stuffID*5+i] != null)
			{
				EquipImage[i].sprite = AF.item.GearList[int.Parse(AF.User.Onuse[stuffID*5+i][0])];
				if(int.Parse(AF.User.Onuse[stuffID*5+i][5]) > 0)
				{
					EquipImage[i].GetComponent<SpriteOutline>().enabled = true;
					EquipImage[i].GetComponent<SpriteOutline>().color = AF.MagicColor[int.Parse(AF.User.Onuse[stuffID*5+i][5])-1]/255;
				}
				
				GearClass Gear = new GearClass();
				AF.UI_s.PutOnuseToGear(stuffID*5+i,ref Gear);
				EquipText[i].text = AF.fomula.GearNameGenerater(Gear);
			}
			else
			{
				EquipImage[i].sprite = GearSigns[i];
				EquipText[i].text = AF.MC.GetString(48);
			}
		}

		List<int> a = AF.StuffDB.StuffSkills(stuffID);
		for(int i=0;i<5;i++)
		{
			Skills[i].SetActive(false);
		}
		// Column 18 gives how many skill slots show; a skill entry of 999 is an empty slot drawn
		// with its placeholder, and a learned skill, one whose stuff_skill value is 999, gets a
		// yellow rich-text name.
		for(int i=0;i<int.Parse(AF.User.Stuff[stuffID][18]);i++)
		{
			
			Skills[i].SetActive(true);
			if(a[i] != 999)
			{
				SkillImage[i].sprite = AF.item.Skills[a[i]];
				if(AF.User.ReadInt("stuff_skill","stuff"+stuffID.ToString(),a[i]) == 999)
				{
					SkillText[i].text = "<color=#ffff00ff>"+AF.Sys.ReadString("Skill","name"+AF.Lang[AF.LanguageSetting],a[i])+"</color>";
				}
				else
				{
					SkillText[i].text = AF.Sys.ReadString("Skill","name"+AF.Lang[AF.LanguageSetting],a[i]);
				}
			}
			else
			{
				SkillImage[i].sprite = SkillSigns[i];
				SkillText[i].text = AF.MC.GetString(49);
			}
		}

		// Renaming is enabled only once user_data has a BossSkills5 entry.
		if(AF.User.Exist("user_data","BossSkills5",0) == true)
		{
			Inputf.interactable = true;
			LittleSign.SetActive(true);
		}
		else
		{
			Inputf.interactable = false;
			LittleSign.SetActive(false);
		}
		

	}
	
	public void Close()
	{
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Closing shows the gear images again; opening hides them and fills fourteen rows from a
	/// freshly built StuffClass.
	/// </summary>
	public void ElementDetailDisplay()
	{
		if(ElementDetail.activeSelf)
		{
			ElementDetail.SetActive(false);
			button_text.text = AF.MC.GetString(22);
			foreach(var ss in EquipImage)
			{
				ss.gameObject.SetActive(true);
			}
		}
		else
		{
			foreach(var ss in EquipImage)
			{
				ss.gameObject.SetActive(false);
			}

			StuffClass Stuff = new StuffClass();
			AF.StuffDB.PutDBinStuff(ref Stuff,stuffID);

			ElementDetail.SetActive(true);
			button_text.text = AF.MC.GetString(18);
			
			for(int i=0;i<6;i++)
			{
				int min=0,max=0;
				
				ElementText[i].text = AF.MC.GetString(5+i)+AF.MC.GetString(320);
				ElementText[i].color = AF.MagicColor[i]/255;
				// Element numbering here starts at 1, so row i matches magic i+1; both magic
				// attack slots add in when they share the element, e.g. magic0 and magic1 both 2
				// put MATKmin0+MATKmin1 into row 1.
				if(Stuff.magic0 == (i+1)) 
				{
					min += Stuff.MATKmin0;
					max += Stuff.MATKmax0;
				}
				if(Stuff.magic1 == (i+1)) 
				{
					min += Stuff.MATKmin1;
					max += Stuff.MATKmax1;
				}
				

				ElementValue[i].text = min.ToString()+" - "+max.ToString();
			}
			
			// Rows 6–11 show per-element defense from MDEFmin and MDEFmax; rows 12 and 13 use
			// string 322 with the attack or defense suffix and show combined physical attack and
			// plain defense.
			for(int i=6;i<12;i++)
			{

				ElementText[i].text = AF.MC.GetString(5+i-6)+AF.MC.GetString(321);
				ElementText[i].color = AF.MagicColor[i-6]/255;
				ElementValue[i].text = Stuff.MDEFmin[i-6].ToString()+" - "+Stuff.MDEFmax[i-6].ToString();
			}
			ElementText[12].text = AF.MC.GetString(322)+AF.MC.GetString(320);
			ElementText[13].text = AF.MC.GetString(322)+AF.MC.GetString(321);
			ElementValue[12].text = (Stuff.ATKmin0+Stuff.ATKmin1).ToString()+" - "+(Stuff.ATKmax0+Stuff.ATKmax1).ToString();
			ElementValue[13].text = Stuff.DEFmin.ToString()+" - "+Stuff.DEFmax.ToString();

		}

	}

	/// <summary>
	/// Writes the typed text straight into column 0; the placeholder shows it after the next Reset.
	/// </summary>
	public void ChangeName()
	{
		string newName = Inputf.text;
		AF.User.Stuff[stuffID][0] = newName;
	}

	public void SignClicked()
	{
		AF.MC.ShowOverallUI(AF.MC.GetString(282), AF.MC.GetString(283),AF.MC.GetString(74));
	}

	public void NextStuff()
	{
		// Searches forward from the next index for a non-null entry; on a null last entry i is set
		// to -1 so the increment wraps to 0. With 4 entries, stuffID 3 and entry 0 null, it checks
		// 0 then picks 1; a lone non-null entry finds itself after a full lap.
		for(int i=(stuffID+1)%AF.User.Stuff.Length;i<AF.User.Stuff.Length;i++)
		{
			if(AF.User.Stuff[i] != null)
			{
				stuffID = i;
				break;
			}
			else if(i == AF.User.Stuff.Length - 1)
			{
				i=-1;
			}
		}
		Reset();
	}
	
	public void LastStuff()
	{
		// Mirror of NextStuff: starts one below stuffID modulo the length, and a null entry 0 sets
		// i to the length so the decrement wraps to the last index.
		for(int i=(stuffID+AF.User.Stuff.Length-1)%AF.User.Stuff.Length;i>=0;i--)
		{
			if(AF.User.Stuff[i] != null)
			{
				stuffID = i;
				break;
			}
			else if(i == 0)
			{
				i=AF.User.Stuff.Length;
			}
		}
		Reset();
	}
}
