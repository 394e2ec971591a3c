/*
 * Runs one crafting station, identified by ItemCode (station kind) and ItemID (slot), whose queue
 * lives in column ItemCode*4+ItemID of AF.User.CraftList as strings. Rows 0-9 of that column form
 * a queue with the active job in row 0, and row 10 holds the auto-craft recipe. SetCraftingItem
 * starts the row-0 job, or charges money and materials for the Auto recipe, and sets StuffPoint
 * and WaitingTime. Update then advances craft_rate while the shop runs; at 1, GenerateCraftResult
 * produces gear or materials and grants worker experience. Reorder_CraftList then shifts the queue
 * and starts the next job. ItemCode 4 is an adventure mode whose progress this class never
 * advances.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class CraftControl : MonoBehaviour {

	/// <summary>
	/// Assigned worker object; when null, SetCraftingItem hides the station and
	/// PutNewThingsIntoCraft queues nothing.
	/// </summary>
	public GameObject stuff;
	public GameObject LP;
	public GameObject bar;
	public GameObject bar_rate;
	public GameObject bar1;
	public GameObject bar1_rate;
	public GameObject AdvSuccess;
	public GameObject AdvFailed;
	/// <summary>
	/// Progress from 0 to 1; it drives the x scale of bar_rate, and reaching 1 triggers
	/// GenerateCraftResult.
	/// </summary>
	public float craft_rate;
	/// <summary>
	/// Station kind, 0 to 4; with ItemID it picks the CraftList column, so columns stay distinct
	/// only while ItemID is below 4.
	/// </summary>
	public int ItemCode;
	public int ItemID;
	/// <summary>
	/// Worker's skill value for this station, passed with WaitingTime to AF.fomula.craftspeed.
	/// </summary>
	int StuffPoint;
	int WaitingTime;
	/// <summary>
	/// Gear ID of the repeat recipe read from CraftList row 10; -1 turns auto-crafting off.
	/// </summary>
	public int Auto = -1;
	public bool crafting =false;
	/// <summary>
	/// Worker's row in AF.User.Stuff, read from the "shop_item" save entry for this station.
	/// </summary>
	public int StuffID;
	public int GearID;
	GearClass gear;
	public SpriteRenderer display;
	public GameObject Base;
	
	/// <summary>
	/// CraftList holds strings, so an empty slot is compared against "0". ItemCode 3 stations never
	/// get an Auto recipe.
	/// </summary>
	public void CheckAuto(){
		if(AF.User.CraftList[10][ItemCode*4+ItemID] != 0.ToString() && ItemCode != 3){
			Auto = int.Parse(AF.User.CraftList[10][ItemCode*4+ItemID]);
		}else{
			Auto = -1;
		}
		
	}
	/// <summary>
	/// For ItemCode 4 while busy, progress below 1 reopens the adventure screen and 1 shows its
	/// result; every other case opens the craft UI for this station.
	/// </summary>
	public void Click(){
		if(ItemCode == 4 && crafting){
			if(this.GetComponent<CraftControl>().craft_rate < 1){
				AF.UI_s.GotoAdvanture();
			}else{
				AF.UI_s.Adv_UI.GetComponent<UI_advanture>().CallAdvantureResult (ItemID);
			}
		}else{
			this.gameObject.GetComponent<CraftControl>().CrafteUIDisplay();
		}
	}
	/// <summary>
	/// ItemCode 4 only restarts idle animations, because its progress is handled outside this
	/// class.
	/// </summary>
	public void StartWorking(){
		if(!crafting){
			if(ItemCode == 4){
				stuff.GetComponent<CharacterAnimator>().Animate_start(1,"idle");
				this.GetComponentInChildren<HorseAnimator>().Horse_act("idle");
			}else{
				SetCraftingItem();
			}
		}
	}
	/// <summary>
	/// Clears progress and visuals but leaves the CraftList queue, so the row-0 job restarts from
	/// zero on the next SetCraftingItem.
	/// </summary>
	public void StopWorking(){
		if(ItemCode != 4){
			if(crafting){
				crafting = false;
				craft_rate = 0f;
				Base.SetActive(false);
				SetWorkingAnimate(false);
			}
		}
	}
	/// <summary>
	/// The completion check runs before progress is added and before the shop_running check. A
	/// craft that reaches 1 finishes on the next frame even while the shop is paused.
	/// </summary>
	void Update(){
		if(craft_rate >= 1 && crafting && ItemCode != 4){
			crafting = false;
			craft_rate =1f;
			GenerateCraftResult();
		}else{
			bar_rate.transform.localScale = new Vector3(craft_rate,1,1);
			bar_rate.GetComponent<SpriteRenderer>().color = Color.green;
		}
		if(!AF.shop_running){
			return;
		}
		if(ItemCode == 4){
			return;
		}
		if(crafting){
			// craftspeed is the job length in seconds. If it returns 20, craft_rate grows by 1/20
			// per second of running shop time.
			craft_rate+= Time.deltaTime / AF.fomula.craftspeed(StuffPoint,WaitingTime);
		}
	}

	/// <summary>
	/// First branch: a finished gear parked in AF.User.Temp because storage was full. It is shown
	/// as complete, and storage is retried. Excluding ItemCode 0 also keeps (ItemCode-1)*4 from
	/// going negative.
	/// </summary>
	public void SetCraftingItem(){
		if(ItemCode != 0 && AF.UI_s.CheckGearInTemp(ItemID,ItemCode)){
				Base.SetActive(true);
				craft_rate = 1;
				bar_rate.transform.localScale = new Vector3(1,1,1);
				if(ItemCode == 3){
					CreateOnDisplayOfTemp(int.Parse(AF.User.Temp[(ItemCode-1)*4+ItemID][0]));
				}else{
					CreateOnDisplay(int.Parse(AF.User.Temp[(ItemCode-1)*4+ItemID][0]));
				}
				SetWorkingAnimate(false);
				TryPutTempInStorage();
		}else{
				bool AvailMaterial = false;
				if(!crafting && stuff != null){
					// A non-zero row 0 means a job is already queued, so it starts here without
					// charging anything.
					if(AF.User.CraftList[0][ItemCode*4+ItemID] != 0.ToString()){
						GearID = int.Parse(AF.User.CraftList[0][ItemCode*4+ItemID]);
						AvailMaterial = true;
					}else{
						if(Auto >= 0){
							GearID = Auto;
							int NumberOfRecipe = AF.User.ReadInt("user_data","CraftingNumber",0);
							// NumberOfRecipe comes from the save data. If that queue row is
							// occupied and the recipe lies in GearCode[3]..GearCode[10),
							// auto-crafting does not start.
							if(AF.User.CraftList[NumberOfRecipe][ItemCode*4+ItemID] != 0.ToString() && GearID >= AF.GearCode[3] && GearID < AF.GearCode[10]){
								AvailMaterial = false;
							}else{
								int cost = 0;
								if(ItemCode == 3){
									cost = AF.fomula.CostCalculate(StuffID,0);
								}else{
									cost = AF.fomula.CostCalculate(StuffID,GearID);
								}
							
								// The BossSkills0 level gives a discount with truncation: level 3
								// pays 50%, 2 pays 70%, 1 pays 80%, and any other value pays 90%.
								// For example, a cost of 250 at level 2 becomes 175.
								if(AF.User.Exist("user_data","BossSkills0",0)){
									int BossSkills = AF.User.ReadInt("user_data","BossSkills0",0);
									if(BossSkills == 3){
										cost = (int)(cost * 0.5f);
									}else if(BossSkills == 2){
										cost = (int)(cost * 0.7f);
									}else if(BossSkills == 1){
										cost = (int)(cost * 0.8f);
									}else{
										cost = (int)(cost * 0.9f);
									}
								}

								// Money is checked before the material call, and money is deducted
								// only when that call returns true.
								if(AF.MC.getmoney() < cost){
									AvailMaterial = false;
								}else if(AF.MC.CheckCraftAvialableAndReduceTheMaterial(GearID)){
									AF.MC.setmoney(AF.MC.getmoney() - cost);
									// Row 0 is empty here, so PutNewThingsIntoCraft writes GearID
									// into row 0 and calls SetCraftingItem again, which takes the
									// row-0 path.
									PutNewThingsIntoCraft(GearID,0);
									if(AF.UI_s.Craft_UI.activeSelf){
										if(AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().CC.ItemCode < 3){
											AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().AvailableGearDisplay.ResetButtonsColor();
										}
									}
									AvailMaterial = true;	
								}
							}
						}
					}
				}else{
					// Also taken while crafting is true, and then it zeroes craft_rate.
					Base.SetActive(false);
					craft_rate = 0;
					return;
				}

				if(AvailMaterial == false){
					Base.SetActive(false);
					if(AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().CC == this){
						AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().DisplayCraftingGears();
					}
					SetWorkingAnimate(false);
					
				}else{
					// For magic stations, row 0 holds an index into AF.User.Temp rather than a
					// gear ID. WaitingTime comes from the Sys.Gear row keyed by that Temp entry's
					// column 10, which GenerateCraftResult also uses as the magic number.
					if(ItemCode == 3){
						Base.SetActive(true);
						StuffID = AF.User.ReadInt("shop_item",AF.ItemName[ItemCode] + "_user",ItemID);
						CreateOnDisplay(int.Parse(AF.User.Temp[int.Parse(AF.User.CraftList[0][ItemCode*4+ItemID])][0]));
						// Stuff column 7 is the same attribute that CreateAttributeAdd raises for
						// ItemCode 3 (AtrributeID 3 gives 3*2+1).
						StuffPoint = int.Parse(AF.User.Stuff[StuffID][7]);
						WaitingTime = int.Parse(AF.Sys.Gear[int.Parse(AF.User.Temp[int.Parse(AF.User.CraftList[0][ItemCode*4+ItemID])][10])][15]);
						// Specific worker IDs scale WaitingTime, and adding 0.5 rounds to nearest:
						// 40*0.9+0.5 = 36.5, which becomes 36.
						if(StuffID == 7){
							WaitingTime = (int)(WaitingTime * 0.9f + 0.5f);
						}else if(StuffID == 48){
							WaitingTime = (int)(WaitingTime * 1.1f + 0.5f);
						}else if(StuffID == 55){
							WaitingTime = (int)(WaitingTime * 0.85f + 0.5f);
						}
						// BossSkills1 shortens WaitingTime in the same tiers as the cost discount,
						// truncating: 36*0.7 = 25.2 becomes 25.
						if(AF.User.Exist("user_data","BossSkills1",0)){
							int craftSpeed = AF.User.ReadInt("user_data","BossSkills1",0);
							if(craftSpeed == 3){
								WaitingTime = (int)(WaitingTime * 0.5f);
							}else if(craftSpeed == 2){
								WaitingTime = (int)(WaitingTime * 0.7f);
							}else if(craftSpeed == 1){
								WaitingTime = (int)(WaitingTime * 0.8f);
							}else{
								WaitingTime = (int)(WaitingTime * 0.9f);
							}
						}
						craft_rate = 0;
						crafting = true;
						if(AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().CC == this){
							AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().DisplayCraftingGears();
						}
						SetWorkingAnimate(true);
					}else{
						Base.SetActive(true);
						StuffID = AF.User.ReadInt("shop_item",AF.ItemName[ItemCode] + "_user",ItemID);
						CreateOnDisplay(GearID);
						if(ItemCode == 0){
							// Column 9 for ItemCode 0, and columns 3 or 5 for ItemCode 1 or 2.
							// Each matches the attribute column CreateAttributeAdd raises for that
							// station.
							StuffPoint = int.Parse(AF.User.Stuff[StuffID][9]);
						}else{
							StuffPoint = int.Parse(AF.User.Stuff[StuffID][ItemCode*2+1]);
						}
						// Gear column 15 is the base job time, which CreateAttributeAdd also uses
						// to size the experience gain.
						WaitingTime = int.Parse(AF.Sys.Gear[GearID][15]);
						if(StuffID == 7){
							WaitingTime = (int)(WaitingTime * 0.9f);
						}else if(StuffID == 48){
							WaitingTime = (int)(WaitingTime * 1.1f + 0.5f);
						}else if(StuffID == 55){
							WaitingTime = (int)(WaitingTime * 0.85f + 0.5f);
						}
						if(AF.User.Exist("user_data","BossSkills1",0)){
							int craftSpeed = AF.User.ReadInt("user_data","BossSkills1",0);
							if(craftSpeed == 3){
								WaitingTime = (int)(WaitingTime * 0.5f);
							}else if(craftSpeed == 2){
								WaitingTime = (int)(WaitingTime * 0.7f);
							}else if(craftSpeed == 1){
								WaitingTime = (int)(WaitingTime * 0.8f);
							}else{
								WaitingTime = (int)(WaitingTime * 0.9f);
							}
						}
						craft_rate = 0;
						crafting = true;
						if(AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().CC == this){
							AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().DisplayCraftingGears();
						}
						SetWorkingAnimate(true);
					}
				}
		}
	}

	/// <summary>
	/// For magic stations, the outline color comes from the Temp column 10 value. For example, 1008
	/// gives (1008-1000-1)%6 = 1, so MagicColor[1] is used, scaled down by 255.
	/// </summary>
	void CreateOnDisplay(int gearID){
		display.enabled = true;
		display.sprite = AF.item.GearList[gearID];
		if(ItemCode == 3){
			display.GetComponent<SpriteOutline>().enabled = true;
			int magicNumber = int.Parse(AF.User.Temp[int.Parse(AF.User.CraftList[0][ItemCode*4+ItemID])][10]);
			int magicColor = (magicNumber-1000-1) % 6;
			display.GetComponent<SpriteOutline>().color = AF.MagicColor[magicColor] / 255;
		}
	}

	/// <summary>
	/// Used for gear parked in Temp, whose column 5, minus 1, indexes MagicColor directly.
	/// </summary>
	void CreateOnDisplayOfTemp(int gearID){
		display.enabled = true;
		display.sprite = AF.item.GearList[gearID];
		display.GetComponent<SpriteOutline>().enabled = true;
		int magicColor = int.Parse(AF.User.Temp[(ItemCode-1)*4+ItemID][5])-1;
		display.GetComponent<SpriteOutline>().color = AF.MagicColor[magicColor] / 255;
	}

	/// <summary>
	/// Finds the last non-empty queue row in 1-9, shifts rows 1..that row up by one, and clears the
	/// last one. With rows 0-2 filled, row 0 gets row 1, row 1 gets row 2, and row 2 becomes "0".
	/// With only row 0 filled, row 0 is just cleared. The next job then starts.
	/// </summary>
	public void Reorder_CraftList(){
		display.enabled = false;
		craft_rate = 0;
		int largestNumber = 0;
		for(int i=1;i<= 9;i++){
			if(AF.User.CraftList[i] != null){
				if(AF.User.CraftList[i][ItemCode*4+ItemID] != 0.ToString()){
					largestNumber = i;
				}
			}
		}
		for(int i=1;i<= largestNumber;i++){
			AF.User.CraftList[i-1][ItemCode*4+ItemID] = AF.User.CraftList[i][ItemCode*4+ItemID];
		}
		AF.User.CraftList[largestNumber][ItemCode*4+ItemID] = 0.ToString();
		SetCraftingItem();
		
	}

	/// <summary>
	/// rateChance starts from the worker's luck rate and gets bonuses for certain worker, station
	/// and gear-range combinations. It is then capped at 2.
	/// </summary>
	void GenerateCraftResult(){
		int magic = 0;
		float rateChance = AF.fomula.LukRateCalculate(StuffID);
		
		if(StuffID == 5 && ItemCode == 1){
			rateChance *= 1.15f;
		}else if(StuffID == 11 && (ItemCode == 1 || ItemCode == 2)){
			if(GearID >= AF.GearCode[8] && GearID < AF.GearCode[9]){
				rateChance *= 1.2f;
			}
		}else if(StuffID == 12 && ItemCode == 3){
			rateChance *= 1.1f;
		}else if(StuffID == 14 && ItemCode == 2){
			rateChance *= 1.15f;
		}else if(StuffID == 48){
			rateChance *= 1.1f;
		}else if(StuffID == 28){
			if(GearID >= AF.GearCode[10] && GearID < AF.GearCode[11]){
				rateChance *= 1.1f;
			}
		}else if(StuffID == 39){
			if(GearID >= AF.GearCode[3] && GearID < AF.GearCode[7]){
				rateChance *= 1.1f;
			}
		}else if(StuffID == 46){
			if(GearID >= AF.GearCode[5] && GearID < AF.GearCode[6]){
				rateChance *= 1.15f;
			}
		}
		
		if(rateChance > 2){
			rateChance = 2;
		}
		// Above 1.2 plays success effects, below 0.7 plays failure effects, and the range in
		// between plays neither.
		if(rateChance > 1.2f){
			Instantiate(AF.item.Partical_Shop[1],LP.transform.position,Quaternion.identity);
			GameObject successSound = Instantiate(AF.item.AudioShop[1],LP.transform.position,Quaternion.identity) as GameObject;
			AF.MC.PlayAudio(successSound.GetComponent<AudioSource>());
		}else if(rateChance < 0.7f){
			Instantiate(AF.item.Partical_Shop[2],LP.transform.position + new Vector3(0,10,0),Quaternion.identity);
			GameObject failSound = Instantiate(AF.item.AudioShop[2],LP.transform.position,Quaternion.identity) as GameObject;
			AF.MC.PlayAudio(failSound.GetComponent<AudioSource>());
		}
		
		SetWorkingAnimate(false);
		// Magic branch: rebuilds the gear from the queued Temp entry and deletes that entry. The
		// magic value minus 1000 is wrapped into 1-6, counting each wrap as a level: 1014 gives
		// 14, then 8 at level 2, then 2 at level 3.
		if(ItemCode == 3){
			
			gear = new GearClass();
			
			int tempID = int.Parse(AF.User.CraftList[0][ItemCode*4+ItemID]);
			AF.UI_s.PutTempInGear(ref gear,tempID);
			
			magic = int.Parse(AF.User.Temp[tempID][10]);
			gear.magic = magic - 1000;
			int magicLevel = 1;
			AF.UI_s.deleteGearInTemp(tempID);
			while(gear.magic > 6){
				gear.magic -= 6;
				magicLevel++;
			}
			
			// Gear IDs in GearCode[10]..GearCode[11) use the ring formula; all others use
			// MATKcalculate.
			if(gear.gearID < AF.GearCode[11] && gear.gearID >= AF.GearCode[10]){
				AF.fomula.RingSecondCalculate(gear.gearID,StuffID,AF.User.ReadInt("shop_item",AF.ItemName[ItemCode],ItemID),rateChance, ref gear.mATK_min,ref gear.mATK_max,magicLevel);
				
			}else{
				AF.fomula.MATKcalculate(gear.gearID,StuffID,AF.User.ReadInt("shop_item",AF.ItemName[ItemCode],ItemID),rateChance, ref gear.mATK_min,ref gear.mATK_max,magicLevel);
			}
			gear.crafter = StuffID;
			AF.fomula.GearNameSetter(ref gear);
			AF.fomula.PriceCalculate(ref gear);
			string gearName = AF.fomula.GearNameGenerater(gear);
			
			AF.MC.RenewInfoColor(AF.User.Stuff[StuffID][0] + AF.MC.GetString(87) + gearName + "!",AF.MagicColor[gear.magic-1]/255);
			int StorageSpace = AF.User.ReadInt("user_data","storage",0);
			int userStorage = AF.User.Storage.Count;
			// When storage is full the gear is parked in Temp at this station's slot, and the
			// queue is not advanced. SetCraftingItem's Temp branch and TryPutTempInStorage later
			// move it out.
			if(StorageSpace > userStorage){
				AF.UI_s.PutGearInStorage(gear);
				CreateItemPlus(gear.gearID,1,gear.magic,false);
				Reorder_CraftList();
			}else{
				AF.UI_s.PutGearInTemp(gear,ItemID,ItemCode);
				AF.MC.RenewInfoColor(AF.MC.GetString(287),Color.red);
			}
		}else{
			// Gear IDs in GearCode[3]..GearCode[11) produce equipment; anything else yields
			// stackable materials.
			if(GearID >= AF.GearCode[3] && GearID < AF.GearCode[11]){
				gear = new GearClass();
				gear.gearID = GearID;
				magic = GearID;
				
				if(GearID < AF.GearCode[11] && GearID >= AF.GearCode[10]){
					AF.fomula.RingFirstCalculate(GearID,StuffID,AF.User.ReadInt("shop_item",AF.ItemName[ItemCode],ItemID),rateChance, ref gear.ATKmin,ref gear.ATKmax);
					
				}else{
					AF.fomula.ATKcalculate(GearID,StuffID,AF.User.ReadInt("shop_item",AF.ItemName[ItemCode],ItemID),rateChance, ref gear.ATKmin,ref gear.ATKmax);
				}
				gear.crafter = StuffID;
				AF.fomula.GearNameSetter(ref gear);
				AF.fomula.PriceCalculate(ref gear);
				string gearName = AF.fomula.GearNameGenerater(gear);
				
				AF.MC.RenewInfo(AF.User.Stuff[StuffID][0] + AF.MC.GetString(86) + gearName + "!");
				int StorageSpace = AF.User.ReadInt("user_data","storage",0);
				int userStorage = AF.User.Storage.Count;
				if(StorageSpace > userStorage){
					AF.UI_s.PutGearInStorage(gear);
					CreateItemPlus(gear.gearID,1,0,false);
					Reorder_CraftList();
				}else{
					AF.UI_s.PutGearInTemp(gear,ItemID,ItemCode);
					AF.MC.RenewInfoColor(AF.MC.GetString(287),Color.red);
				}
				
				if(AF.User.ReadInt("user_data","tutorial",0) == 4){
					AF.MC.StopShowingTutor();
					AF.MC.ShowTutorial(10,11);
					AF.UI_s.tutorial(3);
				}
			}else{
				magic = GearID;
				int productQ = 0;
				int extraQ = 0;
				AF.fomula.MaterialQuantityCalculate(StuffID, AF.User.ReadInt("shop_item",AF.ItemName[ItemCode],ItemID),rateChance, ref productQ,ref extraQ);
				if(StuffID == 9){
					if(GearID >= 726 && GearID <= 736){
						// Random.Range(0,100) returns 0-99, so roll <= 66 adds one item with a 67%
						// chance, and roll <= 30 below gives 31%.
						int roll = UnityEngine.Random.Range(0,100);
						if(roll <= 66){
							productQ+=1;
						}
					}
				}else if(StuffID == 51){
					if(GearID >= 201 && GearID <= 212){
						int roll = UnityEngine.Random.Range(0,100);
						if(roll <= 30){
							productQ+=1;
						}
					}
				}
				
				AF.User.Material[GearID] +=productQ;
				CreateItemPlus(GearID,productQ,0,false);
				// The by-product ID comes from Gear column 11 and is added even when extraQ is 0.
				int extraID = int.Parse(AF.Sys.Gear[GearID][11]);
				AF.User.Material[extraID] +=extraQ;
				if(extraQ > 0){
					// The half-second delay keeps the green by-product popup from stacking on the
					// main one.
					StartCoroutine(CreateItemPlusDelay(extraID,extraQ,0,true));
					AF.MC.RenewInfo(AF.User.Stuff[StuffID][0] + AF.MC.GetString(86) +  productQ.ToString() + AF.MC.GetString(88) + AF.Sys.Gear[GearID][1+AF.LanguageSetting] + AF.MC.GetString(89) + extraQ.ToString() + AF.MC.GetString(88) + AF.Sys.Gear[extraID][1+AF.LanguageSetting] + "!");
				}else{
					AF.MC.RenewInfo(AF.User.Stuff[StuffID][0] + AF.MC.GetString(86) +  productQ.ToString() + AF.MC.GetString(88) + AF.Sys.Gear[GearID][1+AF.LanguageSetting] + "!");
				}
				
				Reorder_CraftList();
				
				if(AF.UI_s.Craft_UI.activeSelf){
					if(AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ItemCode < 3){
						AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().DisplayGear(AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().DisplayingGearID);
						AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().AvailableGearDisplay.ResetButtonsColor();
					}
				}
				// When CraftList[10][12] is "1", a finished material job restarts every idle
				// station tagged CraftItem that has Auto set.
				if(AF.User.CraftList[10][12] == 1.ToString()){
					GameObject[] CraftItem = GameObject.FindGameObjectsWithTag("CraftItem");
					foreach(GameObject c in CraftItem){
						if(c.GetComponent<CraftControl>().crafting== false && c.GetComponent<CraftControl>().Auto >= 0){
							c.GetComponent<CraftControl>().StartWorking();
						}
					}
				}
			}
		}
		GameObject doneSound = Instantiate(AF.item.AudioShop[0],LP.transform.position,Quaternion.identity) as GameObject;
		AF.MC.PlayAudio(doneSound.GetComponent<AudioSource>());
		// magic holds GearID for equipment and materials, and the Temp column 10 value for magic.
		// CreateAttributeAdd uses it as a Sys.Gear row.
		StartCoroutine(CreateAttributeAdd(magic));
	}

	/// <summary>
	/// The station fields are assigned before Reset so the UI rebuilds for this station.
	/// </summary>
	public void CrafteUIDisplay(){
		AF.UI_s.Craft_UI.SetActive(true);
		AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().CC = this.gameObject.GetComponent<CraftControl>();
		AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ItemCode = ItemCode;
		AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ItemID = ItemID;
		AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().Reset();
	}

	/// <summary>
	/// Appends after the last non-empty row among 0-9. The job starts at once only when the queue
	/// was empty (LargestNumber 0). Magic stations move the storage gear into Temp and queue the
	/// Temp index.
	/// </summary>
	public void PutNewThingsIntoCraft(int gearID,int elementID){
		if(stuff == null){
			return;
		}
		int LargestNumber = 0;
		for(int i=0;i<=9;i++){
			if(AF.User.CraftList[i][ItemCode*4+ItemID] != 0.ToString()){
				LargestNumber = i+1;
			}
		}
		if(ItemCode == 3){
			int tempID = 0;
			AF.UI_s.PutStorageInTempForMagic(gearID,elementID,ref tempID);
			AF.User.CraftList[LargestNumber][ItemCode*4+ItemID] = tempID.ToString();
		}else{
			AF.User.CraftList[LargestNumber][ItemCode*4+ItemID] = gearID.ToString();
		}
		
		if(LargestNumber == 0){
			SetCraftingItem();
		}
	}

	/// <summary>
	/// Moves a parked gear into storage only when the saved capacity exceeds the current count,
	/// then advances the queue.
	/// </summary>
	public void TryPutTempInStorage(){
		if(ItemCode == 0){
			return;
		}
		if(!AF.UI_s.CheckGearInTemp(ItemID,ItemCode)){
			return;
		}
		int StorageSpace = AF.User.ReadInt("user_data","storage",0);
		int userStorage = AF.User.Storage.Count;
		if(StorageSpace <= userStorage){
			return;
		}
		AF.UI_s.PutTempInStorage(ItemID,ItemCode);
		Reorder_CraftList();
	}
	/// <summary>
	/// Only ItemCode 1-3 can hold parked gear, so other stations return early.
	/// </summary>
	public void TryFindSpaceInstorage(){
		if(ItemCode == 0 || ItemCode >=4){
			return;
		}
		if(AF.UI_s.CheckGearInTemp(ItemID,ItemCode)){
			TryPutTempInStorage();
		}
		
	}

	/// <summary>
	/// Builds the "+N" popup under the UI root. magic &gt; 0 adds an outline in
	/// MagicColor[magic-1], and special colors the text green.
	/// </summary>
	void CreateItemPlus(int GEARID, int number, int magic, bool special){
		GameObject popup = Instantiate(AF.UI_s.ItemPlusPrefab,Base.transform.position,Quaternion.identity) as GameObject;
		popup.transform.SetParent(AF.UI_s.transform);
		
		popup.GetComponentInChildren<SpriteRenderer>().sprite = AF.item.GearList[GEARID];
		popup.GetComponentInChildren<Text>().text = "+ " + number.ToString();
		if(magic > 0){
			popup.GetComponentInChildren<SpriteOutline>().enabled = true;
			popup.GetComponentInChildren<SpriteOutline>().color = AF.MagicColor[magic-1] / 255;
		}
		if(special){
			popup.GetComponentInChildren<Text>().color = Color.green;
		}
	}
	
	IEnumerator CreateItemPlusDelay(int GEARID, int number, int magic, bool special){
		yield return new WaitForSeconds(0.5f);
		CreateItemPlus(GEARID, number,magic, special);
	}

	/// <summary>
	/// Maps ItemCode to an attribute and adds experience equal to AddPoint times (Gear column 15 /
	/// 5), using integer division. For example, 23 / 5 = 4, and at item level 1 this gives 2*4 = 8.
	/// Each full Exp threshold raises the attribute by one and carries the remainder over.
	/// </summary>
	IEnumerator CreateAttributeAdd(int gearID){
		int AtrributeID = 0;
		switch(ItemCode){
		case 0:AtrributeID = 4;break;
		case 1:AtrributeID = 1;break;
		case 2:AtrributeID = 2;break;
		case 3:AtrributeID = 3;break;
		}
		
		int AddPoint = 0;
		int ItemLevel = AF.User.ReadInt("shop_item",AF.ItemName[ItemCode],ItemID);
		switch(ItemLevel){
		case 0:AddPoint = 1;break;
		case 1:AddPoint = 2;break;
		default:AddPoint = 3; break;
		}
		int EXP = int.Parse(AF.User.Stuff[StuffID][AtrributeID*2+2]);
		int AttributePoint = int.Parse(AF.User.Stuff[StuffID][AtrributeID*2+1]);
		int NewEXP = EXP + AddPoint * (int.Parse(AF.Sys.Gear[gearID][15])/5);
		int RealAdd = 0;
		while(NewEXP >= AF.fomula.Exp(AttributePoint)){
			NewEXP -= AF.fomula.Exp(AttributePoint);
			AttributePoint++;
			RealAdd++;
		}
		// Experience is saved at once. The point increase is saved before the one-second wait, and
		// the popup appears only on a level-up.
		AF.User.Stuff[StuffID][AtrributeID*2+2] = NewEXP.ToString();
		if(RealAdd > 0){
			AF.User.Stuff[StuffID][AtrributeID*2+1] = AttributePoint.ToString();
			yield return new WaitForSeconds(1);
			GameObject popup = Instantiate(AF.item.AttributeAdd, Base.transform.position,Quaternion.identity) as GameObject;
			popup.transform.SetParent(AF.UI_s.transform);
			popup.GetComponent<Text>().text = AF.MC.GetString(AtrributeID + 314);
			popup.transform.FindChild("Text").GetComponent<Text>().text = "+" + RealAdd;
		}
	}
	
	/// <summary>
	/// Each ItemCode drives its own animator component: reset starts the working animation and
	/// close stops it. Other codes do nothing.
	/// </summary>
	public void SetWorkingAnimate(bool start){
		if(start){
			switch(ItemCode){
			case 0:this.GetComponent<FurnaceAnimator>().reset();break;
			case 1:this.GetComponent<ForgeAnimator>().reset();break;
			case 2:this.GetComponent<CraftTableAnimator>().reset();break;
			case 3:this.GetComponent<MagicAnimator>().reset();break;
			case 4:this.GetComponent<HayAnimator>().reset();break;
			}
			
		}else{
			switch(ItemCode){
			case 0:this.GetComponent<FurnaceAnimator>().close();break;
			case 1:this.GetComponent<ForgeAnimator>().close();break;
			case 2:this.GetComponent<CraftTableAnimator>().close();break;
			case 3:this.GetComponent<MagicAnimator>().close();break;
			case 4:this.GetComponent<HayAnimator>().close();break;
			}
		}
	}
	
	/// <summary>
	/// Stores the adventure ID on AdventureControl and starts the ItemCode-4 working animation.
	/// </summary>
	public void SetAdvanture(int AdvID){
		this.GetComponent<AdvantureControl>().AdvID = AdvID;
		SetWorkingAnimate(true);
	}
}
