/*
 * Fills a skill-choosing panel that runs in one of two modes set by enemy: an enemy book grouped
 * by magic type, or a skill list for the stuff StuffID grouped into four skill ranges. Reset works
 * out which groups have content, labels and tags the matching tab buttons, then calls ChangeTab,
 * which locks the picked button and hands its SkillCode to DS. DisplaySkillDetail fills the detail
 * panel and stores DisplayingSkillID, the value that HardButtonClick, ShowEnemyMaterial and
 * ChangeSkill later read. ChangeSkill writes that skill into slot SkillPo of the stuff and
 * refreshes the stuff detail panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Data;

public class UI_Skill : MonoBehaviour {
	public int StuffID;
	/// <summary>
	/// Skill slot being replaced; ChangeSkill writes to column 13 plus this value of the stuff's
	/// row.
	/// </summary>
	public int SkillPo;
	public Text title;
	/// <summary>
	/// Tab buttons: skill mode fills them from index 0, enemy mode from index 4, one per non-empty
	/// group in ascending code order.
	/// </summary>
	public List<GameObject> Buttons;
	public DisplaySkills DS;
	public Text skillName;
	public Text skillCode;
	public Text skillDetail;
	public Image skillImage;
	/// <summary>
	/// Last ID passed to DisplaySkillDetail; in enemy mode HardButtonClick moves it between the
	/// base ID and the base plus 100.
	/// </summary>
	public int DisplayingSkillID;
	public Text skillExp;
	/// <summary>
	/// true時為圖鑑模式
	/// </summary>
	public bool enemy;
	public GameObject enemyDisplay;
	public GameObject skillDisplay;
	public List<Text> enemy_texts;
	public List<Image> enemy_images;
	public GameObject HardButton;


	public void Reset()
	{
		if(enemy == true)
		{
			title.text = AF.MC.GetString(63);

			enemyDisplay.SetActive(true);
			skillDisplay.SetActive(false);

			// One flag per magic value 0–6; an enemy's magic value indexes it directly.
			List<bool> SkillNotNone = new List<bool>();
			for(int i=0;i<7;i++)
			{
				SkillNotNone.Add(false);
			}
			foreach(var ss in Buttons)
			{
				ss.SetActive(false);
			}
			// Enemies 0–78 and, below, 178 are the IDs checked; only those present in the user's
			// EnemyAvailable table mark their magic group.
			for(int i=0;i<79;i++)
			{
				if(AF.User.Exist("EnemyAvailable","available",i) == true)
				{
					int magic = AF.Sys.ReadInt("enemy","magic",i);
					SkillNotNone[magic] = true;
				}
			}
			if(AF.User.Exist("EnemyAvailable","available",178) == true)
			{
				int magic = AF.Sys.ReadInt("enemy","magic",178);
				SkillNotNone[magic] = true;
			}
			// t counts shown tabs, so groups pack from Buttons[4] without gaps: with magic values
			// 0 and 3 present, Buttons[4] gets code 0 and Buttons[5] gets code 3.
			int t = 0;
			for(int s=0;s<7;s++)
			{
				if(SkillNotNone[s] == true)
				{
					Buttons[t+4].SetActive(true);
					// Magic 0 uses a fixed white label; other values use string 4+s and
					// MagicColor[s-1], divided by 255 to reach Color's range.
					if(s==0)
					{
						Buttons[t+4].GetComponentInChildren<Text>().text = AF.MC.GetString(44);
						Buttons[t+4].GetComponentInChildren<Text>().color = Color.white;
					}
					else
					{
						Buttons[t+4].GetComponentInChildren<Text>().text = AF.MC.GetString(4+s);
						Buttons[t+4].GetComponentInChildren<Text>().color = AF.MagicColor[s-1]/255;
					}
					Buttons[t+4].GetComponent<SkillTabButton>().SkillCode = s;
					t++;
				}
			}
			// Index 4 is the first enemy tab slot.
			ChangeTab(4);
		}
		else
		{
			if(AF.User.ReadInt("user_data","tutorial",0) == 8)
				AF.MC.SetTutorUI(21);



			title.text = AF.MC.GetString(56);

			enemyDisplay.SetActive(false);
			skillDisplay.SetActive(true);

			List<bool> SkillNotNone = new List<bool>();
			for(var i =0;i<4;i++)
			{
				SkillNotNone.Add(false);
			}
			foreach(var ss in Buttons)
			{
				ss.SetActive(false);
			}
			// A skill counts as learned when its stuff_skill value for this stuff is 999; its ID
			// then marks whichever range from SkillCode[j] up to SkillCode[j+1] holds it, so
			// SkillCode needs at least five bounds.
			for(int i=0;i<500;i++)
			{
				if(AF.User.Exist("stuff_skill","stuff"+StuffID.ToString(),i) == true)
				{
					if(AF.User.ReadInt("stuff_skill","stuff"+StuffID.ToString(),i) == 999)
					{
						for(int j=0;j<4;j++)
						{
							if(SkillNotNone[j] == false)
							{
								if(i>=AF.SkillCode[j] && i<AF.SkillCode[j+1])
								{
									SkillNotNone[j] = true;
								}
							}
						}
					}	
				}
				
			}

			// Skills granted by equipped gear open their group too, even when not learned.
			List<int> Equiqments_skills = AF.UI_s.StuffEquipmentSkill(StuffID);
			foreach(var each_s in Equiqments_skills)
			{
				for(int j=0;j<4;j++)
				{
					if(each_s>=AF.SkillCode[j] && each_s<AF.SkillCode[j+1])
					{
						SkillNotNone[j] = true;
					}
				}
			}


			// Same packing as enemy mode but from Buttons[0]; labels come from strings 93 to 96 by
			// group.
			int q = 0;
			for(int i =0;i<4;i++)
			{
				if(SkillNotNone[i])
				{
					Buttons[q].SetActive(true);
					Buttons[q].GetComponentInChildren<Text>().text = AF.MC.GetString(93+i);
					Buttons[q].GetComponent<SkillTabButton>().SkillCode = i;
					q++;
				}
			}

			// With no group at all there is nothing to choose, so a message is shown and the panel
			// closes before ChangeTab is reached.
			if(SkillNotNone[0] == false && SkillNotNone[1] == false && SkillNotNone[2] == false && SkillNotNone[3] == false)
			{
				AF.MC.ShowOverallUI(AF.MC.GetString(47),AF.MC.GetString(27),AF.MC.GetString(18));
				this.Close();
				return;
			}

			ChangeTab(0);
		}




	}
	
	/// <summary>
	/// TabID is a button index, not a skill code; every button is re-enabled first so only the
	/// chosen one stays locked as the current tab.
	/// </summary>
	public void ChangeTab(int TabID)
	{
		foreach(var i in Buttons)
		{
			i.GetComponent<Button>().interactable = true;
		}
		Buttons[TabID].GetComponent<Button>().interactable = false;

		DS.Display(Buttons[TabID].GetComponent<SkillTabButton>().SkillCode);
	}

	/// <summary>
	/// In enemy mode skillID is an enemy ID filling enemy_texts and enemy_images; in skill mode it
	/// fills the skill fields and shows progress for the stuff open in the stuff detail panel.
	/// </summary>
	public void DisplaySkillDetail(int skillID)
	{
		if(enemy == true)
		{
			DisplayingSkillID = skillID;
			enemy_images[0].sprite = AF.item.Enemys[skillID];
			enemy_texts[0].text = AF.Sys.ReadString("enemy","name"+AF.Lang[AF.LanguageSetting],skillID);

			int magic = AF.Sys.ReadInt("enemy","magic",skillID);
			if(magic==0)
			{
				enemy_texts[1].text = AF.MC.GetString(44);
				enemy_texts[1].color = Color.white;
			}
			else
			{
				enemy_texts[1].text = AF.MC.GetString(4+magic);
				enemy_texts[1].color = AF.MagicColor[magic-1]/255;
			}

			enemy_texts[2].text = AF.Sys.ReadString("enemy","detail"+AF.Lang[AF.LanguageSetting],skillID);


			ShowEnemyMaterial();
	

			HardButton.SetActive(false);

			// The hard toggle appears only for enemy IDs 1–77 whose ID plus 100 is recorded in
			// EnemyAvailable, and it starts on the base ID with label 37.
			if(skillID > 0 && skillID < 78)
				if(AF.User.IDExist("EnemyAvailable",skillID+100))
				{
					HardButton.SetActive(true);
					HardButton.GetComponentInChildren<Text>().text = AF.MC.GetString(37);
				}
			}
		else
		{
			skillName.text = AF.Sys.ReadString("Skill","name"+AF.Lang[AF.LanguageSetting],skillID);
			
			// Group label comes from the range holding skillID; an ID outside every range leaves
			// the previous text.
			for(int i=0;i<4;i++)
			{
				if(skillID >= AF.SkillCode[i] && skillID < AF.SkillCode[i+1])
				{
					skillCode.text = AF.MC.GetString(12+i);
				}
			}
			
			skillImage.sprite = AF.item.Skills[skillID];
			skillDetail.text = AF.Sys.ReadString("Skill","detail"+AF.Lang[AF.LanguageSetting],skillID);
			
			DisplayingSkillID = skillID;



			//skillExp
			int stuffID = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
			int nValue = 0;

			if(AF.User.Exist("stuff_skill","stuff"+stuffID.ToString(),skillID) == true)
			{
				nValue = AF.User.ReadInt("stuff_skill","stuff"+stuffID.ToString(),skillID);
			}
			else
			{
				nValue = 0;
			}
			
			// 999 marks a learned skill, shown in yellow with a fixed string; otherwise current
			// EXP over the skill's exp column, e.g. EXP 40 / 100.
			if(nValue == 999)
			{
				skillExp.text = AF.MC.GetString(28);
				skillExp.color = Color.yellow;
			}
			else
			{
				skillExp.text = "EXP "+nValue.ToString()+" / "+AF.Sys.ReadInt("Skill","exp",skillID);
				skillExp.color = Color.white;
			}
		}

	}

	/// <summary>
	/// Fills three material slots for DisplayingSkillID, so it shows base or plus-100 drops
	/// depending on HardButtonClick; images start at index 1 and texts at 3 because lower indexes
	/// hold the enemy header. A slot is revealed only when the user's count for it is above zero.
	/// </summary>
	private void ShowEnemyMaterial()
	{
		for(int i=0;i<3;i++)
		{
			if(AF.User.Exist("EnemyAvailable","item"+i.ToString(),DisplayingSkillID) && AF.User.ReadInt("EnemyAvailable","item"+i.ToString(),DisplayingSkillID) > 0)
				{

					int materialID = AF.Sys.ReadInt("enemy","item"+i,DisplayingSkillID);
					enemy_images[i+1].sprite = AF.item.GearList[materialID];
					enemy_texts[3+i].text = AF.Sys.Gear[materialID][1+AF.LanguageSetting];
				}
				else
				{
					enemy_images[i+1].sprite = AF.item.sprite_unknow;
					enemy_texts[3+i].text = AF.MC.GetString(91);
				}
		}
	}

	/// <summary>
	/// Flips between base and plus-100 IDs; since DisplaySkillDetail offers the button only for IDs
	/// under 78, a value below 100 means the base ID.
	/// </summary>
	public void HardButtonClick()
	{
		if(DisplayingSkillID < 100)
		{
			DisplayingSkillID += 100;
			HardButton.GetComponentInChildren<Text>().text = AF.MC.GetString(35);
			ShowEnemyMaterial();
		}
		else
		{
			DisplayingSkillID -= 100;
			HardButton.GetComponentInChildren<Text>().text = AF.MC.GetString(37);
			ShowEnemyMaterial();
		}
	}

	/// <summary>
	/// Refuses a skill the stuff already holds in any slot; otherwise the slot's current skill is
	/// unequipped before the new ID is written.
	/// </summary>
	public void ChangeSkill()
	{
		var b = AF.StuffDB.StuffSkills(StuffID);
		if(b.Contains(DisplayingSkillID))
		{
			AF.MC.ShowOverallUI(AF.MC.GetString(47),AF.MC.GetString(50),AF.MC.GetString(18));
			return;
		}
		
		AF.UI_s.UnEquipSkill(SkillPo,StuffID);
		AF.User.Stuff[StuffID][13+SkillPo] = DisplayingSkillID.ToString();

		// Skill 203 clears gear: Onuse holds five slots per stuff at StuffID*5+slot; slot 1 is
		// removed whenever filled, slot 0 only when its gear ID is at or past GearCode[7] or its
		// gear column 16 equals 2.
		if(DisplayingSkillID == 203)
		{
			if(AF.User.Onuse[StuffID*5+1] != null)
			{
				AF.UI_s.UnEquipGear(StuffID,1);
			}
			if(AF.User.Onuse[StuffID*5] != null)
			{
				int a = int.Parse(AF.User.Onuse[StuffID*5][0]);
				if(a >= AF.GearCode[7])
					AF.UI_s.UnEquipGear(StuffID,0);
				else if(int.Parse(AF.Sys.Gear[a][16]) == 2)
					AF.UI_s.UnEquipGear(StuffID,0);
			}
		}
				
		AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().Reset();

		// At tutorial step 8 this change advances the tutorial to step 9 and hides both stuff
		// panels.
		if(AF.User.ReadInt("user_data","tutorial",0) == 8)
		{
			AF.User.WriteInt("user_data","tutorial",0,9);
			AF.MC.SetTutorUI(23);
			AF.UI_s.tutorial(5);
			AF.UI_s.Stuff_detail.SetActive(false);
			AF.UI_s.Stuff_Overview.SetActive(false);
		}

		this.Close();
	}
	
	public void Close()
	{
		if(enemy == true)
			AF.UI_s.Book_new.SetActive(false);
		
		this.gameObject.SetActive(false);
	}
}
