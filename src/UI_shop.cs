/*
 * Runs the shop screen's UI and keeps the player's gear bookkeeping. Button handlers open windows,
 * and CloseCurrentWindow closes them on right-click. Update maps space to switching between the
 * shop and the adventure panel, and Escape to Purse_UI. Gear is kept on AF.User as string lists in
 * three stores: Storage is a growable list; Temp slots are indexed by (ItemCode - 1) * 4 + ItemID;
 * Onuse has five slots per stuff entry at stuffID * 5 + position. Equipping and unequipping
 * reconcile each entry's skill columns 13–17 (999 means empty) with the skills its gear needs. A
 * tutorial counter in user_data decides which buttons stay interactive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using System.Data;

public class UI_shop : MonoBehaviour {
    public GameObject Mission_UI;
    public GameObject Craft_UI;
    public GameObject ShopItemUpgrade;
    public GameObject Craft_stuff;
    public GameObject Craft_gear;
    public GameObject Craft_Advanture;
    public GameObject Stuff_Overview;
    public GameObject Stuff_detail;
    public GameObject Gear_result;
    public GameObject Storage;
    public GameObject ShopItemGenerator;
    public GameObject Skill_UI;
    public GameObject Tutor_UI;
    public Text Tutor_UI_text;
    public GameObject ShopUpgradeUI;
    public Text money;
    public Text Info;
    public GameObject Adv_UI;
    public GameObject Purse_UI;
    public GameObject ItemPlusPrefab;
    /// <summary>
    /// Indices 2 to 6 must hold Buttons for tutorial. DragModeStart shows or hides every entry in
    /// this list.
    /// </summary>
    public List<GameObject> MyGameobjects;
    public GameObject Advanture;
    public GameObject Advanture_result;
    /// <summary>
    /// Start replaces this with an empty list, so any entries assigned in the inspector are
    /// dropped.
    /// </summary>
    public List<GameObject> lines;
    public GameObject line_prefab;
    public List<Image> Shop_Background;
    public List<Button> ShopItemButtons;
    public GameObject button_move;
    public GameObject Shop_new;
    public GameObject Mission_new;
    public GameObject Book_new;
    public GameObject Stuff_new;
    public GameObject Move_new;
    public GameObject Advanture_new;
    public List<Sprite> movesIcon;
    public Image moveSprite;
    public GameObject PetCoin;
    public GameObject Clock;
    public Button AdvButton;
    /// <summary>
    /// The order matters to CloseCurrentWindow, and index 7 must carry an AdvantureResult.
    /// </summary>
    public List<GameObject> Windows;
    // Use this for initialization
    void Start() {
        // set UI
        Craft_UI.SetActive(false);
        Stuff_Overview.SetActive(false);
        ShopItemUpgrade.SetActive(false);
        Stuff_detail.SetActive(false);
        Gear_result.SetActive(false);
        Skill_UI.SetActive(false);
        //set spawn
        ShopItemGenerator.GetComponent<ShopItemGenerator>().Reset();

        //set back ground
        ResetShopBackground();

        //reset lines
        lines = new List<GameObject>();

        //tutor display
        Shop_new.SetActive(false);
        Mission_new.SetActive(false);
        Book_new.SetActive(false);
        Stuff_new.SetActive(false);
        Move_new.SetActive(false);
    }

    // Update is called once per frame
    void Update() {
        // These guards come first, so no key or mouse input is handled while the adventure button
        // is disabled or an event is running.
        if(!AdvButton.interactable)
        {
            return;
        }
        if(AF.EC.Onevent)
        {
            return;
        }

     

        //change scene
        if (Input.GetKeyDown("space")) {
            // Each goto method checks AF.OnAdvanturePage itself, so this only chooses the
            // direction.
            if (AF.OnAdvanturePage) {
                GotoShop();
            }
            else {
                GotoAdvanture();
            }

        }
        if (Input.GetMouseButtonDown(1))
        {
            CloseCurrentWindow();
        }
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // If Purse_UI is already open, its own Resume handles the key; otherwise the key opens
            // the panel.
            if(Purse_UI.activeSelf)
            {
                Purse_UI.GetComponent<Purse>().Resume();
            }
            else
            {
                Purse_UI.SetActive(true);
            }
            
        }
    }

    /// <summary>
    /// Locks every tutorial-controlled button and hides every new marker, then unlocks only the
    /// button and marker for step i. Step 2 leaves everything locked, and any i outside 0–7 does
    /// the same. Step 6 unlocks all the buttons but shows only three markers.
    /// </summary>
    public void tutorial(int i)
    {
        //Close all
        MyGameobjects[2].GetComponent<Button>().interactable = false;
        MyGameobjects[3].GetComponent<Button>().interactable = false;
        MyGameobjects[5].GetComponent<Button>().interactable = false;
        MyGameobjects[6].GetComponent<Button>().interactable = false;
        MyGameobjects[4].GetComponent<Button>().interactable = false;
        button_move.GetComponent<Button>().interactable = false;


        Shop_new.SetActive(false);
        Mission_new.SetActive(false);
        Book_new.SetActive(false);
        Stuff_new.SetActive(false);
        Move_new.SetActive(false);
        Advanture_new.SetActive(false);
        switch (i)
        {
            case 0://spawn
                MyGameobjects[4].GetComponent<Button>().interactable = true;
                Shop_new.SetActive(true);
                break;
            case 1://stuff
                MyGameobjects[2].GetComponent<Button>().interactable = true;
                Stuff_new.SetActive(true);
                break;
            case 2://open stuffplus
                break;
            case 3://mission
                MyGameobjects[5].GetComponent<Button>().interactable = true;
                Mission_new.SetActive(true);
                break;
            case 4://shop
                button_move.GetComponent<Button>().interactable = true;
                Move_new.SetActive(true);
                break;
            case 5://upgrade
                // Step 5 unlocks the same button as step 7, but shows no marker.
                MyGameobjects[6].GetComponent<Button>().interactable = true;
                break;
            case 6://finish
                MyGameobjects[2].GetComponent<Button>().interactable = true;
                MyGameobjects[3].GetComponent<Button>().interactable = true;
                MyGameobjects[5].GetComponent<Button>().interactable = true;
                MyGameobjects[6].GetComponent<Button>().interactable = true;
                MyGameobjects[4].GetComponent<Button>().interactable = true;
                button_move.GetComponent<Button>().interactable = true;

                // Stuff_new and Move_new stay hidden from the reset above.
                Shop_new.SetActive(true);
                Mission_new.SetActive(true);
                Book_new.SetActive(true);
                Advanture_new.SetActive(false);
                break;
            case 7://advanture
                MyGameobjects[6].GetComponent<Button>().interactable = true;
                Advanture_new.SetActive(true);
                break;
        }
    }
	public void ButtonStuff()
    {
        // Tutorial counter values 2 and 7 each show a different tutor message before the overview
        // opens.
        if(AF.User.ReadInt("user_data", "tutorial", 0) == 2)
        {
            AF.MC.SetTutorUI(4);
        }
        else if(AF.User.ReadInt("user_data", "tutorial", 0) == 7)
        {
            AF.MC.SetTutorUI(16);
        }
        Stuff_Overview.SetActive(true);
        Stuff_Overview.GetComponent<StuffOverview>().Reset(0);
    }
    public void ButtonEnemy()
    {

        Skill_UI.SetActive(true);
        // The flag is set before Reset, so Reset sees the enemy setting.
        Skill_UI.GetComponent<UI_Skill>().enemy = true;
        Skill_UI.GetComponent<UI_Skill>().Reset();
    }

	public void ButtonShop()
    {
        
        ShopUpgradeUI.SetActive(true);
        ShopUpgradeUI.GetComponent<ShopUpgradeUI>().Reset();
       
    }
    public void ButtonMission()
    {
        Mission_UI.SetActive(true);
    }
    public void ButtonPurse()
    {
        Purse_UI.SetActive(true);
    }

    /*【class】gear part------------------------------------------------------------------------------------------------------------------<gear>*/

    ///<summary>Save Gear in storage</summary>
    ///<param name="gear">The gear you want to save</param>
    public void PutGearInStorage(GearClass gear)
    {
        // Writes ten strings in a fixed column order: id, the two name codes, ATK min and max,
        // magic, magic ATK min and max, crafter, price. PutStorageToGear, PutOnuseToGear and
        // PutTempInGear parse the same order, so any change here must be mirrored there. No
        // capacity check happens before the add.
        AF.User.Storage.Add(new List<string>(new string[] { gear.gearID.ToString(), gear.ATKname.ToString(), gear.MATKname.ToString(), gear.ATKmin.ToString(), gear.ATKmax.ToString(), gear.magic.ToString(), gear.mATK_min.ToString(), gear.mATK_max.ToString(),gear.crafter.ToString(),gear.price.ToString() })); 
        AF.MC.CheckChestIsFull();
        if (AF.UI_s.Storage.activeSelf)
        {
            // The storage view is redrawn only in Mode 0, and the crafting gear tab only when
            // ItemCode is 3, so the new entry appears in whichever of these is open.
            if (AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Mode == 0)
            {
                AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Display();
            }
        }
        if(AF.UI_s.Craft_UI.activeSelf)
        {
            if(AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ItemCode == 3)
            {
                AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ResetGearTab(0, 0);
            }
        }
    }

    ///<summary>Delete gear in storage</summary>
    ///<param name="StorageID">The storage ID that you want to delete</param>
    public void DeleteGearInStorage(int StorageID)
    {
        // RemoveAt shifts every later entry down by one, so storage indices held elsewhere go
        // stale. NewSpaceMadeInStorage then lets each CraftItem retry.
        AF.User.Storage.RemoveAt(StorageID);
        NewSpaceMadeInStorage();
        AF.MC.CheckChestIsFull();
    }

    /*Temp-------------------------------------------------------------------------------<temp>*/
    /// <summary>Put gear in temp</summary>
    /// <param name="gear">The gear you want to save</param>
    /// <param name="ItemID">The Item ID that is clicked</param>
    /// <param name="ItemCode">The item code that is click</param>
    public void PutGearInTemp(GearClass gear,int ItemID,int ItemCode)
    {
        // For example, ItemCode 2 and ItemID 3 give (2 - 1) * 4 + 3 = 7. Different ItemCodes only
        // stay apart when ItemID is between 0 and 3.
        int tempID = (ItemCode - 1) * 4 + ItemID;
        // The eleventh column, set to 1, is the flag that CheckGearInTemp reads at index 10.
        AF.User.Temp[tempID] = new List<string>(new string[] { gear.gearID.ToString(), gear.ATKname.ToString(), gear.MATKname.ToString(), gear.ATKmin.ToString(), gear.ATKmax.ToString(), gear.magic.ToString(), gear.mATK_min.ToString(), gear.mATK_max.ToString(),gear.crafter.ToString(),gear.price.ToString(),1.ToString() });
    }
    /// <summary>Put temp in gear</summary>
    /// <param name="gear">The gear you want to save info</param>
    /// <param name="tempID">the temp ID to find</param>
    public void PutTempInGear(ref GearClass gear, int tempID)
    {
        // A null slot throws. Only columns 0–9 are read, so anything from index 10 on is ignored.
        List<string> tempStrings = AF.User.Temp[tempID];

        gear.gearID = int.Parse(tempStrings[0]);
        gear.ATKname = int.Parse(tempStrings[1]);
        gear.MATKname = int.Parse(tempStrings[2]);
        gear.ATKmin = int.Parse(tempStrings[3]);
        gear.ATKmax = int.Parse(tempStrings[4]);
        gear.magic = int.Parse(tempStrings[5]);
        gear.mATK_min = int.Parse(tempStrings[6]);
        gear.mATK_max = int.Parse(tempStrings[7]);
        gear.crafter = int.Parse(tempStrings[8]);
        gear.price = int.Parse(tempStrings[9]);
    }
    /// <summary>Put gear in temp in storage</summary>
    /// <param name="ItemID">item ID that it clicks</param>
    /// <param name="ItemCode">item code that it clicks</param>
    public void PutTempInStorage(int ItemID, int ItemCode)
    {
        // Uses the same index formula as PutGearInTemp. The slot is cleared only after the gear
        // has been copied into storage.
        int tempID = (ItemCode - 1) * 4 + ItemID;
        GearClass gear = new GearClass();
        PutTempInGear(ref gear, tempID);
        PutGearInStorage(gear);
        AF.User.Temp[tempID] = null;
    }
    /// <summary>Put gear in temp in storage used in magic</summary>
    /// <param name="TempID">TempID that is magic</param>
    public void PutTempInStorageMagic(int TempID)
    {
        int tempID = TempID;
        GearClass gear = new GearClass();
        PutTempInGear(ref gear, tempID);
        PutGearInStorage(gear);
        deleteGearInTemp(tempID);
    }

    /// <summary>this function works when player chooses to perform magic</summary>
    /// <param name="storage">storage ID</param>
    /// <param name="elementID">elementID</param>
    public void PutStorageInTempForMagic(int storage,int elementID,ref int tempID)
    {
        // Scans from the last Temp slot downward and takes the highest empty index. If every slot
        // is full, tempID keeps the caller's value, and that slot is overwritten.
        for (int i = AF.User.Temp.Length - 1; i >= 0; i--)
        {
            if (AF.User.Temp[i] == null)
            {
                tempID = i;
                break;
            }
        }
        // The storage list itself, not a copy, gets elementID appended at index 10 and moves into
        // Temp. CheckGearInTemp would then read the element ID as its flag.
        List<string> l = AF.User.Storage[storage];
        l.Add(elementID.ToString());

        AF.User.Temp[tempID] = l;
        DeleteGearInStorage(storage);
        NewSpaceMadeInStorage();
    }

    /// <summary>check the item clicked is on cache or in gear</summary>
    /// <param name="ItemID">item ID clicked</param>
    /// <param name="ItemCode">item code clicked</param>
    /// <returns>return whether the gear is in temp</returns>
    public bool CheckGearInTemp(int ItemID, int ItemCode)
    {
        int tempID = (ItemCode - 1) * 4 + ItemID;
        if (AF.User.Temp[tempID] == null)
            return false;
        // Gear placed by PutGearInTemp has 1 here. A value from 1 upward counts as in temp, and
        // column 10 must parse as an int.
        if(int.Parse(AF.User.Temp[tempID][10]) >= 1)
            return true;
        return false;
    }
    /// <summary>delele gear in cache</summary>
    /// <param name="tempID">item ID you want to delete</param>
    public void deleteGearInTemp(int tempID)
    {
        AF.User.Temp[tempID] = null;
    }
    /*-------------------------------------------------------------------------------<temp>*/

    /// <summary>when delete gear,make other gears adjust properly</summary>
    public void NewSpaceMadeInStorage()
    {
        // Every object tagged CraftItem needs a CraftControl, or the call on the null result
        // throws.
        GameObject[] gos = GameObject.FindGameObjectsWithTag("CraftItem");
        foreach (GameObject go in gos)
        {
            go.GetComponent<CraftControl>().TryFindSpaceInstorage();
        }
    }

    /// <summary>get information of gear</summary>
    /// <param name="ID">position to look in stuff</param>
    /// <param name="gear">saved gear info</param>
    public void PutOnuseToGear(int ID, ref GearClass gear)
    {
        // ID is the raw Onuse index, which callers compute as stuffID * 5 + position. An empty
        // slot throws.
        List<string> l = AF.User.Onuse[ID];
        gear.gearID = int.Parse(l[0]);
        gear.ATKname = int.Parse(l[1]);
        gear.MATKname = int.Parse(l[2]);
        gear.ATKmin = int.Parse(l[3]);
        gear.ATKmax = int.Parse(l[4]);
        gear.magic = int.Parse(l[5]);
        gear.mATK_min = int.Parse(l[6]);
        gear.mATK_max = int.Parse(l[7]);
        gear.crafter = int.Parse(l[8]);
        gear.price = int.Parse(l[9]);
    }
    /// <summary>get information of gear</summary>
    /// <param name="ID">position to look in storage</param>
    /// <param name="gear">saved gear info</param>
    public void PutStorageToGear(int ID, ref GearClass gear)
    {
        // Uses the same ten-column parse as PutOnuseToGear, read from Storage[ID]. An ID outside
        // Storage throws.
        List<string> l = AF.User.Storage[ID];
        gear.gearID = int.Parse(l[0]);
        gear.ATKname = int.Parse(l[1]);
        gear.MATKname = int.Parse(l[2]);
        gear.ATKmin = int.Parse(l[3]);
        gear.ATKmax = int.Parse(l[4]);
        gear.magic = int.Parse(l[5]);
        gear.mATK_min = int.Parse(l[6]);
        gear.mATK_max = int.Parse(l[7]);
        gear.crafter = int.Parse(l[8]);
        gear.price = int.Parse(l[9]);
    }

    /// <summary>equip a new gear</summary>
    /// <param name="stuffID">stuff ID</param>
    /// <param name="storageID">gear ID in workshop</param>
    /// <param name="position">position that the gear is going to occupy</param>
    public void EquipGear(int stuffID, int storageID, int position)
    {
        // GearID is read before the entry is removed, because DeleteGearInStorage shifts the
        // indices. It is used again at the end for the skill lookup.
        int GearID = int.Parse(AF.User.Storage[storageID][0]);
       
        if (position == 0)
        {

            // Gear already in the slot is appended to the end of Storage, which leaves storageID
            // still pointing at the new gear. The new gear's list then moves into Onuse by
            // reference and is removed from Storage.
            if (AF.User.Onuse[stuffID * 5 + position] != null)
            {
                AF.User.Storage.Add(AF.User.Onuse[stuffID * 5 + position]);
                AF.User.Onuse[stuffID * 5 + position] = null;
            }
            AF.User.Onuse[stuffID * 5 + position] = AF.User.Storage[storageID];
            DeleteGearInStorage(storageID);

            //check position 1's gear
            int GearID_0 = int.Parse(AF.User.Onuse[stuffID * 5 + position][0]);
            // Gear IDs at or above GearCode[7] skip the lookup of gear type, column 16, in
            // Sys.Gear and are never two-handed.
            int gearType = 0;
            if (GearID_0 < AF.GearCode[7])
            {
                gearType = int.Parse(AF.Sys.Gear[GearID_0][16]);
            }
            // A two-handed gear (type 2) in slot 0 sends any slot-1 gear back to storage, unless
            // one of the stuff's skill columns 13–17 holds skill 202.
            if (gearType == 2 && AF.User.Onuse[stuffID * 5 + 1]!= null)//if the equipping gear is 2 hand ,check position 1's skill
            {
                List<int> SkillID = new List<int>();
                for (int i = 0; i < 5; i++)
                {
                    // 999 marks an empty skill column, so only filled columns are collected.
                    if (AF.User.Stuff[stuffID][13 + i] != 999.ToString())
                    {
                        SkillID.Add(int.Parse(AF.User.Stuff[stuffID][13 + i]));
                    }
                }
                if (!SkillID.Contains(202))
                {
                    AF.User.Storage.Add(AF.User.Onuse[stuffID * 5 + 1]);
                    AF.User.Onuse[stuffID * 5 + 1] = null;
                }
            }
            
        }
        else if (position == 1)
        {
            if (AF.User.Onuse[stuffID * 5 + position] != null)
            {
                AF.User.Storage.Add(AF.User.Onuse[stuffID * 5 + position]);
                AF.User.Onuse[stuffID * 5 + position] = null;
            }
            AF.User.Onuse[stuffID * 5 + position] = AF.User.Storage[storageID];
            DeleteGearInStorage(storageID);
            // This is the mirror case: equipping slot 1 beside a two-handed slot-0 gear sends the
            // slot-0 gear back, unless skill 202 is present.
            if (AF.User.Onuse[stuffID * 5] != null)
            {
                int GearID_0 = int.Parse(AF.User.Onuse[stuffID * 5][0]);
                int gearType = 0;
                if (GearID_0 < AF.GearCode[7])
                {
                    gearType = int.Parse(AF.Sys.Gear[GearID_0][16]);
                }
                if (gearType == 2)
                {
                    List<int> SkillID = new List<int>();
                    for (int i = 0; i < 5; i++)
                    {
                        if (AF.User.Stuff[stuffID][13 + i] != 999.ToString())
                        {
                            SkillID.Add(int.Parse(AF.User.Stuff[stuffID][13 + i]));
                        }
                    }
                    if (!SkillID.Contains(202))
                    {
                        AF.User.Storage.Add(AF.User.Onuse[stuffID * 5]);
                        AF.User.Onuse[stuffID * 5] = null;
                    }
                }
            }
        }
        else
        {
            // Any other position only swaps the gear, with no two-handed rule.
            if (AF.User.Onuse[stuffID * 5 + position] != null)
            {
                AF.User.Storage.Add(AF.User.Onuse[stuffID * 5 + position]);
                AF.User.Onuse[stuffID * 5 + position] = null;

            }
            AF.User.Onuse[stuffID * 5 + position] = AF.User.Storage[storageID];
            DeleteGearInStorage(storageID);
        }
        

        //handle special skill gear
        int neededSkill = int.Parse(AF.Sys.Gear[GearID][13]);
        if (!AF.User.Exist("stuff_skill", "stuff" + stuffID.ToString(), neededSkill))
        {
            // WriteInt only updates, so the skill's row is made first.
            if (!AF.User.IDExist("stuff_skill", neededSkill)) AF.User.InsertID("stuff_skill", neededSkill);
            AF.User.WriteInt("stuff_skill", "stuff" + stuffID.ToString(), neededSkill, 0);
        }
       
        // Finishing an equip at tutorial step 7 moves the tutorial to step 8.
        if (AF.User.ReadInt("user_data","tutorial",0) == 7 )
        {
            AF.User.WriteInt("user_data", "tutorial", 0, 8);
        }

        //check all skills
        CheckSkills(stuffID);
       
    }
    //check wheter skill can be used
    private void CheckSkills(int stuffID)
    {
        // For each of the five skills from StuffSkills, a stuff_skill value other than 999 marks
        // it as needing gear. If no Onuse slot of this stuff holds gear whose column 13 equals
        // that skill, skill column 13 + i is reset to 999. l must have at least five entries, in
        // column order.
        List<int> l = AF.StuffDB.StuffSkills(stuffID);
        for (int i = 0; i < 5; i++)//check for all skill
        {
            if (AF.User.ReadInt("stuff_skill", "stuff" + stuffID.ToString(), l[i]) != 999) //check this gear need special skill
            {
                bool find = false;
                //check special skill has been equipped
                for (int j = 0; j < 5; j++)
                {
                    if (AF.User.Onuse[stuffID * 5 + j] == null)
                        continue;
                    if (int.Parse(AF.Sys.Gear[int.Parse(AF.User.Onuse[stuffID * 5 + j][0])][13]) == l[i])
                    {
                        find = true;
                    }
                }
                if (!find)
                {
                    AF.User.Stuff[stuffID][13 + i] = 999.ToString();
                }
            }
        }
        
    }

    /// <summary>put off gear,only change storage but not on use</summary>
    /// <param name="stuffID">stuff ID</param>
    /// <param name="position">the position fo the gear</param>
    public void UnEquipGear(int stuffID, int position)
    {
        if (AF.User.Onuse[stuffID * 5 + position] != null)
        {
            // When Storage already holds as many entries as the capacity in user_data, a message
            // is shown and the gear stays equipped. CheckSkills runs either way.
            if (AF.User.Storage.Count >= AF.User.ReadInt("user_data", "storage", 0))
            {
                AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(102), AF.MC.GetString(18));

            }
            else
            {
                List<string> gear = AF.User.Onuse[stuffID * 5 + position];
                AF.User.Storage.Add(gear);
                AF.User.Onuse[stuffID * 5 + position] = null;
            }
        }
        CheckSkills(stuffID);
        
    }
    /// <summary>query stuff's current valiable skills from equipment</summary>
    /// <param name="stuffID">stuff ID</param>
    /// <returns>valiable skills id</returns>
    public List<int> StuffEquipmentSkill(int stuffID)
    {
        // Returns column 13 of each equipped gear's Sys.Gear row, in slot order 0–4. Empty slots
        // are skipped and duplicates are kept.
        List<int> SKILLS = new List<int>();
        for (int i = 0; i < 5; i++)
        {
            if (AF.User.Onuse[stuffID * 5 + i] != null)
                SKILLS.Add(int.Parse(AF.Sys.Gear[int.Parse(AF.User.Onuse[stuffID * 5 + i][0])][13]));
        }
        return SKILLS;
    }
    public void UnEquipSkill(int SkillPosition, int stuffID)
    {
        // Clears the skill column first, then removes the gear that relied on it. Skill 201 drops
        // slot-1 gear with an ID below GearCode[7]. Skill 202 drops slot-1 gear when slot 0 or
        // slot 1 holds two-handed gear. Skill 204 drops slot-0 gear with an ID at or above
        // GearCode[7]. All removal goes through UnEquipGear, so a full storage leaves the gear in
        // place.
        if (AF.User.Stuff[stuffID][13 + SkillPosition] == 999.ToString())
            return;
        int SkillID = int.Parse(AF.User.Stuff[stuffID][13 + SkillPosition]);
        AF.User.Stuff[stuffID][13 + SkillPosition] = 999.ToString();
        if (SkillID == 201)
        {
            if (AF.User.Onuse[stuffID * 5 + 1] != null)
            {
                int gearID = int.Parse(AF.User.Onuse[stuffID * 5 + 1][0]);
                if (gearID < AF.GearCode[7])
                {
                    UnEquipGear(stuffID, 1);
                }
            }
        }
        else if (SkillID == 202)
        {
            if (AF.User.Onuse[stuffID * 5] != null)
            {
                int gearID = int.Parse(AF.User.Onuse[stuffID * 5][0]);
                if (int.Parse(AF.Sys.Gear[gearID][16]) == 2)
                {
                    if (AF.User.Onuse[stuffID * 5 + 1] != null)
                    {
                        UnEquipGear(stuffID, 1);
                    }
                }
            }
            if (AF.User.Onuse[stuffID * 5 + 1] != null)
            {
                int secondGearID = int.Parse(AF.User.Onuse[stuffID * 5 + 1][0]);
                if (int.Parse(AF.Sys.Gear[secondGearID][16]) == 2)
                {
                    AF.UI_s.UnEquipGear(stuffID, 1);
                }
            }
        }
        else if (SkillID == 204)
        {
            if (AF.User.Onuse[stuffID * 5] != null)
            {
                int gearID = int.Parse(AF.User.Onuse[stuffID * 5][0]);
                if (gearID >= AF.GearCode[7])
                {
                    AF.UI_s.UnEquipGear(stuffID, 0);
                }
            }
        }
    }
    /// <summary>move the items in main game</summary>
    public void DragModeStart()
    {
        // If AF.Dragable is true, this sets it false, disables the BoxCollider2D on every
        // Player-tagged object, and shows the shop item buttons and MyGameobjects. Otherwise it
        // does the reverse. movesIcon[0] and movesIcon[1] show which state is current, and every
        // Player-tagged object needs a BoxCollider2D.
        if (AF.Dragable)
        {
            //check if tutor
            if (AF.User.ReadInt("user_data", "tutorial", 0) == 6)
            {
                // At tutorial step 6 this branch is refused until shop_item holds horse_user. Once
                // it does, the tutorial moves to step 7 and unlocks the stuff button through
                // tutorial(1).
                if (AF.User.Exist("shop_item", "horse_user", 0))
                {
                    AF.User.WriteInt("user_data", "tutorial", 0, 7);
                    AF.MC.SetTutorUI(15);
                    tutorial(1);
                }
                else
                {
                    return;
                }
               
            }

            //set shop item go to sleep
            AF.Dragable = false;
            moveSprite.sprite = movesIcon[0];
            //set the objects controllered by mouse go to sleep
            GameObject[] gos;
            gos = GameObject.FindGameObjectsWithTag("Player");
            foreach (GameObject go in gos)
            {
                go.GetComponent<BoxCollider2D>().enabled = false;
            }

            foreach(Button button in AF.UI_s.ShopItemButtons)
            {
                button.gameObject.SetActive(true);
            }
            foreach (GameObject go in MyGameobjects)
            {
                go.SetActive(true);
            }
        }
        else
        {

            if(AF.User.ReadInt("user_data", "tutorial", 0) == 6)
            {
                // At step 6 this direction only shows tutor message 14 and never blocks.
                AF.MC.SetTutorUI(14);
            }

            //set shop item do button true
            AF.Dragable = true;
            moveSprite.sprite = movesIcon[1];
            //set the objects controllered by mouse go to work
            foreach(Button button in AF.UI_s.ShopItemButtons)
            {
                button.gameObject.SetActive(false);
            }

            GameObject[] gos;
            gos = GameObject.FindGameObjectsWithTag("Player");
            foreach (GameObject go in gos)
            {
                
                go.GetComponent<BoxCollider2D>().enabled = true;
            }

            foreach (GameObject go in MyGameobjects)
            {
                go.SetActive(false);
            }
            
        }
    }

    //change to advanture
    public void GotoAdvanture()
    {
        // The guard stops a repeated call from resetting state. The panel is moved to the origin
        // rather than enabled.
        if (AF.OnAdvanturePage) {
            return;
        }
        Advanture.transform.position = new Vector3(0,0,0);
        AF.OnAdvanturePage = true;

        foreach(AdvantureControl ac in Adv_UI.GetComponent<UI_advanture>().ACs)
        {
            if(ac != null)
            {
                // Each non-null AdvantureControl gets a fresh list. Objects from the old list are
                // not destroyed here, because GotoShop already destroyed them.
                ac.Prefabs = new List<GameObject>();
            }
        }
        AF.AC.ResetAudio();


    }

	//change to shop scene
    public void GotoShop() {
        if (!AF.OnAdvanturePage) {
            return;
        }

        // The panel is moved to y = Screen.height. Every object in each non-null Prefabs list is
        // destroyed, but the lists themselves are replaced only on the next GotoAdvanture.
        Advanture.transform.position = new Vector3(0, Screen.height, 0);

        AF.OnAdvanturePage = false;

        foreach (AdvantureControl ac in Adv_UI.GetComponent<UI_advanture>().ACs)
        {
            if(ac != null)
            {
                foreach(GameObject go in ac.Prefabs)
                {
                    Destroy(go);
                }
            }
        }
        AF.AC.ResetAudio();
    }

    public void ResetShopBackground()
    {
        // Columns 23–30 of this user_data line are sprite indices into the item lists. Column 30
        // drives both fence images, so fence0 and fence1 each need an entry at that index.
        List<string> backgroundL = AF.User.ReadLine("user_data", 0, 31);
        Shop_Background[0].sprite = AF.item.Walls[int.Parse(backgroundL[23])];
        Shop_Background[1].sprite = AF.item.Floor0[int.Parse(backgroundL[24])];
        Shop_Background[2].sprite = AF.item.Floor1[int.Parse(backgroundL[25])];
        Shop_Background[3].sprite = AF.item.Floor2[int.Parse(backgroundL[26])];
        Shop_Background[4].sprite = AF.item.Rug[int.Parse(backgroundL[27])];
        Shop_Background[5].sprite = AF.item.Rug[int.Parse(backgroundL[28])];
        Shop_Background[6].sprite = AF.item.Rug[int.Parse(backgroundL[29])];
        Shop_Background[7].sprite = AF.item.fence0[int.Parse(backgroundL[30])];
        Shop_Background[8].sprite = AF.item.fence1[int.Parse(backgroundL[30])];
    }

    public void ShowBossClicked()
    {
        if (AF.EC.Onevent)
        {
            return;
        }
        CharacterSpeak cs = AF.MC.Boss.GetComponent<CharacterSpeak>();
        cs.DestroySpeek();
        // Integer Random.Range excludes its upper bound, so one of strings 226–231 is spoken. Any
        // earlier speech is destroyed first.
        cs.Speak(AF.MC.GetString(UnityEngine.Random.Range(226, 232)), 1, true);
    }


    public void PetOnClick()
    {
        if (AF.EC.Onevent)
        {
            return;
        }
        int petLvl = AF.User.ReadInt("user_data", "Pet", 0);

        // r is between 0 and 99. Below 30, a 30% chance, a coin drops 5 units below the pet and
        // money rises by 1 or 2, since Range(1, 3) excludes 3. Otherwise the pet speaks. Pet level
        // 4 and up picks the other sound and line.
        int r = UnityEngine.Random.Range(0, 100);
        if (r < 30)
        {
            GameObject coin = Instantiate(PetCoin, AF.MC.Pet.transform.position - new Vector3(0, 5f, 0), Quaternion.identity) as GameObject;
            AF.MC.PlayAudio(coin.GetComponent<AudioSource>());
            if(petLvl < 4)
            {
                AF.MC.PlayAudio(AF.item.AudioShop[4].GetComponent<AudioSource>());
            }
            else if(petLvl >= 4)
            {
                AF.MC.PlayAudio(AF.item.AudioShop[6].GetComponent<AudioSource>());
            }
            
            AF.MC.setmoney(AF.MC.getmoney() + UnityEngine.Random.Range(1, 3));
        }
        else
        {
            if (petLvl < 4){
                AF.MC.Pet.GetComponent<CharacterSpeak>().Speak(AF.MC.GetString(279), 1, true);
                AF.MC.PlayAudio(AF.item.AudioShop[3].GetComponent<AudioSource>());
            }else if(petLvl >= 4)
            {
                AF.MC.Pet.GetComponent<CharacterSpeak>().Speak(AF.MC.GetString(280), 1, true);
                AF.MC.PlayAudio(AF.item.AudioShop[5].GetComponent<AudioSource>());
            }
            
        }
        
    }

    public void ShowClock()
    {
        if (AF.EC.Onevent)
        {
            return;
        }
        // ShopItemButtons needs at least 27 entries. The time has no zero padding, so 9:05 shows
        // as 9:5.
        GameObject c = Instantiate(Clock, ShopItemButtons[26].transform.position, Quaternion.identity) as GameObject;
        c.transform.SetParent(ShopItemButtons[26].transform);
        c.GetComponentInChildren<Text>().text = DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString();
    }


    public void CloseCurrentWindow()
    {
        //0-Purse
        //1-Mission
        //2-Craft
        //3-stuff
        //4-stuffskill
        //5-shopupgrade
        //6-storage
        //7-advanture
        for(int i = 0;i < Windows.Count;i++)
        {
            if(Windows[i].activeSelf)
            {
                if(i == 7)
                {
                    Windows[i].GetComponent<AdvantureResult>().close();
                    return;
                }
                Windows[i].SetActive(false);
                return;
            }
        }

    }

}
