/*
 * Runs the main scene: on start it fills the message buffer, shows the saved money, spawns the
 * equipped pet, resumes the tutorial from the stage saved in user_data, and rolls a fresh random
 * mission. Nearly all game state it touches lives in AF.User (player tables) and AF.Sys (read-only
 * game data), with AF.UI_s as the scene UI. Mission, cost and reward data are '@'-separated
 * strings whose tokens begin with a kind letter. ResetRandomMission writes a generated requirement
 * and price to PlayerPrefs, and ReceiveMissionReword reads them back when called with MissionID
 * -1. Update shows the newest buffered message and keeps one shop button under the pet.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Its own state is the message buffer and the pet instance. Everything else is read and written
/// through the shared AF tables.
/// </summary>
public class MainControl : MonoBehaviour 
{
	public GameObject Overall_UI;
	/// <summary>
	/// Parallel to Info_color: the same index holds a message and its colour. PutStringintoInfo
	/// caps both at 20 entries, and only the last entry is ever displayed.
	/// </summary>
	List<string> Infos;
	List<Color> Info_color;
	public GameObject Boss;
	public TutorUI Tutor;
	public NPCmoveInAndTalk NPC;
	/// <summary>
	/// Set by CreatePet. Update follows this instance each frame while it is non-null.
	/// </summary>
	public GameObject Pet;


	void Start ()
	{
		// Both lists must exist before RenewInfo below and before the first Update, because both
		// index into them.
		Infos = new List<string>();
		Info_color = new List<Color>();

		RenewInfo(AF.MC.GetString(90));

		AF.UI_s.money.text = getmoney().ToString ();

		CreatePet();

		// Hidden first so that RollEvent decides whether any tutorial step turns it back on.
		AF.UI_s.Tutor_UI.SetActive(false);

		RollEvent();

		// Runs on every start, so the random mission and its PlayerPrefs keys are regenerated each
		// time the scene loads.
		ResetRandomMission();
	}

	public void ShowTutorial(int first, int last)
	{
		StartCoroutine(ShowTutorialIE(first, last));
	}

	/// <summary>
	/// Shows tutor steps first through last. When first is 7 or last is 34, each step is shown and
	/// then held 3 seconds; otherwise it waits 5 seconds before each step. For (33, 34): show 33,
	/// wait 3, show 34, wait 3, then save stage 99.
	/// </summary>
	IEnumerator ShowTutorialIE(int first, int last)
	{
		for (int i = first; i <= last; i++)
		{
			if (first == 7 || last == 34)
			{
				AF.MC.SetTutorUI(i);
				yield return new WaitForSeconds(3);
			}
			else
			{
				yield return new WaitForSeconds(5);
				AF.MC.SetTutorUI(i);
			}
		}
		if (last == 34)
		{
			// Stage 99 falls through to the final else in RollEvent, so the tutor panel stays
			// closed on later starts.
			AF.User.WriteInt("user_data", "tutorial", 0, 99);
		}
	}

	/// <summary>
	/// Resumes the tutorial from the stage in user_data.tutorial row 0. Each stage picks a UI
	/// tutorial panel and a tutor step id. Stages above 11, such as 99 or 100, close the tutor UI.
	/// </summary>
	void RollEvent()//in begginging
	{
		int tutorial = AF.User.ReadInt("user_data", "tutorial", 0);
		if (tutorial == 0)
		{
			// At stage 0, a player who already has money skips straight to the stage-1 layout.
			if (AF.MC.getmoney() > 0)
			{
				//skip
				AF.UI_s.tutorial(0);
				SetTutorUI(2);
			}
			else
			{
				// Ensures mission 0 exists, inserted with state 1, and fires event 0 unless
				// mission 0 is already at state 2.
				if (!AF.User.IDExist("Mission", 0))
				{
					AF.User.InsertInto("Mission", new string[]{0.ToString(), 1.ToString()});
					AF.EC.Act(0);
				}
				else
				{
					if (AF.User.ReadInt("Mission", "mission", 0) != 2)
					{
						AF.EC.Act(0);
					}
				}
				AF.UI_s.tutorial(0);
			}
		}
		else if (tutorial == 1)//go.in-first-time
		{
			AF.UI_s.tutorial(0);
			SetTutorUI(2);
		}
		else if (tutorial == 2)//storage-cabinet
		{
			AF.UI_s.tutorial(1);
			SetTutorUI(3);
		}
		else if (tutorial == 3)//workbench-towel
		{
			AF.UI_s.tutorial(2);
			SetTutorUI(5);
		}
		else if (tutorial == 4)//motive-bed
		{
			AF.UI_s.tutorial(3);
			SetTutorUI(11);
			SetTutorUI(10);
		}
		else if (tutorial == 5)//bed
		{
			AF.UI_s.tutorial(0);
			SetTutorUI(12);
		}
		else if (tutorial == 6)//go-out
		{
			AF.UI_s.tutorial(4);
			SetTutorUI(13);
		}
		else if (tutorial == 7)//gotsuhuri
		{
			AF.UI_s.tutorial(1);
			SetTutorUI(15);
		}
		else if (tutorial == 8)//gotsuhuri
		{
			AF.UI_s.tutorial(1);
			SetTutorUI(15);
		}
		else if (tutorial == 9)//gotsuhuri
		{
			AF.UI_s.tutorial(5);
			SetTutorUI(23);
		}
		else if (tutorial == 10)//game-develop
		{
			AF.UI_s.tutorial(3);
			SetTutorUI(32);
		}
		else if (tutorial == 11)//game-start
		{
			// The stage is saved as 99 right away, before the coroutine finishes, so an
			// interrupted run is not replayed on the next start.
			ShowTutorial(33, 34);
			AF.User.WriteInt("user_data", "tutorial", 0, 99);
		}
		else
		{
			CloseTutorUI();
		}
	}

	public int getmoney()
	{
		return AF.User.money;
	}

	/// <summary>
	/// Clamps at zero and refreshes the money label. Reward costs that exceed the balance leave 0,
	/// never a negative value.
	/// </summary>
	public void setmoney(int value)
	{
		if(value < 0)
		{
			value = 0;
		}
		AF.User.money = value;
		AF.UI_s.money.text = value.ToString();
	}

	void Update () 
	{
		if(Pet != null)
		{
			// Keeps shop button 25 eight units below the pet every frame.
			AF.UI_s.ShopItemButtons[25].transform.position = Pet.transform.position - new Vector3(0, 8, 0);
		}
		// Returns before indexing, because both lists start empty.
		if(Infos.Count == 0)return;
		AF.UI_s.Info.text = Infos[Infos.Count - 1];
		AF.UI_s.Info.color = Info_color[Info_color.Count - 1];
	}

	public void ShowOverallUI(string title, string main, string button)
	{
		Overall_UI.SetActive(true);
		Overall_UI.GetComponent<UI_overall>().title.text = title;
		Overall_UI.GetComponent<UI_overall>().main.text = main;
		Overall_UI.GetComponent<UI_overall>().button.text = button;
	}

	/// <summary>
	/// Only acts for a gear not yet in CraftAvailable. It also opens the gear-code cell whose
	/// column is the item name for the gear's type (Gear column 0) and whose row is the band from
	/// GetGearType.
	/// </summary>
	public void SetGearCraftAvailable(int gearID)
	{
		if (!AF.User.Exist("CraftAvailable", "available", gearID))
		{
			AF.User.InsertInto("CraftAvailable", new string[]{gearID.ToString(), 0.ToString()});
			if (!AF.User.Exist("CraftGearCodeAvailable", AF.ItemName[int.Parse(AF.Sys.Gear[gearID][0])], GetGearType(gearID)))
			{
				AF.User.WriteInt("CraftGearCodeAvailable", AF.ItemName[int.Parse(AF.Sys.Gear[gearID][0])], GetGearType(gearID), 0);
			}
		}
	}

	public string GetString(int ID)
	{
		return AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], ID);
	}

	/// <summary>
	/// Creates a missing cell as 0, adds the delta, then clamps at zero. For example, stored 3 with
	/// a change of -5 gives 0, and a missing cell with +2 gives 2.
	/// </summary>
	public void ChangeValue(string TableName, string ColumeName, int ID, int ValueChange)
	{
		if (!AF.User.Exist(TableName, ColumeName, ID))
		{
			AF.User.WriteInt(TableName, ColumeName, ID, 0);
		}
		int value = AF.User.ReadInt(TableName, ColumeName, ID);
		value = value + ValueChange;
		if (value < 0)
		{
			value = 0;
		}
		AF.User.WriteInt(TableName, ColumeName, ID, value);
	}

	/// <summary>
	/// Removes the value at DeleteID by shifting later values down one slot and nulling the last
	/// one. With size 4 and DeleteID 1: slot 1 gets slot 2, slot 2 gets slot 3, and slot 3 becomes
	/// null. An index past the end only logs a message.
	/// </summary>
	public void DeleteAndReorder(string TableName, string ColumeName, int DeleteID)
	{
		int size = AF.User.Count(TableName, ColumeName);
		if(DeleteID > size - 1)
		{
			Debug.Log("error:deleteAndReorder,out of range");
			return;
		}
		if(DeleteID == size - 1)
		{
			AF.User.WriteNull(TableName, ColumeName, DeleteID);
		}
		else
		{
			for (int i = DeleteID; i < size - 1; i++)
			{
				AF.User.WriteInt(TableName, ColumeName, i, AF.User.ReadInt(TableName, ColumeName, i + 1));
			}
			AF.User.WriteNull(TableName, ColumeName, size - 1);
		}
	}

	public void RenewInfo(string text)
	{
		PutStringintoInfo(text, Color.white);
	}

	public void RenewInfoColor(string text, Color Col)
	{
		PutStringintoInfo(text, Col);
	}

	/// <summary>
	/// Acts as a 20-entry sliding window. Once full, every entry moves down one, the oldest (index
	/// 0) is dropped, and the new message goes into index 19.
	/// </summary>
	void PutStringintoInfo(string text, Color col)
	{
		if(Infos.Count < 20)
		{
			Infos.Add(text);
			Info_color.Add(col);
		}
		else
		{
			for (int i = 0; i < 19; i++)
			{
				Infos[i] = Infos[i + 1];
				Info_color[i] = Info_color[i + 1];
			}
			Infos[19] = text;
			Info_color[19] = col;
		}
	}

	/// <summary>
	/// Inserts the adventure row and zeroes its played flag and its m0–m13, e0–e4 and b0–b1
	/// columns. IDs divisible by 4 also reset a choice column in user_data: id 8 resets AdvChoice2.
	/// </summary>
	public void UnlockAdvanture(int AdvID)
	{
		AF.User.InsertID("Advanture", AdvID);
		if (AdvID % 4 == 0)
		{
			AF.User.WriteInt("user_data", "AdvChoice" + (AdvID / 4).ToString(), 0, 0);
		}
		AF.User.WriteInt("Advanture", "AdvPlayed", AdvID, 0);//已經玩過，更新圖
		for (int i = 0; i < 14; i++)
		{
			AF.User.WriteInt("Advanture", "m" + i.ToString(), AdvID, 0);
		}
		for (int i = 0; i < 5; i++)
		{
			AF.User.WriteInt("Advanture", "e" + i.ToString(), AdvID, 0);
		}
		for (int i = 0; i < 2; i++)
		{
			AF.User.WriteInt("Advanture", "b" + i.ToString(), AdvID, 0);
		}
	}

	/// <summary>
	/// Walks the GearCode boundaries and takes the first band whose upper bound exceeds GearID.
	/// Unlike GetGearType it does not test the lower bound. If GearID is past the last boundary, no
	/// gear-code cell is written.
	/// </summary>
	public void UnlockCraft(int GearID)
	{
		AF.User.InsertInto("CraftAvailable", new string[]{GearID.ToString(), 0.ToString()});
		int type = int.Parse(AF.Sys.Gear[GearID][0]);
		for (int i = 0; i < AF.GearCode.Length - 1; i++)
		{
			if (GearID < AF.GearCode[i + 1])
			{
				if (!AF.User.Exist("CraftGearCodeAvailable", AF.ItemName[type], i))
				{
					AF.User.WriteInt("CraftGearCodeAvailable", AF.ItemName[type], i, 0);
				}
				return;
			}
		}
	}

	/// <summary>
	/// Column 18 of a stuff row is a counter that is raised by one per call and held at a maximum
	/// of 5. PutNewStuffIntoGame starts it at 2.
	/// </summary>
	public void UnlockStuffSkill(int stuffID)
	{
		int count = int.Parse(AF.User.Stuff[stuffID][18]);
		if (count < 5)
		{
			count ++;
			AF.User.Stuff[stuffID][18] = count.ToString();
		}
	}

	public void CreatePet()
	{
		int EquippedPet = AF.User.ReadInt("user_data", "Pet", 0);
		// The saved Pet value indexes the prefab array directly. The pet spawns at the world
		// origin.
		Pet = Instantiate(AF.item.Pets_prefab[EquippedPet], Vector3.zero, Quaternion.identity) as GameObject;
	}

	/// <summary>
	/// Claims a mission, where -1 means the PlayerPrefs random mission. The steps are: mark it
	/// claimed (state 1), open follow-up missions, force bond missions to 1, pay the requirement,
	/// grant each reward while building the notice text, show the dialog, then run the tutorial
	/// hooks for missions 0–2.
	/// </summary>
	public void ReceiveMissionReword(int MissionID)
	{
		if(MissionID != -1)
		{
			AF.User.WriteInt("Mission", "mission", MissionID, 1);//已禁止重複拿獎勵
		}

		if (AF.Sys.Exist("Mission", "mission", MissionID))
		{
			string nextMissions = AF.Sys.ReadString("Mission", "mission", MissionID);
			// Each token is one kind letter followed by an id. Remove(0, 1) drops the letter
			// without checking it, so "X12@X13" yields 12 and 13.
			string[] nextMissionTokens = nextMissions.Split(new Char[]{'@'});
			foreach (string item in nextMissionTokens)
			{
				int nextID = int.Parse(item.Remove(0, 1));
				if (nextID == 76)//76號任務 時空裂痕(76) 出現的必要條件 任務75 時空鑰匙 及 8 帶使命的防寒大衣
				{
					// Mission 76 opens only when missions 75 and 8 both exist at state 1. It is
					// never reset once present, while other follow-ups are inserted at 0 or reset
					// to 0.
					if (AF.User.Exist("Mission", "mission", 75) && AF.User.Exist("Mission", "mission", 8) && AF.User.ReadInt("Mission", "mission", 75) == 1 && AF.User.ReadInt("Mission", "mission", 8) == 1)
					{
						if (!AF.User.Exist("Mission", "mission", nextID))
						{
							AF.User.InsertInto("Mission", new string[]{nextID.ToString(), 0.ToString()});
						}
					}
				}
				else
				{
					if (!AF.User.Exist("Mission", "mission", nextID))
					{
						AF.User.InsertInto("Mission", new string[]{nextID.ToString(), 0.ToString()});
					}
					else
					{
						AF.User.WriteInt("Mission", "mission", nextID, 0);
					}
				}
			}
		}

		if (AF.Sys.Exist("Mission", "mission_bond", MissionID))
		{
			string bondMissions = AF.Sys.ReadString("Mission", "mission_bond", MissionID);
			string[] bondTokens = bondMissions.Split(new Char[]{'@'});
			foreach (string item in bondTokens)
			{
				// Bond missions are forced to state 1, whether or not they already exist.
				int bondID = int.Parse(item.Remove(0, 1));
				if (!AF.User.Exist("Mission", "mission", bondID))
				{
					AF.User.InsertInto("Mission", new string[]{bondID.ToString(), 1.ToString()});
				}
				else
				{
					AF.User.WriteInt("Mission", "mission", bondID, 1);
				}
			}
		}
		string requirement;
		if(MissionID == -1)
		{
			requirement = PlayerPrefs.GetString("RMRequirement");
		}
		else
		{
			requirement = AF.Sys.ReadString("Mission", "required", MissionID);
		}
		string[] requirementTokens = requirement.Split(new Char[]{'@'});
		// The first token's letter selects the cost: C is money, G is material id plus an amount
		// in the second token, W is storage items, and Z, S and K take nothing.
		char[] costToken = requirementTokens[0].ToCharArray();
		if (costToken[0] == 'Z' || costToken[0] == 'S')
		{
		}//措辞
		else if (costToken[0] == 'C')
		{
			int cost = int.Parse(requirementTokens[0].Remove(0, 1));
			setmoney(getmoney() - cost);
		}
		else if (costToken[0] == 'G')
		{
			int mat = int.Parse(requirementTokens[0].Remove(0, 1));
			int value = int.Parse(requirementTokens[1].Remove(0, 1));
			AF.User.Material[mat] = AF.User.Material[mat] - value;
		}
		else if (costToken[0] == 'W')
		{
			int type = int.Parse(requirementTokens[0].Remove(0, 1));
			int value = int.Parse(requirementTokens[1].Remove(0, 1));
			int remain = value;
			List<int> Target = new List<int> ();
			for (int i = 0; i < AF.User.Storage.Count; i++)
			{
				int storedType = int.Parse(AF.User.Storage[i][0]);
				if (storedType == type)
				{
					if (MissionID == 1)//determine which property of stuff
					{
						// Mission 1 counts matches but adds no targets, so it takes no items from
						// storage.
						remain --;
					}
					else
					{
						if (requirementTokens.Length == 2)
						{
							remain --;
							Target.Add(i);
						}
						else
						{
							bool Match = true;
							for (int j = 2; j < requirementTokens.Length; j++)
							{
								char[] condition = requirementTokens[j].ToCharArray();
								if (condition[0] == 'M')
								{
									int mod = int.Parse(requirementTokens[j].Remove(0, 1));
									if (int.Parse(AF.User.Storage[i][5]) != mod)
									{
										Match = false;
									}
								}
								else if (condition[0] == 'A')
								{
									int acc = int.Parse(requirementTokens[j].Remove(0, 1));
									if (int.Parse(AF.User.Storage[i][4]) < acc)
									{
										Match = false;
									}
								}
								else if (condition[0] == 'I')
								{
									int minI = int.Parse(requirementTokens[j].Remove(0, 1));
									if (int.Parse(AF.User.Storage[i][7]) < minI)
									{
										Match = false;
									}
								}
							}
							if (Match)
							{
								remain --;
								Target.Add(i);
							}
						}
					}
					if (remain <= 0)
					{
						break;
					}
				}
			}
			// Removes from the highest index down so that earlier target indices stay valid.
			for (int i = Target.Count - 1; i >= 0; i--)
			{
				AF.User.Storage.RemoveAt(Target[i]);
			}
			// Refreshes the storage UI and the chest full flags after items leave storage.
			AF.UI_s.NewSpaceMadeInStorage();
			AF.MC.CheckChestIsFull();
		}
		else if (costToken[0] == 'K')
		{
		}//materialSub

		string reward;
		if(MissionID == -1)
		{
			reward = PlayerPrefs.GetString("RMPrice");
		}
		else
		{
			reward = AF.Sys.ReadString("Mission", "reward", MissionID);
		}
		string[] rewardTokens = reward.Split(new Char[]{'@'});
		string notice = null;
		bool ShowBossUnlockedNotice = false;
		for (int i = 0; i < rewardTokens.Length; i++)
		{
			char[] token = rewardTokens[i].ToCharArray();
			if (token[0] == 'C')
			{
				if (notice != null)
				{
					notice = notice + "\n";
				}
				int value = int.Parse(rewardTokens[i].Remove(0, 1));
				setmoney(getmoney() + value);
				notice = notice + value.ToString() + " G";
			}
			else if (token[0] == 'G')
			{
				if (notice != null)
				{
					notice = notice + "\n";
				}
				string[] materialAndAmount = rewardTokens[i].Split(new Char[]{'^'});
				int mat = int.Parse(materialAndAmount[0].Remove(0, 1));
				int value = int.Parse(materialAndAmount[1]);
				AF.User.Material[mat] = AF.User.Material[mat] + value;
				// The material's display name is read from its Gear row at column 1 plus the
				// language setting.
				notice = notice + AF.Sys.Gear[mat][1 + AF.LanguageSetting] + " x " + value.ToString();
			}
			else if (token[0] == 'I')//stuff
			{
				if (notice != null)
				{
					notice = notice + "\n";
				}
				int id = AF.Sys.ReadInt("Mission", "people", MissionID);
				UnlockStuffSkill(id);
				// Language 0 puts a space between the name and the suffix string; other languages
				// join them directly.
				if (AF.LanguageSetting == 0)
				{
					notice = notice + AF.User.Stuff[id][0] + " " + AF.MC.GetString(186);
				}
				else
				{
					notice = notice + AF.User.Stuff[id][0] + AF.MC.GetString(186);
				}
			}
			else if (token[0] == 'R')//receipt
			{
				if (notice != null)
				{
					notice = notice + "\n";
				}
				int NewCraftID = int.Parse(rewardTokens[i].Remove(0, 1));
				NewReceiptAvailable(NewCraftID);
				notice = notice + AF.Sys.Gear[NewCraftID][1 + AF.LanguageSetting] + AF.MC.GetString(269);
			}
			else if (token[0] == 'D')//decoration
			{
				if (notice != null)
				{
					notice = notice + "\n";
				}
				int id = int.Parse(rewardTokens[i].Remove(0, 1));
				AF.User.WriteInt("user_data", "DecorationLock", 0, id);
				notice = notice + AF.MC.GetString(285);
			}
			else if (token[0] == 'S')
			{
				int id = int.Parse(rewardTokens[i].Remove(0, 1));
				PutNewStuffIntoGame(id);
				ShowBossUnlockedNotice = true;
			}
			else if (token[0] == 'A')
			{
				int id = int.Parse(rewardTokens[i].Remove(0, 1));
				UnlockAdvanture(id);
				if (notice != null)
				{
					notice = notice + "\n";
				}
				// id % 4 picks label string 35 + t. For t of 0 or 1 the label is green, for 2 or 3
				// it is red. For example, id 6 gives t 2, which is string 37 in red.
				int t = id % 4;
				string label = null;
				if (t <= 1)
				{
					label = "<color=#00ff00ff>" + "[" + AF.MC.GetString(35 + t) + "]" + "</color>";
				}
				else
				{
					label = "<color=#ff0000ff>" + "[" + AF.MC.GetString(35 + t) + "]" + "</color>";
				}
				notice = notice + AF.MC.GetString(182) + "<color=#00ff00ff>" + AF.Sys.ReadString("Advanture", "name" + AF.Lang[AF.LanguageSetting], id) + "</color>" + label;
			}
		}
		// Appended once after all tokens, however many S rewards were granted.
		if (ShowBossUnlockedNotice)
		{
			if (notice != null)
			{
				notice = notice + "\n";
			}
			notice = notice + "<color=#ff0000ff>" + AF.MC.GetString(178) + "</color>";
		}
		// Mission 10 replaces the reward notice with a fixed dialog and saves tutorial stage 100.
		if(MissionID == 10)
		{
			ShowOverallUI(AF.MC.GetString(270), AF.MC.GetString(271), AF.MC.GetString(74));
			AF.User.WriteInt("user_data", "tutorial", 0, 100);
		}
		else
		{
			ShowOverallUI(AF.MC.GetString(179), notice, AF.MC.GetString(74));
		}
		if(MissionID == 0)
		{
			AF.UI_s.tutorial(0);
			SetTutorUI(0);
		}
		else if(MissionID == 1)
		{
			AF.User.WriteInt("user_data", "tutorial", 0, 5);
			AF.UI_s.tutorial(0);
			SetTutorUI(12);
		}
		else if(MissionID == 2)
		{
			// Mission 2 stops any running tutor coroutine before starting steps 33–34, so two
			// sequences do not interleave.
			AF.User.WriteInt("user_data", "tutorial", 0, 11);
			AF.UI_s.tutorial(6);
			StopShowingTutor();
			ShowTutorial(33, 34);
		}
	}

	/// <summary>
	/// Acts only when the stuff slot is empty. The new 19-entry row is: localized name, then the
	/// stats from data columns 5–10 each followed by a 0, then five 999 values, then a skill
	/// counter of 2 at index 18. The row is saved and placed in the shop.
	/// </summary>
	public void PutNewStuffIntoGame(int stuffID)
	{
		List<string> stuffRow = AF.Sys.ReadLine("stuff", stuffID, 11);
		if(AF.User.Stuff[stuffID] == null)
		{
			AF.User.Stuff[stuffID] = new List<string> {stuffRow[1 + AF.LanguageSetting], stuffRow[5], 0.ToString(), stuffRow[6], 0.ToString(), stuffRow[7], 0.ToString(), stuffRow[8], 0.ToString(), stuffRow[9], 0.ToString(), stuffRow[10], 0.ToString(), 999.ToString(), 999.ToString(), 999.ToString(), 999.ToString(), 999.ToString(), 2.ToString()};
			AF.User.WriteStuff();
			PutStuffIntoGame(stuffID);
		}
	}

	/// <summary>
	/// For stuff 2 at tutorial stage 2, the stage advances to 3 and the overview closes. Then 4
	/// rows × 5 item columns are scanned, and the stuff goes into the first shop slot that exists
	/// but has no _user entry. If no such slot is found, it is not placed.
	/// </summary>
	public void PutStuffIntoGame(int stuffID)
	{
		//教學用、拿到魔術師招牌後晚上的過場
		if (stuffID == 2 && AF.User.ReadInt("user_data", "tutorial", 0) == 2)
		{
			AF.User.WriteInt("user_data", "tutorial", 0, 3);
			SetTutorUI(5);
			AF.UI_s.tutorial(2);
			AF.UI_s.Stuff_Overview.SetActive(false);
		}
		for (int i = 0; i < 4; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				if (AF.User.Exist("shop_item", AF.ItemName[j], i) && !AF.User.Exist("shop_item", AF.ItemName[j] + "_user", i))
				{
					AF.User.WriteInt("shop_item", AF.ItemName[j] + "_user", i, stuffID);
					AF.UI_s.ShopItemGenerator.GetComponent<ShopItemGenerator>().CreateStuffInShop(i, j);
					return;
				}
			}
		}
	}

	/// <summary>
	/// Reverse of placement: the first shop slot whose _user value equals stuffID is cleared and
	/// its display removed.
	/// </summary>
	public void RedrawStuffFromWork(int stuffID)
	{
		for (int i = 0; i < 4; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				if (AF.User.Exist("shop_item", AF.ItemName[j] + "_user", i) && AF.User.ReadInt("shop_item", AF.ItemName[j] + "_user", i) == stuffID)
				{
					AF.User.WriteNull("shop_item", AF.ItemName[j] + "_user", i);
					AF.UI_s.ShopItemGenerator.GetComponent<ShopItemGenerator>().RedrewStuffFromShop(stuffID, i, j);
					return;
				}
			}
		}
	}

	/// <summary>
	/// Like SetGearCraftAvailable, but it also inserts the gear-code row id before writing that
	/// row's column for the item type.
	/// </summary>
	public void NewReceiptAvailable(int gearID)
	{
		int type = int.Parse(AF.Sys.Gear[gearID][0]);
		if (!AF.User.IDExist("CraftAvailable", gearID))
		{
			AF.User.InsertInto("CraftAvailable", new string[]{gearID.ToString(), 0.ToString()});
		}
		int gearType = 0;
		// gearType stays 0 when gearID lies outside every GearCode band.
		for (int i = 0; i < AF.GearCode.Length - 1; i++)
		{
			if (gearID >= AF.GearCode[i] && gearID < AF.GearCode[i + 1])
			{
				gearType = i;
			}
		}
		if (!AF.User.IDExist("CraftGearCodeAvailable", gearType))
		{
			AF.User.InsertID("CraftGearCodeAvailable", gearType);
		}
		if (!AF.User.Exist("CraftGearCodeAvailable", AF.ItemName[type], gearType))
		{
			AF.User.WriteInt("CraftGearCodeAvailable", AF.ItemName[type], gearType, 0);
		}
	}

	/// <summary>
	/// Activates the panel before passing the id, so a step never renders into a hidden panel.
	/// </summary>
	public void SetTutorUI(int id)
	{
		AF.UI_s.Tutor_UI.SetActive(true);
		Tutor.SetTutor(id);
	}

	public void StopShowingTutor()
	{
		// Stops every coroutine started by this component; in this code that means only
		// ShowTutorialIE.
		StopAllCoroutines();
	}

	public void CloseTutorUI()
	{
		AF.UI_s.Tutor_UI.SetActive(false);
	}

	/// <summary>
	/// Returns one flag per gear. Data columns 17, 19 and 21 hold material ids and 18, 20 and 22
	/// hold amounts. Empty ids are skipped, and an id that fails to parse is logged and skipped. If
	/// column 17 is "3" and column 18 is "5", the gear needs Material[3] &gt;= 5.
	/// </summary>
	public bool[] CheckCraftAvailable(List<int> gearID)
	{
		bool[] Available = new bool[gearID.Count];
		for (int i = 0; i < gearID.Count; i++)
		{
			List<string> nowG = AF.Sys.Gear[gearID[i]];
			List<int> nowC = new List<int>();
			for (int j = 17; j < 22; j = j + 2)
			{
				try
				{
					if (!string.IsNullOrEmpty(nowG[j]))
					{
						nowC.Add(int.Parse(nowG[j]));
					}
				}
				catch
				{
					Debug.Log("gearID=" + gearID[i]);
					Debug.Log("i=" + j);
					Debug.Log("s[i]=" + nowG[j]);
				}
			}
			bool MeetRequirement = true;
			for (int k = 0; k < nowC.Count; k++)
			{
				if (AF.User.Material[nowC[k]] < int.Parse(nowG[18 + k * 2]))
				{
					MeetRequirement = false;
					break;
				}
			}
			Available[i] = MeetRequirement;
		}
		return Available;
	}

	/// <summary>
	/// Runs the same check, then subtracts every amount only if all are met, so materials are never
	/// partly spent.
	/// </summary>
	public bool CheckCraftAvialableAndReduceTheMaterial(int gearID)
	{
		List<string> nowG = AF.Sys.Gear[gearID];
		List<int> nowC = new List<int>();
		for (int j = 17; j < 22; j = j + 2)
		{
			if (!string.IsNullOrEmpty(nowG[j]))
			{
				nowC.Add(int.Parse(nowG[j]));
			}
		}
		bool MeetRequirement = true;
		for (int k = 0; k < nowC.Count; k++)
		{
			if (AF.User.Material[nowC[k]] < int.Parse(nowG[18 + k * 2]))
			{
				MeetRequirement = false;
				break;
			}
		}
		if (MeetRequirement)
		{
			for (int k = 0; k < nowC.Count; k++)
			{
				AF.User.Material[nowC[k]] = AF.User.Material[nowC[k]] - int.Parse(nowG[18 + k * 2]);
			}
			return true;
		}
		else
		{
			return false;
		}
	}

	public void PlayAudio(AudioSource AS)
	{
		if (AF.OnAdvanturePage)
		{
			return;
		}
		// Volume comes from the saved "sfx" setting. This plays only off the adventure page, and
		// PlayAudioAdvanture plays only on it.
		AS.volume = PlayerPrefs.GetFloat("sfx");
		AS.Play ();
	}

	public void PlayAudioAdvanture(AudioSource AS)
	{
		if (!AF.OnAdvanturePage)
		{
			return;
		}
		AS.volume = PlayerPrefs.GetFloat("sfx");
		AS.Play ();
	}

	public void UnlockAchievement(int AchID)
	{
	}

	public void CheckChestIsFull()
	{
		GameObject[] chests = GameObject.FindGameObjectsWithTag("Chest");
		// Every chest shows its full marker while the storage count reaches or exceeds the
		// capacity saved in user_data.storage.
		if (AF.User.Storage.Count >= AF.User.ReadInt("user_data", "storage", 0))
		{
			foreach (GameObject item in chests)
			{
				item.GetComponent<ChestOnclick>().Full.SetActive(true);
			}
		}
		else
		{
			foreach (GameObject item in chests)
			{
				item.GetComponent<ChestOnclick>().Full.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Builds a new random mission into PlayerPrefs: an NPC id from 100 to 163, a target craft, a
	/// money reward, and a W requirement that type 0 leaves unfiltered or types 1–3 filter.
	/// RMFinished resets to 0.
	/// </summary>
	public void ResetRandomMission()
	{
		PlayerPrefs.SetInt("RMFinished", 0);
		int NPCid = UnityEngine.Random.Range(100, 164);
		List<int> availableCraft = AF.User.ReadIDBiggerThan("CraftAvailable", "available", -1);
		List<int> RegularCraft = new List<int>();
		foreach (int i in availableCraft)
		{
			// Only crafts from GearCode[3] up to, but not including, GearCode[11] qualify.
			if (i >= AF.GearCode[3] && i < AF.GearCode[11])
			{
				RegularCraft.Add(i);
			}
		}
		int target = 0;
		try
		{
			// With no qualifying craft, Range(0, 0) returns 0, indexing the empty list throws, and
			// the catch falls back to 351.
			target = RegularCraft[UnityEngine.Random.Range(0, RegularCraft.Count)];
		}
		catch
		{
			target = 351;
		}
		DateTime EnterTime = DateTime.Now;
		int PriceBase = int.Parse(AF.Sys.Gear[target][14]);
		int FinalPrice = PriceBase;
		// Below 200 the surcharge is 100–199. Otherwise it is drawn between half and one and a
		// half times the base, so base 400 adds 200–599.
		if (PriceBase < 200)
		{
			FinalPrice += UnityEngine.Random.Range(100, 200);
		}
		else
		{
			FinalPrice += UnityEngine.Random.Range((int)(PriceBase * 0.5f), (int)(PriceBase * 1.5f));
		}
		int type = 0;
		// Only targets below GearCode[10] can get the filtered types 1–3, and only while mission 4
		// exists. Range(0, 1) on ints always returns 0.
		if (target < AF.GearCode[10])
		{
			type = UnityEngine.Random.Range(0, 4);
			if (!AF.User.IDExist("mission", 4)) type = 0;
		}
		else
		{
			type = UnityEngine.Random.Range(0, 1);
		}
		if (type == 0)
		{
			PlayerPrefs.SetInt("RMNPC", NPCid);
			PlayerPrefs.SetString("RMPrice", "C" + FinalPrice);
			PlayerPrefs.SetString("RMRequirement", "W" + target + "@N1");
			PlayerPrefs.SetString("RMTime", EnterTime.ToString());
		}
		else if (type == 1)
		{
			int suffix = UnityEngine.Random.Range(1, 7);
			// Without mission 5, suffix is limited to 1–4.
			if (!AF.User.IDExist("mission", 5)) suffix = UnityEngine.Random.Range(1, 5);
			if (PriceBase < 200)
			{
				FinalPrice += UnityEngine.Random.Range(100, 200);
			}
			else
			{
				FinalPrice += UnityEngine.Random.Range((int)(PriceBase * 0.2f), (int)(PriceBase * 0.5f));
			}
			PlayerPrefs.SetInt("RMNPC", NPCid);
			PlayerPrefs.SetString("RMPrice", "C" + FinalPrice);
			PlayerPrefs.SetString("RMRequirement", "W" + target + "@N1@M" + suffix);
			PlayerPrefs.SetString("RMTime", EnterTime.ToString());
		}
		else if (type == 2)
		{
			int MinAcc = 0;
			int BaseAcc = int.Parse(AF.Sys.Gear[target][9]);
			// With base 200: baseScale is 0.8 and gap is 0.4, the random bonus lies between 80 and
			// 160, and MinAcc lands around 280 to 360.
			float baseScale = 1 - BaseAcc / 1000f;
			float gap = baseScale / 2f;
			MinAcc = BaseAcc + (int)UnityEngine.Random.Range(BaseAcc * gap, BaseAcc * baseScale);
			if (PriceBase < 200)
			{
				FinalPrice += UnityEngine.Random.Range(100, 200);
			}
			else
			{
				FinalPrice += UnityEngine.Random.Range((int)(PriceBase * 0.2f), (int)(PriceBase * 0.5f));
			}
			PlayerPrefs.SetInt("RMNPC", NPCid);
			PlayerPrefs.SetString("RMPrice", "C" + FinalPrice);
			PlayerPrefs.SetString("RMRequirement", "W" + target + "@N1@A" + MinAcc);
			PlayerPrefs.SetString("RMTime", EnterTime.ToString());
		}
		else if (type == 3)
		{
			int suffix = UnityEngine.Random.Range(1, 7);
			if (!AF.User.IDExist("mission", 5)) suffix = UnityEngine.Random.Range(1, 5);
			if (PriceBase < 200)
			{
				FinalPrice += UnityEngine.Random.Range(100, 200);
			}
			else
			{
				FinalPrice += UnityEngine.Random.Range((int)(PriceBase * 0.2f), (int)(PriceBase * 0.5f));
			}
			int MinI = 0;
			int BaseI = int.Parse(AF.Sys.Gear[target][10]);
			float baseScale = 1 - BaseI / 1000f;
			float gap = baseScale / 2f;
			MinI = BaseI + (int)UnityEngine.Random.Range(BaseI * gap, BaseI * baseScale);
			if (PriceBase < 200)
			{
				FinalPrice += UnityEngine.Random.Range(100, 200);
			}
			else
			{
				FinalPrice += UnityEngine.Random.Range((int)(PriceBase * 0.2f), (int)(PriceBase * 0.5f));
			}
			PlayerPrefs.SetInt("RMNPC", NPCid);
			PlayerPrefs.SetString("RMPrice", "C" + FinalPrice);
			PlayerPrefs.SetString("RMRequirement", "W" + target + "@N1@M" + suffix + "@I" + MinI);
			PlayerPrefs.SetString("RMTime", EnterTime.ToString());
		}
	}

	/// <summary>
	/// Returns i for the half-open band GearCode[i] &lt;= gearID &lt; GearCode[i+1], or 0 when no
	/// band holds it. With boundaries {0, 100, 250}, id 120 gives 1.
	/// </summary>
	public int GetGearType(int gearID)
	{
		for (int i = 0; i < AF.GearCode.Length - 1; i++)
		{
			if (gearID >= AF.GearCode[i] && gearID < AF.GearCode[i + 1])
			{
				return i;
			}
		}
		return 0;
	}
}
