/*
 * Drives the crafting and adventure panel for one shop item. ItemCode and ItemID pick that item's
 * column, ItemCode * 4 + ItemID, in every AF.User.CraftList row. Reset sets the mode: ItemCode 4
 * shows adventure locations, and any other value shows the craft queue, the gear tabs and the
 * selected stuff. Click handlers then read and write the shared AF.User tables and the
 * CraftControl CC, and redraw the panels they affect. DisplayingGearID is the state these handlers
 * share. It holds a gear code, a storage row when ItemCode is 3, or an adventure location, and it
 * is -1 after Reset.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A panel component. Its public fields are scene references it fills. The only data it keeps
/// itself are the selection fields ItemCode, ItemID, DisplayingGearCode, DisplayingGearID and
/// skillID.
/// </summary>
public class CraftUIControl : MonoBehaviour
{
    /// <summary>
    /// Supplies craft progress (craft_rate), the selected stuff (stuff, StuffID), the crafting flag
    /// and the auto gear (Auto). It also receives new queue entries and adventure starts.
    /// </summary>
    public CraftControl CC;

    //--Utility--
    public Text text_title;
    //--Utility End--

    //-Craft-
    public Text GearName;
    /// <summary>
    /// Queue frames. Index 0 is the entry in progress, and indexes 1 to 8 are waiting entries whose
    /// CraftingGearOnclick gets the entry's ID. DisplayCraftingGears uses nine of them.
    /// </summary>
    public List<GameObject> CraftingFrame;
    /// <summary>
    /// One sprite per queue frame, indexed the same way as CraftingFrame.
    /// </summary>
    public List<SpriteRenderer> CraftingGear;
    public SpriteRenderer Shop_item, CraftStuff;
    public Image Bar;
    public Text StuffName;
    /// <summary>
    /// Five attribute labels, filled from the stuff row by DisplayStuff.
    /// </summary>
    public List<Text> Attribute;
    public Text Cost, StuffDetail, UpgradeButton;
    public SpriteRenderer GearSprite;
    public Image SkillImage;
    /// <summary>
    /// GearInfo indexes 0 to 6 hold name, effect or description, element and level, skill tier and
    /// name, cost, an extra language line, and element or owner. Material, MaterialNeed and
    /// MaterialDis each have three rows.
    /// </summary>
    public List<Text> GearInfo, Material, MaterialNeed;
    public List<SpriteRenderer> MaterialDis;
    /// <summary>
    /// ItemCode is the item kind: 3 enchants stored gear and 4 opens adventures. ItemID is the
    /// instance. ItemCode 2 with ItemID 1 uses CraftList column 9.
    /// </summary>
    public int ItemCode, ItemID;
    /// <summary>
    /// Skill of the gear last shown, rewritten by DisplayGear and ShowSkillInfo.
    /// </summary>
    int skillID;

    /// <summary>
    /// Category tabs, packed from index 0 by DisplayAvailableTabs. ResetGearTab re-enables tabs 0
    /// to 8.
    /// </summary>
    public List<GameObject> CraftTab;
    public List<SpriteRenderer> CraftTab_sprite;
    public DisplayAvailableGear AvailableGearDisplay;
    public Image Raise;
    public Text StuffExplain;
    /// <summary>
    /// DisplayingGearCode is the category of the selected tab and is passed back to
    /// AvailableGearDisplay on redraws. DisplayingGearID of -1 means nothing is selected, and
    /// DisplayGear ignores it.
    /// </summary>
    public int DisplayingGearCode, DisplayingGearID;
    /// <summary>
    /// element is the Element widget used only for ItemCode 3; its ElementID is the enchantment
    /// queued. CraftUIthings and AdvantureUIthings are the two mode roots that Reset swaps.
    /// </summary>
    public GameObject CraftButton, AutoButton, element, CraftUIthings, AdvantureUIthings;
    //-Craft End-

    //-Advanture-
    public List<Image> Advanture_display, Advanture_enemy, Advanture_material;
    public GameObject NewAvailebleAdvanture;
    /// <summary>
    /// Indexes used: 0 is the prompt, 2 the location name, 3 the chosen variant, 4 the battle
    /// button label, and 5 the assist item name.
    /// </summary>
    public List<Text> Advanture_text;
    /// <summary>
    /// Signs 0 to 4 mark the attribute an item kind favours. Sign 5 is lit whenever a stuff is
    /// selected.
    /// </summary>
    public List<GameObject> Signs, AdvantureAssistItems;
    //-Advanture End-

    public GameObject waitingBar;

    /// <summary>
    /// Runs every frame so the bar tracks CC.craft_rate. Elsewhere in this panel a rate of 1 or
    /// more counts as the head entry finished.
    /// </summary>
    private void Update()
    {
        Bar.fillAmount = CC.craft_rate;
    }

    /// <summary>
    /// Rebuilds the whole panel for the current ItemCode and ItemID and clears the selection to -1,
    /// so the gear frame and the craft button start without a target. Both branches hide every
    /// sub-frame, then reopen the stuff frame before drawing, so the stuff view is what shows
    /// first.
    /// </summary>
    public void Reset()
    {
        DisplayingGearID = -1;
        if (ItemCode == 4)
        {
            // The progress bar is hidden in adventure mode and shown again in craft mode.
            waitingBar.SetActive(false);
            CraftUIthings.SetActive(false);
            AdvantureUIthings.SetActive(true);
            SetAllSubFramDisable();
            AF.UI_s.Craft_stuff.SetActive(true);
            DisplayShopItem();
            DisplayStuff();
            DisplayAvailableAdvanture();
        }
        else
        {
            waitingBar.SetActive(true);
            CraftUIthings.SetActive(true);
            AdvantureUIthings.SetActive(false);
            SetAllSubFramDisable();
            AF.UI_s.Craft_stuff.SetActive(true);
            DisplayShopItem();
            DisplayCraftingGears();
            DisplayAvailableTabs();
            DisplayStuff();
        }
        // Tutorial stages 3 and 9 lay their own tutorial steps over the panel once it is drawn.
        // PutThingIntoCraftList moves stage 3 on to 4.
        if (AF.User.ReadInt("user_data", "tutorial", 0) == 3)
        {
            AF.MC.SetTutorUI(7);
            AF.MC.SetTutorUI(6);
        }
        else if (AF.User.ReadInt("user_data", "tutorial", 0) == 9)
        {
            AF.MC.SetTutorUI(24);
            AF.MC.ShowTutorial(25, 31);
        }
    }

    /// <summary>
    /// Shows the shop item's upgrade level as its own gear row, Code = GearCode[13] + Level +
    /// ItemCode * 4. For example, ItemCode 2 at level 1 reads row GearCode[13] + 9. Once Level
    /// exceeds 1, the upgrade button shows string 26 and is locked.
    /// </summary>
    void DisplayShopItem()
    {
        int Level = AF.User.ReadInt("shop_item", AF.ItemName[ItemCode], ItemID);
        int Code = AF.GearCode[13] + Level + ItemCode * 4;
        text_title.text = AF.Sys.Gear[Code][1 + AF.LanguageSetting];
        Shop_item.sprite = AF.item.GearList[Code];
        UpgradeButton.text = AF.MC.GetString(19);
        if (Level > 1)
        {
            UpgradeButton.text = AF.MC.GetString(26);
            // The Button sits on the label's parent, so interactable is set there.
            UpgradeButton.transform.parent.GetComponent<Button>().interactable = false;
        }
        else
        {
            UpgradeButton.transform.parent.GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// The popup is activated first, then Reset, so it draws current data.
    /// </summary>
    public void ShowShopItemUpgradeUI()
    {
        AF.UI_s.ShopItemUpgrade.SetActive(true);
        AF.UI_s.ShopItemUpgrade.GetComponent <ShopItemUpgrade>().Reset();
    }

    /// <summary>
    /// Redraws the queue column for this item. All frames are hidden and all sprites cleared first.
    /// Slots 0 to 8 are then shown in order until the first empty entry ("0"); there the method
    /// returns and later frames stay hidden. Frame 0 is shown with a placeholder name before its
    /// entry is checked, so an idle queue still has a visible head.
    /// </summary>
    public void DisplayCraftingGears()
    {
        foreach (GameObject item in CraftingFrame)
        {
            item.SetActive(false);
        }
        foreach (SpriteRenderer item in CraftingGear)
        {
            item.sprite = null;
        }
        for (int i = 0; i <= 8; i++)
        {
            // ItemCode 3 entries are AF.User.Temp row indexes, not gear codes, so the sprite, name
            // and outline colour all come from Temp.
            if (ItemCode == 3)
            {
                int MagicColor = 0;
                int Order = 0;
                
                if (i == 0)
                {
                    CraftingFrame[0].SetActive(true);
                    GearName.text = AF.MC.GetString(23);
                }
                if (AF.User.CraftList[i][(ItemCode * 4) + ItemID] != 0.ToString())
                {
                    Order = int.Parse(AF.User.CraftList[i][(ItemCode * 4) + ItemID]);
                    // Once slot 0 is finished (craft_rate >= 1), data comes from Temp row
                    // (ItemCode - 1) * 4 + ItemID, which is 8 + ItemID for ItemCode 3, and 1000 is
                    // added to its column 5. Otherwise column 10 of the entry's own Temp row is
                    // used as it is.
                    MagicColor = (i == 0 && CC.craft_rate >= 1) ? 1000 + int.Parse(AF.User.Temp[(ItemCode - 1) * 4 + ItemID][5]) : int.Parse(AF.User.Temp[Order][10]);
                    if (i == 0)
                    {
                        if (CC.craft_rate >= 1)
                        {
                            GearClass tempGear = new GearClass();
                            // PutTempInGear fills a GearClass from a Temp row, and
                            // GearNameGenerater builds the displayed name from it.
                            AF.UI_s.PutTempInGear(ref tempGear, (ItemCode - 1) * 4 + ItemID);
                            GearName.text = AF.fomula.GearNameGenerater(tempGear);
                        }
                        else
                        {
                            GearClass tempGear = new GearClass();
                            AF.UI_s.PutTempInGear(ref tempGear, Order);
                            GearName.text = AF.fomula.GearNameGenerater(tempGear);
                        }
                        
                    }
                }
                else
                {
                    // Returns from the whole method, not just this pass, so every later frame
                    // stays hidden.
                    return;
                }
                CraftingFrame[i].SetActive(true);
                if (i == 0)
                {
                    if (CC.craft_rate >= 1)
                    {
                        CraftingGear[i].sprite = AF.item.GearList[int.Parse(AF.User.Temp[(ItemCode - 1) * 4 + ItemID][0])];
                        CraftingGear[i].GetComponent<SpriteOutline>().enabled = true;
                        // The outline colour index is (MagicColor - 1001) % 6, so 1003 picks
                        // MagicColor[2] and 1007 wraps to MagicColor[0]. Dividing by 255 maps
                        // components kept on a 0 to 255 scale into Unity's 0 to 1 colour range.
                        CraftingGear[i].GetComponent<SpriteOutline>().color = AF.MagicColor[(MagicColor - 1001) % 6] / 255;
                    }
                    else
                    {
                        CraftingGear[i].sprite = AF.item.GearList[int.Parse(AF.User.Temp[Order][0])];
                        CraftingGear[i].GetComponent<SpriteOutline>().enabled = true;
                        CraftingGear[i].GetComponent<SpriteOutline>().color = AF.MagicColor[(MagicColor - 1001) % 6] / 255;
                    }
                    
                }
                else
                {
                    CraftingGear[i].sprite = AF.item.GearList[int.Parse(AF.User.Temp[Order][0])];
                    CraftingGear[i].GetComponent<SpriteOutline>().enabled = true;
                    CraftingGear[i].GetComponent<SpriteOutline>().color = AF.MagicColor[(MagicColor - 1001) % 6] / 255;
                }
                // Only waiting entries get a click target. The entry in progress is not given a
                // GearID here.
                if (i != 0)
                {
                    CraftingFrame[i].GetComponent<CraftingGearOnclick>().GearID = Order;
                }
            }
            else
            {
                // Other item kinds store plain gear codes in the queue and draw them without an
                // outline.
                int Code = 0;
                if (i == 0)
                {
                    CraftingFrame[0].SetActive(true);
                    GearName.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 23);
                }
                if (AF.User.CraftList[i][(ItemCode * 4) + ItemID] != 0.ToString())
                {
                    Code = int.Parse(AF.User.CraftList[i][(ItemCode * 4) + ItemID]);
                    if (i == 0)
                    {
                        // The head slot's name comes from the gear row, at column 1 plus the
                        // language offset.
                        GearName.text = AF.Sys.Gear[Code][1 + AF.LanguageSetting];
                    }
                }
                else
                {
                    return;
                }
                CraftingFrame[i].SetActive(true);
                CraftingGear[i].sprite = AF.item.GearList[Code];
                CraftingGear[i].GetComponent<SpriteOutline>().enabled = false;
                if (i != 0)
                {
                    CraftingFrame[i].GetComponent<CraftingGearOnclick>().GearID = Code;
                }
            }
        }
    }

    /// <summary>
    /// Lists the gear categories 1 to 12 that AF.User marks as available for this item and packs
    /// them into the first tabs with no gaps. For example, categories 2 and 5 fill tabs 0 and 1.
    /// The first listed category is then opened with tab 0 locked. If none is available,
    /// FirstCategory stays 0 and category 0 is passed on.
    /// </summary>
    void DisplayAvailableTabs()
    {
        int i = 0;
        int FirstCategory = 0;
        foreach (GameObject item in CraftTab)
        {
            item.SetActive(false);
        }
        for (int j = 1; j <= 12; j++)
        {
            if (AF.User.Exist("CraftGearCodeAvailable", AF.ItemName[ItemCode], j))
            {
                CraftTab[i].SetActive(true);
                // The tab icon for category j is item.GearCode[j - 1], since categories start at
                // 1.
                CraftTab_sprite[i].sprite = AF.item.GearCode[j - 1];
                CraftTab[i].GetComponent<CraftTabOnclick>().GearCode = j;
                if (FirstCategory == 0)
                {
                    FirstCategory = j;
                }
                i++;
            }
        }
        ResetGearTab(0, FirstCategory);
    }

    /// <summary>
    /// Draws the stuff frame in one of two states. With no stuff selected (CC.stuff null), it shows
    /// placeholder texts, hides the attributes, disables the detail button and returns. Otherwise
    /// it shows the stuff's five attributes, the cost and the signs for this item kind.
    /// </summary>
    void DisplayStuff()
    {
        //small state
        if (CC.stuff == null)
        {
            SetAllSubFramDisable();
            AF.UI_s.Craft_stuff.SetActive(true);
            CraftStuff.sprite = null;
            StuffName.text = AF.MC.GetString(65);
            foreach (Text item in Attribute)
            {
                item.gameObject.SetActive(false);
            }
            Raise.enabled = false;
            Cost.text = " ";
            StuffExplain.text = AF.MC.GetString(66);
            StuffDetail.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 22);
            StuffDetail.GetComponentInParent<Button>().interactable = false;
            return;
        }

        //Normal state
        SetAllSubFramDisable();
        AF.UI_s.Craft_stuff.SetActive(true);
        CraftStuff.sprite = AF.item.Character[CC.StuffID];
        List<string> StuffRow = AF.User.Stuff[CC.StuffID];
        StuffName.text = StuffRow[0];
        for (int i = 0; i <= 4; i++)
        {
            Attribute[i].gameObject.SetActive(true);
            // Attribute i reads column 3 + i * 2 of the stuff row, so attributes 0 to 4 use
            // columns 3, 5, 7, 9 and 11, labelled by strings 315 to 319.
            Attribute[i].text = AF.MC.GetString(315 + i) + " " + int.Parse(StuffRow[3 + i * 2]);
            if (ItemCode > 0 && ItemCode < 4)//shop_item's codes 1,2,3 are magic items codes
            {
                // The attribute the item kind raises is drawn green. ItemCode 1 highlights
                // attribute 0 and ItemCode 3 highlights attribute 2.
                if (i == (ItemCode - 1))
                {
                    Attribute[i].color = Color.green;
                }
                else
                {
                    Attribute[i].color = Color.white;
                }
                // Raise and StuffExplain depend only on ItemCode, so each pass of the loop writes
                // the same values again.
                Raise.enabled = true;
                Raise.sprite = AF.item.Raise[ItemCode - 1];
                StuffExplain.text = AF.MC.GetString(314 + ItemCode) + AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 24) + "\n" + AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 25) + AF.MC.GetString(314 + ItemCode);//"WaterIntroduce" "Upgrade "
            }
            else if (ItemCode == 0)//shop_item's codes 0 is advanture assist items codes
            {
                if (i == 3) // and 3 is Agi id
                {
                    Attribute[i].color = Color.green;
                }
                else
                {
                    Attribute[i].color = Color.white;
                }
                Raise.enabled = true;
                Raise.sprite = AF.item.Raise[3];
                StuffExplain.text = AF.MC.GetString(318) + AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 24) + "\n" + AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 25) + AF.MC.GetString(318);//"AgiIntroduce" "Upgrade "
            }
            else
            {
                // Item kinds 4 and above raise nothing, so every attribute stays white and the
                // raise icon is hidden.
                Attribute[i].color = Color.white;             
                Raise.enabled = false;
                StuffExplain.text = " ";
            }
        }
        // The shown cost is computed with gear 0 and does not include the BossSkills0 discount
        // applied when crafting.
        Cost.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 21) + " " + AF.fomula.CostCalculate(CC.StuffID, 0);
        Cost.color = Color.yellow;
        StuffDetail.GetComponentInParent<Button>().interactable = true;
        StuffDetail.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 22);
        // All signs are cleared first so the previous item kind's signs do not stay lit. Kind 4
        // lights signs 0 to 4 together.
        foreach (GameObject item in Signs)
        {
            item.SetActive(false);
        }
        switch (ItemCode)
        {
            case 0:
                Signs[3].SetActive(true);
                break;
            case 1:
                Signs[0].SetActive(true);
                break;
            case 2:
                Signs[1].SetActive(true);
                break;

            case 3:
                Signs[2].SetActive(true);
                break;
            case 4:
                Signs[0].SetActive(true);
                Signs[1].SetActive(true);
                Signs[3].SetActive(true);
                Signs[2].SetActive(true);
                Signs[4].SetActive(true);
                break;
        }
        // Sign 5 is lit for every item kind once a stuff is selected.
        Signs[5].SetActive(true);
    }

    /// <summary>
    /// Shows the detail frame for one gear. A negative ID, such as the -1 left by Reset, does
    /// nothing. For ItemCode 3, gearID is a row of AF.User.Storage; otherwise it is a gear code
    /// into AF.Sys.Gear. Every branch records it in DisplayingGearID, which the craft, auto and
    /// skill buttons read.
    /// </summary>
    public void DisplayGear(int gearID)
    {
        if (gearID < 0)
        {
            return;
        }
        SetAllSubFramDisable();
        AF.UI_s.Craft_gear.SetActive(true);

        CraftButton.GetComponentInChildren<Text>(true).text = AF.MC.GetString(45);
        // The auto button appears only when CraftList[10][12] is "1" and the item is not ItemCode
        // 3. Its label offers to clear auto when this gear matches the code saved in CraftList[10]
        // for this column. Code starts at -999 so an unset column never matches, and the craft
        // button shrinks from 140 to 70 wide to make room.
        if (AF.User.CraftList[10][12] == 1.ToString() && ItemCode != 3)
        {
            AutoButton.SetActive(true);
            int Code = -999;
            if (AF.User.CraftList[10][(ItemCode * 4) + ItemID] != 0.ToString())
            {
                Code = int.Parse(AF.User.CraftList[10][(ItemCode * 4) + ItemID]);
            }
            if (Code == gearID)
            {
                AutoButton.GetComponentInChildren<Text>().text = AF.MC.GetString(310);//Clean Auto
            }
            else
            {
                AutoButton.GetComponentInChildren<Text>().text = AF.MC.GetString(309);//set Auto
            }
            //resize craftbutton
            CraftButton.GetComponent<RectTransform>().sizeDelta = new Vector2(70,30);
        }
        else
        {
            AutoButton.SetActive(false);
            //resize craftbutton
            CraftButton.GetComponent<RectTransform>().sizeDelta = new Vector2(140, 30);
        }

        // Enchanting works on a stored gear. Column 0 of its storage row is the gear code, column
        // 1 picks a name prefix, columns 3 and 4 are effect values, and column 8 is the owning
        // stuff.
        if (ItemCode == 3)
        {
            DisplayingGearID = gearID;
            int Code = int.Parse(AF.User.Storage[gearID][0]);

            GearSprite.sprite = AF.item.GearList[Code];
            GearInfo[2].transform.parent.gameObject.SetActive(true);
            GearInfo[3].transform.parent.gameObject.SetActive(true);
            GearInfo[0].text = AF.Sys.ReadString("Nametitle", "ATK" + AF.Lang[AF.LanguageSetting], int.Parse(AF.User.Storage[gearID][1])) + AF.Sys.Gear[Code][1 + AF.LanguageSetting];
            // Codes in [GearCode[10], GearCode[11]) show element string 314 + column 3, then " + "
            // and column 4. Codes from GearCode[7] up use label 323, and the rest use label 324,
            // each followed by column 3 - column 4.
            if (Code >= AF.GearCode[10] && Code < AF.GearCode[11])
            {
                GearInfo[1].text = AF.MC.GetString(int.Parse(AF.User.Storage[gearID][3]) + 314) + " + " + AF.User.Storage[gearID][4];
            }else
            if (Code >= AF.GearCode[7])  //AF.GearCode[7] Waist
            {
                GearInfo[1].text = AF.MC.GetString(323) + " " + AF.User.Storage[gearID][3] + " - " + AF.User.Storage[gearID][4];
            }
            else
            {
                GearInfo[1].text = AF.MC.GetString(324) + " " + AF.User.Storage[gearID][3] + " - " + AF.User.Storage[gearID][4];
            }
            GearInfo[2].text = AF.MC.GetString(int.Parse(AF.Sys.Gear[Code][12]) + 314) + " " + AF.MC.GetString(11) + " lv" + int.Parse(AF.Sys.Gear[Code][11]);
            skillID = int.Parse(AF.Sys.Gear[Code][13]);
            int Line = 0;

            if (skillID >= AF.SkillCode[3])
            {
                Line = 15;
            }
            else if (skillID >= AF.SkillCode[2])
            {
                Line = 14;
            }
            else if (skillID >= AF.SkillCode[1])
            {
                Line = 13;
            }
            else
            {
                Line = 12;
            }

            GearInfo[3].text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], Line) + "\n" + AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], skillID);
            // The enchantment cost ignores the gear and uses gear 0, matching the cost
            // PutThingIntoCraftList charges for ItemCode 3.
            GearInfo[4].text = AF.MC.GetString(21) + " " + AF.fomula.CostCalculate(CC.StuffID, 0);
            if (Code >= AF.GearCode[7])//7 is Waist
            {
                GearInfo[5].text = " ";
            }
            else
            {
            GearInfo[5].text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 2 + int.Parse(AF.Sys.Gear[Code][16]));
            }          
            // Column 8 of the storage row indexes AF.User.Stuff, and that stuff's name is shown as
            // the owner.
            GearInfo[6].text = AF.MC.GetString(17) + " " + AF.User.Stuff[int.Parse(AF.User.Storage[gearID][8])][0];//person

            // The element widget is given the stored gear's code and redraws with its current
            // ElementCode. Its ElementID is what PutThingIntoCraftList later queues.
            element.SetActive(true);
            element.GetComponent<Element>().GearID = Code;
            element.GetComponent<Element>().DisplayElementAndMaterial(element.GetComponent<Element>().ElementCode);


            SkillImage.sprite = AF.item.Skills[skillID];

            // Returning here keeps the branches below, which treat gearID as a gear code, from
            // running on a storage row.
            return;
        }

        // Gear codes below GearCode[3], or in [GearCode[11], GearCode[12]), carry no skill. For
        // them the element and skill rows are hidden, leaving name, description, cost and
        // materials.
        if (gearID < AF.GearCode[3] || (gearID >= AF.GearCode[11] && gearID < AF.GearCode[12])) // code of magics and Waist
        {
            //Non magic
            DisplayingGearID = gearID;
            GearSprite.sprite = AF.item.GearList[gearID];
            GearInfo[0].text = AF.Sys.Gear[gearID][1 + AF.LanguageSetting];//name
            GearInfo[1].text = AF.Sys.Gear[gearID][5 + AF.LanguageSetting];//description

            GearInfo[2].transform.parent.gameObject.SetActive(false);
            GearInfo[3].transform.parent.gameObject.SetActive(false);

            GearInfo[4].text = AF.MC.GetString(21) + " " + AF.fomula.CostCalculate(CC.StuffID, gearID);
            GearInfo[5].text = " ";
            GearInfo[6].text = " ";
            //material
            DisplayMaterial(gearID);

            // The element widget is only meaningful for ItemCode 3, so both gear-code branches
            // hide it.
            element.SetActive(false);
        }
        else
        {
            //Magic
            DisplayingGearID = gearID;
            GearSprite.sprite = AF.item.GearList[gearID];
            GearInfo[2].transform.parent.gameObject.SetActive(true);
            GearInfo[3].transform.parent.gameObject.SetActive(true);
            GearInfo[0].text = AF.Sys.Gear[gearID][1 + AF.LanguageSetting];
            // Codes in [GearCode[10], GearCode[11]) show the fixed string 91. Other skill gears
            // show effect label 323 (from GearCode[7] up) or 324, followed by column 9 of the gear
            // row.
            if (gearID >= AF.GearCode[10] && gearID < AF.GearCode[11])
            {
                GearInfo[1].text = AF.MC.GetString(91);
            }
            else
            {
                if (gearID >= AF.GearCode[7])
                {
                    GearInfo[1].text = AF.MC.GetString(323) + " " + AF.Sys.Gear[gearID][9];//gear effect
                }
                else
                {
                    GearInfo[1].text = AF.MC.GetString(324) + " " + AF.Sys.Gear[gearID][9];//gear effect
                }
            }
            GearInfo[2].text = AF.MC.GetString(314 + int.Parse(AF.Sys.Gear[gearID][12])) + " " + AF.MC.GetString(11) + " lv" + int.Parse(AF.Sys.Gear[gearID][11]);
            // skillID is column 13 of the gear row and also picks the skill icon.
            skillID = int.Parse(AF.Sys.Gear[gearID][13]);
            SkillImage.sprite = AF.item.Skills[skillID];
            int Line = 0;

            if (skillID >= AF.SkillCode[3])
            {
                Line = 15;
            }
            else if (skillID >= AF.SkillCode[2])
            {
                Line = 14;
            }
            else if (skillID >= AF.SkillCode[1])
            {
                Line = 13;
            }
            else
            {
                Line = 12;
            }

            GearInfo[3].text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], Line) + "\n" + AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], skillID);
            GearInfo[4].text = AF.MC.GetString(21) + " " + AF.fomula.CostCalculate(CC.StuffID, gearID);
            if (gearID >= AF.GearCode[7])//7 is Waist
            {
                GearInfo[5].text = " ";
            }
            else
            {
                GearInfo[5].text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 2 + int.Parse(AF.Sys.Gear[gearID][16]));
            }
            // GearInfo[6] shows string 16 followed by the element text in column 14 of the gear
            // row.
            GearInfo[6].text = AF.MC.GetString(16) + AF.Sys.Gear[gearID][14];//16 is element    
                                                                             //material
            DisplayMaterial(gearID);
            element.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the three material rows for a gear code from its AF.Sys.Gear row. Material codes sit
    /// in columns 17, 19 and 21, and the needed counts in 18, 20 and 22. Rows past the number of
    /// non-empty codes are hidden and their texts cleared.
    /// </summary>
    public void DisplayMaterial(int gearID)//Display three kind of material nessessry for crafting current gear
    {
        List<string> GearRow = AF.Sys.Gear[gearID];
        List<int> MaterialCodes = new List<int>();
        for (int i = 17; i < 23; i = i + 2)
        {
            // Blank code cells are skipped, so a gear needing one material shows one row.
            if (!string.IsNullOrEmpty(GearRow[i]))
            {
                MaterialCodes.Add(int.Parse(GearRow[i]));
            }
        }

        for (int i = 0; i < 3; i++)
        {
            if (i >= MaterialCodes.Count)
            {
                MaterialDis[i].transform.parent.gameObject.SetActive(false);
                Material[i].text = null;
                MaterialNeed[i].text = null;
            }
            else
            {
                MaterialDis[i].transform.parent.gameObject.SetActive(true);
                Material[i].text = AF.Sys.Gear[MaterialCodes[i]][1 + AF.LanguageSetting];
                // The count reads "have/need" and is drawn gray when short. Holding 3 of a needed
                // 5 shows "3/5" in gray; holding 5 or more stays white.
                MaterialNeed[i].text = AF.User.Material[MaterialCodes[i]].ToString() + "/" + GearRow[18 + i * 2];
                if (AF.User.Material[MaterialCodes[i]] < int.Parse(GearRow[18 + i * 2]))
                {
                    Material[i].color = Color.gray;
                    MaterialNeed[i].color = Color.gray;
                }
                else
                {
                    Material[i].color = Color.white;
                    MaterialNeed[i].color = Color.white;
                }
                MaterialDis[i].sprite = AF.item.GearList[MaterialCodes[i]];
            }
        }
    }

    /// <summary>
    /// Selects tab i for category GearCode. Every tab is made clickable again, tab i is then locked
    /// to mark it as current, and the available-gear list is redrawn for that category.
    /// </summary>
    public void ResetGearTab(int i, int GearCode)
    {
        DisplayingGearCode = GearCode;
        for (int j = 0; j <= 8; j++)
        {
            // Any exception for an index missing from CraftTab, or for a tab without a Button, is
            // swallowed, so a shorter tab list does not stop the loop.
            try
            {
                CraftTab[j].GetComponent<Button>().interactable = true;
            }
            catch
            {
            }
        }
        CraftTab[i].GetComponent<Button>().interactable = false;
        AvailableGearDisplay.Display(GearCode);
    }

    // cls all sub frame
    public void SetAllSubFramDisable()
    {
        // Hides the stuff, gear and adventure sub-frames. Each caller then reactivates the one
        // frame it draws.
        AF.UI_s.Craft_stuff.SetActive(false);
        AF.UI_s.Craft_gear.SetActive(false);
        AF.UI_s.Craft_Advanture.SetActive(false);
    }

    /// <summary>
    /// Queues the displayed gear, or for ItemCode 3 the chosen enchantment of the displayed stored
    /// gear. It first checks the stuff, the free slot, money and materials. Money is taken only
    /// after the material call returns true, so a failed material check leaves money untouched.
    /// </summary>
    public void PutThingIntoCraftList()
    {
        // Tutorial stage 3 is moved on to 4 and the panel is hidden, but the method does not
        // return here, so the craft below still runs.
        if (AF.User.ReadInt("user_data", "tutorial", 0) == 3)
        {
            AF.MC.ShowTutorial(7, 8);
            AF.User.WriteInt("user_data", "tutorial", 0, 4);
            this.gameObject.SetActive(false);
        }
        if (CC.stuff == null)
        {
            AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(66), AF.MC.GetString(18));//Failed!!You have not selected a stuff.
            return;
        }

        // The slot to fill comes from user_data CraftingNumber. If that slot already holds an
        // entry for this column, nothing is queued and no message is shown.
        int CraftingNumber = AF.User.ReadInt("user_data", "CraftingNumber", 0);
        if (AF.User.CraftList[CraftingNumber][(ItemCode * 4) + ItemID] != 0.ToString())
        {
            //Occupied
        }
        else
        {
            int cost_temp = 0;
            if (ItemCode == 3)//case magic
            {
                // Enchantments are priced with gear 0, and other items with the displayed gear
                // code.
                cost_temp = AF.fomula.CostCalculate(CC.StuffID, 0);
            }
            else
            {
                cost_temp = AF.fomula.CostCalculate(CC.StuffID, DisplayingGearID);
            }

            // When BossSkills0 exists it discounts the cost: 3 keeps 50%, 2 keeps 70%, 1 keeps
            // 80%, and any other value keeps 90%. The cast truncates, so 333 at value 2 becomes
            // 233.
            if (AF.User.Exist("user_data", "BossSkills0", 0))
            {
                int BossSkills0 = AF.User.ReadInt("user_data", "BossSkills0", 0);
                if (BossSkills0 == 3)
                {
                    cost_temp = (int)(cost_temp * 0.5f);
                }
                else if (BossSkills0 == 2)
                {
                    cost_temp = (int)(cost_temp * 0.7f);
                }
                else if (BossSkills0 == 1)
                {
                    cost_temp = (int)(cost_temp * 0.8f);
                }
                else
                {
                    cost_temp = (int)(cost_temp * 0.9f);
                }
            }

            // The money check uses the discounted cost, so the discount can make an otherwise
            // unaffordable craft possible.
            if (AF.MC.getmoney() < cost_temp)
            {
                AF.MC.ShowOverallUI(AF.MC.GetString(45), AF.MC.GetString(174), AF.MC.GetString(18));// TIPS NO MONEY!!!!!!                  
                return;
            }
            if (ItemCode != 3)
            {
                if (AF.MC.CheckCraftAvialableAndReduceTheMaterial(DisplayingGearID))
                {
                    AF.MC.setmoney(AF.MC.getmoney() - cost_temp);
                    AvailableGearDisplay.ResetButtonsColor();
                    // Non-enchant items are queued with element 0. The gear frame and queue are
                    // then redrawn so material counts and the new entry show.
                    CC.PutNewThingsIntoCraft(DisplayingGearID, 0);
                    DisplayGear(DisplayingGearID);
                    DisplayCraftingGears();
                }
            }
            else
            {
                // For ItemCode 3, both the material check and the queued element use the Element
                // widget's ElementID. Stuff, tabs and queue are all redrawn afterwards.
                if (AF.MC.CheckCraftAvialableAndReduceTheMaterial(element.GetComponent<Element>().ElementID))
                {
                    AF.MC.setmoney(AF.MC.getmoney() - cost_temp);
                    CC.PutNewThingsIntoCraft(DisplayingGearID, element.GetComponent<Element>().ElementID);
                    DisplayStuff();
                    DisplayAvailableTabs();
                    DisplayCraftingGears();
                    DisplayingGearID = -1;// It's a tricky thing , to keep the craft button not available after produce magic gear! 
                }
            }
        }
    }

    /// <summary>
    /// Removes queue slot MyID from this item's column, closes the gap and refunds the entry's
    /// materials. For ItemCode 3, gearID is the entry's Temp row; otherwise it is the entry's gear
    /// code.
    /// </summary>
    public void TakeThingsFromCraftList(int gearID, int MyID)
    {
        // A queued enchantment stays queued while storage is at capacity, since its weapon has
        // nowhere to go back to.
        if (ItemCode == 3 && AF.User.Storage.Count >= AF.User.ReadInt("user_data", "storage", 0))
        {
            return;
        }
        int CarftNumber = 0;
        // Finds the last occupied slot by scanning from 9 down to 0. If every slot is empty, it
        // stays 0.
        for (int i = 9; i >= 0; i--)
        {
            if (AF.User.CraftList[i][(ItemCode * 4) + ItemID] != 0.ToString())
            {
                CarftNumber = i;
                break;
            }
        }
        if (MyID == CarftNumber)
        {
            AF.User.CraftList[MyID][(ItemCode * 4) + ItemID] = 0.ToString();
        }
        else
        {
            // Later entries shift down one slot and the last occupied slot is cleared. With slots
            // 0 to 3 filled and MyID 1, entry 2 moves to 1, entry 3 moves to 2, and slot 3 becomes
            // "0".
            for (int i = MyID; i < CarftNumber; i++)
            {
                AF.User.CraftList[i][(ItemCode * 4) + ItemID] = AF.User.CraftList[i + 1][(ItemCode * 4) + ItemID];
            }
            AF.User.CraftList[CarftNumber][(ItemCode * 4) + ItemID] = 0.ToString();
        }
        // The queue is redrawn before the refund, so the frames already show the shortened queue.
        DisplayCraftingGears();

        //give back material
        if (ItemCode == 3)
        {
            // The element's recipe (Temp column 10) has two material columns. Each is refunded
            // inside a try, so a blank or unparsable cell skips only that material.
            for (int i = 0; i <= 1; i++)
            {
                try
                {
                    int Code = int.Parse(AF.Sys.Gear[int.Parse(AF.User.Temp[gearID][10])][17 + i * 2]);
                    int Number = int.Parse(AF.Sys.Gear[int.Parse(AF.User.Temp[gearID][10])][18 + i * 2]);
                    AF.User.Material[Code] += Number;
                }
                catch
                {
                }
            }
            // The Temp row is then handed to PutTempInStorageMagic, and the tabs are redrawn.
            AF.UI_s.PutTempInStorageMagic(gearID);
            DisplayAvailableTabs();
        }
        else
        {
            for (int i = 0; i <= 2; i++)
            {
                // Up to three materials are added back from columns 17/18, 19/20 and 21/22. A cell
                // that fails int.Parse skips only that pair.
                try
                {
                    int Code = int.Parse(AF.Sys.Gear[gearID][17 + i * 2]);//Material code
                    int Number = int.Parse(AF.Sys.Gear[gearID][18 + i * 2]);//consumption number
                    AF.User.Material[Code] += Number;
                }
                catch
                {
                }
            }
            // Redraws the gear frame so the material counts show the refund. With DisplayingGearID
            // at -1, this does nothing.
            DisplayGear(DisplayingGearID);
        }
    }

    public void close()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Looks up the skill of the displayed gear, through its storage row for ItemCode 3, and shows
    /// its name and detail in the shared popup.
    /// </summary>
    public void ShowSkillInfo()
    {
        if (ItemCode == 3)
        {
            skillID = int.Parse(AF.Sys.Gear[int.Parse(AF.User.Storage[DisplayingGearID][0])][13]);
        }
        else
        {
            skillID = int.Parse(AF.Sys.Gear[DisplayingGearID][13]);
        }
        AF.MC.ShowOverallUI(AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], skillID), AF.Sys.ReadString("Skill", "detail" + AF.Lang[AF.LanguageSetting], skillID), AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 18));
    }

    /// <summary>
    /// stuffID is set before Reset so the detail panel draws the currently selected stuff.
    /// </summary>
    public void Button_StuffDetail()
    {
        AF.UI_s.Stuff_detail.SetActive(true);
        AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID = CC.StuffID;
        AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().Reset();
    }

    /// <summary>
    /// Shows one adventure location. Location AdvCode owns four rows, AdvCode * 4 + variant for
    /// variants 0 to 3, and the user's saved AdvChoice picks which is drawn; AdvCode 2 with choice
    /// 1 reads row 9. If the user table lacks row AdvCode * 4, nothing happens. AdvCode is kept in
    /// DisplayingGearID for GotoAdvanture.
    /// </summary>
    public void Button_AdvantureDetail(int AdvCode)
    {
        if (!AF.User.IDExist("Advanture", AdvCode * 4))
        {
            return;
        }
        SetAllSubFramDisable();
        DisplayingGearID = AdvCode;
        AF.UI_s.Craft_Advanture.SetActive(true);



        Advanture_text[2].text = AF.Sys.ReadString("Advanture", "name" + AF.Lang[AF.LanguageSetting], AdvCode * 4);
        int choice = AF.User.ReadInt("user_data", "AdvChoice" + AdvCode.ToString(), 0);
        bool localnewAdv = false;
        // The new badge lights when any variant above the current choice exists for the user and
        // has AdvPlayed 0. With choice 1, variants 2 and 3 are checked.
        for (int a = choice + 1; a < 4; a++)
        {
            if (AF.User.IDExist("Advanture", AdvCode * 4 + a))
            {
                if (AF.User.ReadInt("Advanture", "AdvPlayed", AdvCode * 4 + a) == 0)
                {
                    localnewAdv = true;
                }
            }
        }
        if(localnewAdv)
        {
            NewAvailebleAdvanture.SetActive(true);
        }
        else
        {
            NewAvailebleAdvanture.SetActive(false);
        }

        Advanture_text[3].text = AF.MC.GetString(35 + choice);//Choice
        for (int i = 0; i < 7; i++)
        {
            if (i < 5)//in total of 7 enemy advance across the location (5 normal + 2 boss) (Entry,Normal1,2,3, Boss)
            {
                // A slot is revealed only when the user table holds a positive value for it. The
                // enemy ID itself comes from the system table.
                if (AF.User.ReadInt("Advanture", "e" + i.ToString(), AdvCode * 4 + choice) > 0)
                {
                    int EnemyID = AF.Sys.ReadInt("Advanture", "e" + i.ToString(), AdvCode * 4 + choice);
                    // IDs above 100 use sprite ID - 100, so 105 uses Enemys[5]. The exception is
                    // 178, which indexes Enemys[178] directly. MyID always keeps the unshifted ID.
                    if (EnemyID > 100 && EnemyID != 178) {
                        Advanture_enemy[i].sprite = AF.item.Enemys[EnemyID - 100];
                    }
                    else {
                        Advanture_enemy[i].sprite = AF.item.Enemys[EnemyID];
                    }

                    Advanture_enemy[i].transform.parent.GetComponent<ID>().MyID = EnemyID;
                }
                else
                {
                    Advanture_enemy[i].sprite = AF.item.sprite_unknow;
                    // MyID -1 marks a slot still hidden.
                    Advanture_enemy[i].transform.parent.GetComponent<ID>().MyID = -1;
                }
            }
            else
            {
                // Slots 5 and 6 are bosses. They are gated by user columns b0 and b1 and read from
                // system columns boss0 and boss1.
                if (AF.User.ReadInt("Advanture", "b" + (i - 5).ToString(), AdvCode * 4 + choice) > 0)
                {
                    int BossID = AF.Sys.ReadInt("Advanture", "boss" + (i - 5).ToString(), AdvCode * 4 + choice);
                    if (BossID > 100 && BossID != 178) {
                        Advanture_enemy[i].sprite = AF.item.Enemys[BossID - 100];
                    }
                    else {
                        Advanture_enemy[i].sprite = AF.item.Enemys[BossID];
                    }

                    Advanture_enemy[i].transform.parent.GetComponent<ID>().MyID = BossID;
                }
                else
                {
                    Advanture_enemy[i].sprite = AF.item.sprite_unknow;
                    Advanture_enemy[i].transform.parent.GetComponent<ID>().MyID = -1;
                }
            }
        }

        for (int i = 0; i < 14; i++)//all 14 spaces are possible to have material
        {
            // Materials follow the same rule: a positive user value reveals slot i, and the system
            // table gives the gear code used for its sprite.
            if (AF.User.ReadInt("Advanture", "m" + i.ToString(), AdvCode * 4 + choice) > 0)
            {
                int MaterialID = AF.Sys.ReadInt("Advanture", "m" + i.ToString(), AdvCode * 4 + choice);
                Advanture_material[i].sprite = AF.item.GearList[MaterialID];
                Advanture_material[i].transform.parent.GetComponent<ID>().MyID = MaterialID;
            }
            else
            {
                Advanture_material[i].sprite = AF.item.sprite_unknow;
                Advanture_material[i].transform.parent.GetComponent<ID>().MyID = -1;
            }
        }
        Advanture_text[4].text = AF.MC.GetString(39);// BATTLE!!

        // The battle button is locked while CC reports crafting.
        if (CC.crafting)
        {
            Advanture_text[4].transform.parent.GetComponent<Button>().interactable = false;
        }
        else
        {
            Advanture_text[4].transform.parent.GetComponent<Button>().interactable = true;
        }
    }

    public void DisplayAvailableAdvanture()
    {
        // Called by Reset in adventure mode; it only delegates.
        UpdataAdvantureState();
    }

    public void UpdataAdvantureState()
    {

        Advanture_text[0].text = AF.MC.GetString(31);// Please select a advanture location on the following picture
        // Makes the battle button clickable again. Button_AdvantureDetail may lock it while
        // crafting.
        Advanture_text[4].transform.parent.gameObject.GetComponent<Button>().interactable = true;
        RenewAdvantureItem();
    }

    /// <summary>
    /// Shows the equipped assist item. If none is equipped but an auto choice is saved in
    /// horse_auto, one unit of that material is spent and equipped, so each call may consume a
    /// unit. Otherwise the unknown sprite and string 40 are shown.
    /// </summary>
    public void RenewAdvantureItem()
    {
        if (AF.User.Exist("shop_item", "horse_item", ItemID))
        {
            Advanture_display[8].sprite = AF.item.GearList[AF.User.ReadInt("shop_item", "horse_item", ItemID)];
            Advanture_text[5].text = AF.Sys.Gear[AF.User.ReadInt("shop_item", "horse_item", ItemID)][1 + AF.LanguageSetting];
        }
        else
        {
            if (AF.User.Exist("shop_item", "horse_auto", ItemID))
            {
                int GearCode = AF.User.ReadInt("shop_item", "horse_auto", ItemID);
                if (AF.User.Material[GearCode] > 0)
                {
                    // The unit is removed from materials as it is recorded as equipped.
                    // ButtonAdvantureAssistItemTakeOff puts it back.
                    AF.User.Material[GearCode]--;
                    AF.User.WriteInt("shop_item", "horse_item", ItemID, GearCode);
                    Advanture_display[8].sprite = AF.item.GearList[AF.User.ReadInt("shop_item", "horse_item", ItemID)];
                    Advanture_text[5].text = AF.Sys.Gear[AF.User.ReadInt("shop_item", "horse_item", ItemID)][1 + AF.LanguageSetting];
                    return;
                }
            }
            Advanture_display[8].sprite = AF.item.sprite_unknow;
            Advanture_text[5].text = AF.MC.GetString(40);
        }
    }

    public void ButtonAdvantureAssistItem()
    {
        AF.UI_s.Gear_result.SetActive(true);
        AF.UI_s.Storage.SetActive(true);
        // Mode is set before Display so the storage list is drawn in mode 8.
        AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Mode = 8;
        AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Display();
    }

    /// <summary>
    /// Unequips the assist item and returns its unit to materials. The auto tag is cleared only
    /// when it names the same gear; otherwise Reset would call RenewAdvantureItem, find the
    /// returned unit and equip it again at once.
    /// </summary>
    public void ButtonAdvantureAssistItemTakeOff()
    {
        if (AF.User.Exist("shop_item", "horse_item", ItemID))// give back the equipment
        {
            int tempGearCode = AF.User.ReadInt("shop_item", "horse_item", ItemID);
            AF.User.Material[tempGearCode]++;
            AF.User.WriteNull("shop_item", "horse_item", ItemID);
            if (AF.User.Exist("shop_item", "horse_auto", ItemID))//if has an auto tag, reduce it
            {
                int GearCode = AF.User.ReadInt("shop_item", "horse_auto", ItemID);
                if (GearCode == tempGearCode)
                {
                    AF.User.WriteNull("shop_item", "horse_auto", ItemID);
                }
            }
            Reset();
        }
    }

    /// <summary>
    /// Starts the adventure last opened with Button_AdvantureDetail. It needs a stuff, tutorial
    /// stage 9 or later, and money for the base cost after the same BossSkills0 discount used for
    /// crafting.
    /// </summary>
    public void GotoAdvanture()
    {
        if (CC.stuff == null)
        {
            AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(66), AF.MC.GetString(18));//Failed!!You have not selected a stuff.
            return;
        }
        // Before stage 9 the method returns with no message.
        if (AF.User.ReadInt("user_data", "tutorial", 0) < 9)
        {
            //At this stage craft button is not available.
            return;
        }
        int cost_temp = AF.fomula.CostCalculate(CC.StuffID, 0);

        if (AF.User.Exist("user_data", "BossSkills0", 0))
        {
            int BossSkills0 = AF.User.ReadInt("user_data", "BossSkills0", 0);
            if (BossSkills0 == 3)
            {
                cost_temp = (int)(cost_temp * 0.5f);
            }
            else if (BossSkills0 == 2)
            {
                cost_temp = (int)(cost_temp * 0.7f);
            }
            else if (BossSkills0 == 1)
            {
                cost_temp = (int)(cost_temp * 0.8f);
            }
            else
            {
                cost_temp = (int)(cost_temp * 0.9f);
            }
        }

        if (AF.MC.getmoney() < cost_temp)
        {
            AF.MC.ShowOverallUI(AF.MC.GetString(45), AF.MC.GetString(174), AF.MC.GetString(18));// TIPS NO MONEY!!!!!!                  
            return;
        }

        AF.MC.setmoney(AF.MC.getmoney() - cost_temp);
        // DisplayingGearID holds the location here because Button_AdvantureDetail stored it.
        int AdvantureID = DisplayingGearID;
        int advchoice = AF.User.ReadInt("user_data", "AdvChoice" + AdvantureID.ToString(), 0);
        // The launched code is location * 4 + saved choice, so location 2 with choice 3 gives 11.
        int AdvantureCode = AdvantureID * 4 + advchoice;

        // The panel closes once CC has the adventure, and money was already taken above.
        CC.SetAdvanture(AdvantureCode);
        close();
    }

    //Craft Auto tutor
    public void ShowSignTutor(int i)
    {
        // Shows help string 219 + i with button label 74, so i = 3 shows string 222.
        int GearCode = DisplayingGearID;
        if (i == 5)
        {
            if (GearCode < AF.GearCode[3] || (GearCode >= AF.GearCode[11] && GearCode < AF.GearCode[12]))
            {
                AF.MC.ShowOverallUI(AF.MC.GetString(225), AF.MC.GetString(219 + i), AF.MC.GetString(74));
            }
        }
        AF.MC.ShowOverallUI(AF.MC.GetString(225), AF.MC.GetString(219 + i), AF.MC.GetString(74));
    }

    //ShowAuto
    public void SetAuto()
    {
        // Toggles auto crafting of the displayed gear for this item's column, and does nothing
        // while CraftList[10][12] is "0". If CC.Auto already equals the gear, the row 10 cell is
        // reset to "0"; otherwise it stores the gear code. CC.CheckAuto then reads the new
        // setting.
        if (AF.User.CraftList[10][12] == 0.ToString()) { return; }
        if (CC.Auto == DisplayingGearID)
        {
            //Clean
            //Set gear Auto = 0;
            AF.User.CraftList[10][(ItemCode * 4) + ItemID] = 0.ToString();
            //Find next Auto to crafting
            CC.CheckAuto();
            AvailableGearDisplay.Display(DisplayingGearCode);
            DisplayGear(DisplayingGearID);
        }
        else
        {
            //Set Auto
            //set gear Auto = this;
            AF.User.CraftList[10][(ItemCode * 4) + ItemID] = DisplayingGearID.ToString();
            //find next Auto to crafting
            CC.CheckAuto();
            // If the head slot is empty, PutThingIntoCraftList queues the gear immediately.
            if (AF.User.CraftList[0][(ItemCode * 4) + ItemID] == 0.ToString())
            {
                PutThingIntoCraftList();
            }
            // Both redraws come after the write so the list and DisplayGear's auto label, which
            // compares against CraftList[10], show the new setting.
            AvailableGearDisplay.Display(DisplayingGearCode);
            DisplayGear(DisplayingGearID);
        }
    }
}
