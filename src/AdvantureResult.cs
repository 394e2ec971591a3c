/*
 * Shows the outcome of one adventure slot and applies its rewards. Reset turns exp, computed from
 * JP and the equipped gear, into new attribute levels and saves them at once. It records for each
 * attribute how many level-ups to animate, lists the won items (or a random share of them on a
 * loss), and advances skill JP. Update plays the level-ups on the bars only after Reset ends by
 * setting increase. close removes the item icons, releases the matching crafting object and hides
 * the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AdvantureResult : MonoBehaviour {

	public SpriteRenderer StuffPhoto;
	public Text StuffName;
	public List<Text> Attribute;
	public List<Image> AttributeExp;
	public List<Text> AttributeAdd;
	public GameObject itemPrefab;

	bool increase;
	int ItemID;
	/// <summary>
	/// Target fill for each attribute once its level-ups have played: leftover exp divided by the
	/// exp needed at the final level.
	/// </summary>
	List<float> ExpValue = new List<float>(new float[6]);
	/// <summary>
	/// Level-ups still to animate for each attribute; Update spends one each time a bar fills.
	/// </summary>
	List<int> Rolls = new List<int>(new int[6]);
	/// <summary>
	/// Level-ups already shown for each attribute, displayed as the +n label.
	/// </summary>
	List<int> Adds = new List<int>(new int[6]);
	public List<GameObject> Advantures;
	public List<Image> LevelUps;
	public Text ItemResult;
	List<GameObject> items;
	bool TriggerEvent;

	int StuffID;
	void Update () {
		if (!(increase)) {
            return;
        }
        for (int index=0; index<6; index++) {
            if (this.Rolls[index] == 0) {
                if (this.AttributeExp[index].fillAmount < this.ExpValue[index]) {
                    // With no level-ups left, the bar grows by half its length per second up to
                    // the target, and snaps down if it is above it.
                    this.AttributeExp[index].fillAmount += (0.500f  * Time.deltaTime);
                } else if (this.AttributeExp[index].fillAmount > this.ExpValue[index]) {
                    this.AttributeExp[index].fillAmount = this.ExpValue[index];
                }
            } else if (this.Rolls[index] > 0) {
                // Each pending level-up fills the bar to full at 0.8 per second, then wraps it to
                // 0 and raises the shown level by one. With Rolls at 2 the text goes from lv to
                // lv+2 and the label reads +2.
                this.AttributeExp[index].fillAmount += (0.8f * Time.deltaTime);
                if (this.AttributeExp[index].fillAmount >= 1) {
                    this.AttributeExp[index].fillAmount = 0;
                    this.Rolls[index] -= 1;
                    this.Adds[index] += 1;
                    this.Attribute[index].color = Color.green;
                    this.Attribute[index].text = (int.Parse(this.Attribute[index].text) + 1).ToString();
                   
                    this.AttributeAdd[index].gameObject.SetActive(true);
                    this.AttributeAdd[index].text = "+" + this.Adds[index].ToString();
                    this.AttributeAdd[index].color = Color.green; 
                    this.LevelUps[index].gameObject.SetActive(true);
                }
            }
        }
	}
	
	public void Reset(int stuffID,List<int> Inventory,int JP,int itemID,bool win,AdvantureControl AC){
		
		// itemID is the slot index; close uses it to find the crafting object and the panel to
		// hide.
		StuffID=stuffID;
		items=new List<GameObject>();
		
		foreach(Image Lup in LevelUps)
			Lup.gameObject.SetActive(false);
		
		foreach(Text Aadd in AttributeAdd)
			Aadd.gameObject.SetActive(false);
		
		increase = false;
		ItemID=itemID;
		
		StuffPhoto.sprite=AF.item.Character[stuffID];
		List<string> Stuff=AF.User.Stuff[StuffID];
		StuffName.text=Stuff[0];
		List<int> Plus=new List<int>(new int[6]);
		Rolls=new List<int>(new int[6]);
		Adds=new List<int>(new int[6]);
		
		// Each stuff owns five equip slots in Onuse, starting at 5*stuffID. A gear's column 12
		// picks which of the six attributes gets the exp, and its level in column 11 feeds the JP
		// formula.
		for(int i=0;i<5;i++){
			if(AF.User.Onuse[5*(stuffID)+i]!=null){
				int GearID=int.Parse(AF.User.Onuse[5*(stuffID)+i][0]);
				int pos=int.Parse(AF.Sys.Gear[GearID][12]);
				int lv=int.Parse(AF.Sys.Gear[GearID][11]);
				Plus[pos]+=AF.fomula.JP(JP,lv);
			}
		}
		
		for(int i=0;i<6;i++){
			// Stuff holds the name at 0, then a level and exp pair for each attribute at 1+2i and
			// 2+2i.
			int lv=int.Parse(Stuff[1+2*i]);
			int exp=int.Parse(Stuff[2+i+i]);
			// Three stuffIDs get 10% more exp on one attribute, rounded half up: 25 becomes
			// (int)(27.5+0.5)=28.
			int plus=Plus[i];
			//item effect
			if(stuffID==4&&i==0)//黑騎士
				plus=(int)(plus*1.1f+0.5f);
			else if(stuffID==6&i==1)//LINE
				plus=(int)(plus*1.1f+0.5f);
			else if (stuffID == 8 & i == 2)//狐禍
				plus = (int)(plus * 1.1f + 0.5f);
			int allexp=plus+exp;
			Rolls[i]=0;
			Attribute[i].color=Color.white;
			// The label starts at the old level, and Update raises it one step per roll until it
			// matches the saved level.
			Attribute[i].text=(lv).ToString();
			// Attribute 0 uses HPEXP and a cap of 9999; the others use Exp and a cap of 999.
			if(i==0){
				// At the cap the stored values are left as they are, the bar shows this exp and
				// Rolls stays 0.
				if(lv>=9999){
					ExpValue[i]=AttributeExp[i].fillAmount=(float)exp/AF.fomula.HPEXP(lv);
					continue;
				}
				AttributeExp[i].fillAmount=(float)exp/AF.fomula.HPEXP(lv);
				// Spends exp level by level. If HPEXP gave 100 at every level, exp 80 plus 150
				// makes 230: two level-ups with 30 left, so the bar fills twice and then ends at
				// 0.3. Reaching the cap zeroes the leftover, which ends the loop.
				while(allexp>=AF.fomula.HPEXP(lv)){
					allexp-=AF.fomula.HPEXP(lv);
					lv+=1;
					if(lv>=9999){
						lv=9999;
						allexp=0;
					}
					Rolls[i]+=1;
				}
				
				// The new level and exp are written to the stored stuff before any animation
				// plays.
				AF.User.Stuff[stuffID][1+i*2]=lv.ToString();
				AF.User.Stuff[stuffID][2+i*2]=allexp.ToString();
				
				ExpValue[i]=(float)allexp/AF.fomula.HPEXP(lv);
			}else{
				if(lv>=999){
					ExpValue[i]=AttributeExp[i].fillAmount=(float)exp/AF.fomula.Exp(lv);
					continue;
				}
				AttributeExp[i].fillAmount=(float)exp/AF.fomula.Exp(lv);
				while(allexp>=AF.fomula.Exp(lv)){
					allexp-=AF.fomula.Exp(lv);
					lv+=1;
					if(lv>=999){
						lv=999;
						allexp=0;
					}
					Rolls[i]+=1;
				}
				
				AF.User.Stuff[stuffID][1+i*2]=lv.ToString();
				AF.User.Stuff[stuffID][2+i*2]=allexp.ToString();
				
				ExpValue[i]=(float)allexp/AF.fomula.Exp(lv);
			}
		}
		
		// DisplayInventory sets this when a 112 entry is seen at tutorial step 99; close then
		// opens the shop.
		TriggerEvent=false;
		if (win) {
		
			DisplayInventory(Inventory);
			
		} else {
			ItemResult.text=AF.MC.GetString(187);
			
			CraftControl CC=AC.GetComponent<CraftControl>();
			int SaleType=AF.User.ReadInt("shop_item",AF.ItemName[CC.ItemCode],CC.ItemID);
			int bonus=0;
			//女神
			if(StuffID==54){
				bonus+=25;
			}
			// On a loss, the percent of items kept is the sum of the bonuses; with no bonus, no
			// items are shown or added.
			if(SaleType==1){
				bonus+=25;
			} else if(SaleType==3){
				bonus+=50;
			}
			
			if(bonus!=0){
				// Walks backwards so RemoveAt does not skip the entry that shifts into place. Each
				// item is kept with a chance of bonus percent, so a bonus of 75 keeps about three
				// in four.
				for (var i=Inventory.Count-1; i>=0; i--) {
					int ram=Random.Range(0,100);
					if(ram>=bonus)
						Inventory.RemoveAt(i);
				}
				if(Inventory!=null){
					
					
					DisplayInventory(Inventory);
				}
			}
			
		}
		
		
		//--↓技能--↓
		List<int> WantSkill=AF.StuffDB.StuffSkills(stuffID);
		string SkillInfo=null;
		
		foreach (int skillID in WantSkill) {
			// A stored value of 999 marks a skill as already learned; such skills, and a skill ID
			// of 999, are skipped.
			if(AF.User.ReadInt("stuff_skill","stuff"+stuffID.ToString(),skillID)!=999&&skillID!=999){
				int Jp=AF.User.ReadInt("stuff_skill","stuff"+stuffID.ToString(),skillID);
				int reqJP=AF.Sys.ReadInt("Skill","exp",skillID);
				Jp+=JP;
				// JP accumulates across adventures. 40 stored plus 30 earned meets a requirement
				// of 60, so the skill is learned and marked 999; otherwise the new total is
				// stored.
				if(Jp>=reqJP){
					if(SkillInfo!=null)
						SkillInfo+="\n";
					SkillInfo+=AF.User.Stuff[stuffID][0];
					SkillInfo+=AF.MC.GetString(76);
					SkillInfo+=AF.Sys.ReadString("Skill","name" + AF.Lang[AF.LanguageSetting],skillID)+"!";
					AF.User.WriteInt("stuff_skill","stuff"+stuffID.ToString(),skillID,999);
				}else{
					AF.User.WriteInt("stuff_skill","stuff"+stuffID.ToString(),skillID,Jp);
				}
			}
		}
		
		// All skills learned in this result share one popup, one line each.
		if(SkillInfo!=null)
			AF.MC.ShowOverallUI(AF.MC.GetString(77),SkillInfo,AF.MC.GetString(18));
		//--↑技能--↑
		

		increase = true;
	}
	
	public void close(){

		GameObject[] hay=GameObject.FindGameObjectsWithTag("hay");
		
		
		foreach(GameObject item in items)
			Destroy(item);
		
		
		foreach(GameObject i in hay)
		{
			// Stops the adventure and work animation of the crafting object whose ItemID matches
			// this result's slot, and clears its crafting flag.
			if(i.GetComponent<CraftControl>().ItemID==ItemID){
				i.GetComponent<AdvantureControl>().close();
				i.GetComponent<CraftControl>().SetWorkingAnimate(false);
				i.GetComponent<CraftControl>().crafting=false;
			}
		}
		
		Advantures[ItemID].SetActive(false);
		// The first adventure's result at tutorial step 9 opens the missions (step 10).
		if(AF.User.ReadInt("user_data","tutorial",0)==9){
			AF.User.WriteInt("user_data","tutorial",0,10);
			AF.UI_s.tutorial(3);
			AF.MC.SetTutorUI(32);
		}
		if(TriggerEvent){
			AF.UI_s.GotoShop();
			AF.EC.Act(10);
		}
		AF.MC.RenewInfo(AF.User.Stuff[StuffID][0]+AF.MC.GetString(274));
		gameObject.SetActive(false);
		
		
		
	}

	/// <summary>
	/// Lays out won items as icons and adds each to Material; entries equal to 112 are counted as
	/// gold instead.
	/// </summary>
	public void DisplayInventory(List<int> Inventory){
		ItemResult.text=AF.MC.GetString(73);
		
		int x=0;
		int y=0;
		int gold=0;
		
		for(int i=0;i<Inventory.Count;i++){
			if(Inventory[i]==112){
				if(AF.User.ReadInt("user_data","tutorial",0)==99){
					TriggerEvent = true;
				}else
					gold+=1;
			}
			else{
				GameObject go=Instantiate(itemPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				items.Add(go);
				go.GetComponent<ItemResultShowName>().itemID=Inventory[i];
				go.transform.SetParent(gameObject.transform);
				// Icons sit in rows of 12, 26 units apart, starting from (-145,-50): the 13th icon
				// goes to (-145,-76).
				go.transform.position = new Vector3(-145+26*(x),-50-26*(y),0);  
				go.transform.FindChild("Image").GetComponent<Image>().sprite=AF.item.GearList[Inventory[i]];
				AF.User.Material[Inventory[i]]+=1;
				x++;// 12個止
				if(x>11){
					x=0;
					y++;
				}
				
			}
		}//for迴圈止
		
		if(gold>0){
			// Each 112 entry is worth 100000 gold, added as one sum and announced in one popup.
			int totalgold=100000*gold;
			
			AF.MC.setmoney(AF.MC.getmoney()+totalgold);
			
			AF.MC.ShowOverallUI(AF.MC.GetString(97),AF.MC.GetString(98)+totalgold.ToString()+"G",AF.MC.GetString(74));
		}
		
		
		
		
		// When CraftList[10] is set, every CraftItem that is not already crafting is started.
		if(AF.User.CraftList[10]!=null){
			GameObject[] morecraftitems=GameObject.FindGameObjectsWithTag("CraftItem");	
			foreach (GameObject item in morecraftitems) {
				if(!item.GetComponent<CraftControl>().crafting){
					item.GetComponent<CraftControl>().StartWorking();
				}
				
			}
		}
	}
}
