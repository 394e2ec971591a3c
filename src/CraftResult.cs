using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The detail panel of one gear under UI_shop.Gear_result.
/// </summary>
public class CraftResult : MonoBehaviour {
    public Text titleText;
    public Text GearName;
    public Text GearATK;
    public Text GearMATK;
    public Text Grow;
    public Text Skill;
    public Text Detail;
    public Text Crafter;
    public Text Price;
    public Text SkillExp;
    public Text hand;
    public Text Button;
    public Text Button1;
    public SpriteRenderer Display;
    public Image SkillSprite;
    public int gearID;

    /// <summary>
    /// Shows Storage row ID, or in storage mode 8 the assist material ID. The two-button layout
    /// is put back first, since SwitchGearButton.displayGearDetail narrows the panel for worn gear.
    /// </summary>
    public void CreatNewDisplay(int ID)
    {
        int Mode = AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Mode;
        gearID = ID;
        AF.UI_s.Gear_result.transform.FindChild("Background").GetComponent<Image>().color = new Vector4(1, 1, 1, 1);
        this.gameObject.transform.position = new Vector3(150, -11, 0);
        titleText.text = AF.MC.GetString(380);
        SkillExp.gameObject.SetActive(false);
        // Mode 0 only browses the chest, so it keeps a single wide button that closes the panel.
        if (Mode == 0)
        {
            Button.text = AF.MC.GetString(382);
            Button.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(135, 30);
            Button1.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            Button.text = AF.MC.GetString(381);
            Button.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(65, 30);
            Button1.transform.parent.gameObject.SetActive(true);
            Button1.text = Mode == 8 ? AF.MC.GetString(383) : AF.MC.GetString(382);
        }

        // An assist item is a material: only its name, count and description are shown.
        if (Mode == 8)
        {
            Display.sprite = AF.item.GearList[ID];
            Display.GetComponent<SpriteOutline>().enabled = false;
            GearName.text = AF.Sys.Gear[ID][1 + AF.LanguageSetting];
            GearATK.text = "x " + AF.User.Material[ID];
            GearMATK.gameObject.SetActive(false);
            Grow.transform.parent.gameObject.SetActive(false);
            Skill.transform.parent.gameObject.SetActive(false);
            Crafter.gameObject.SetActive(false);
            Detail.text = AF.Sys.Gear[ID][5 + AF.LanguageSetting];
            hand.text = " ";
            Price.text = " ";
            return;
        }
        GearMATK.gameObject.SetActive(true);
        Grow.transform.parent.gameObject.SetActive(true);
        Skill.transform.parent.gameObject.SetActive(true);
        Crafter.gameObject.SetActive(true);

        GearClass gear = new GearClass();
        AF.UI_s.PutStorageToGear(ID, ref gear);
        int G = gear.gearID;
        Display.sprite = AF.item.GearList[G];
        GearName.text = AF.fomula.GearNameGenerater(gear);
        // Hands are shown below GearCode[7] only; column 16 holds 1 or 2.
        hand.text = G >= AF.GearCode[7] ? " " : AF.MC.GetString(2 + int.Parse(AF.Sys.Gear[G][16]));

        // Rings show a stat name and bonus; other gear from GearCode[7] up shows DEF, the rest ATK.
        if (G >= AF.GearCode[10] && G < AF.GearCode[11])
        {
            GearATK.text = AF.MC.GetString(314 + gear.ATKmin) + " + " + gear.ATKmax;
        }
        else if (G >= AF.GearCode[7])
        {
            GearATK.text = "DEF " + gear.ATKmin + "-" + gear.ATKmax;
        }
        else
        {
            GearATK.text = "ATK " + gear.ATKmin + "-" + gear.ATKmax;
        }

        if (gear.magic == 0)
        {
            GearMATK.text = " ";
            Display.GetComponent<SpriteOutline>().enabled = false;
        }
        else
        {
            // Element names are Language 5..10 for magic 1..6.
            string element = AF.MC.GetString(gear.magic + 4);
            if (G >= AF.GearCode[10] && G < AF.GearCode[11])
            {
                // mATK_min selects the type: 0/1 add flat or percent ATK, 2/3 add flat or percent DEF.
                GearMATK.text = element + (gear.mATK_min < 2 ? " ATK + " : " DEF + ") + gear.mATK_max + (gear.mATK_min % 2 == 1 ? "%" : "");
            }
            else
            {
                GearMATK.text = element + (G >= AF.GearCode[7] ? " DEF " : " ATK ") + gear.mATK_min + "-" + gear.mATK_max;
            }
            GearMATK.color = AF.MagicColor[gear.magic - 1] / 255;
            Display.GetComponent<SpriteOutline>().enabled = true;
            Display.GetComponent<SpriteOutline>().color = AF.MagicColor[gear.magic - 1] / 255;
        }

        Grow.text = AF.MC.GetString(314 + int.Parse(AF.Sys.Gear[G][12])) + " " + AF.MC.GetString(11) + " lv" + AF.Sys.Gear[G][11];
        int SkillID = int.Parse(AF.Sys.Gear[G][13]);
        SkillSprite.sprite = AF.item.Skills[SkillID];
        int parameterid = 0;
        for (int parameter = 0; parameter < 4; parameter++)
        {
            if (SkillID >= AF.SkillCode[parameter] && SkillID < AF.SkillCode[parameter + 1])
            {
                parameterid = 12 + parameter;
            }
        }
        Skill.text = AF.MC.GetString(parameterid) + "\n" + AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], SkillID);
        Detail.text = AF.Sys.Gear[G][5 + AF.LanguageSetting];
        Price.text = AF.MC.GetString(16) + gear.price;
        Crafter.text = AF.MC.GetString(17) + " " + AF.User.Stuff[gear.crafter][0];
    }

    /// <summary>
    /// Equips the shown gear on the worker whose slot opened storage (modes 1-7 and 9), or the
    /// assist item on the stable (mode 8). Worn gear and the chest only close the panel.
    /// </summary>
    public void ButtonClick()
    {
        DisplayStorage DS = AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>();
        if (DS == null || DS.Mode == 0)
        {
            Close();
        }
        else if (DS.Mode == 8)
        {
            CraftUIControl cc = AF.UI_s.Craft_UI.GetComponent<CraftUIControl>();
            // An item already worn goes back to the materials before the new one is taken.
            if (AF.User.Exist("shop_item", "horse_item", cc.ItemID))
            {
                AF.User.Material[AF.User.ReadInt("shop_item", "horse_item", cc.ItemID)]++;
            }
            AF.User.Material[gearID]--;
            AF.User.WriteInt("shop_item", "horse_item", cc.ItemID, gearID);
            Close();
            cc.Reset();
        }
        else
        {
            UI_StuffDetail SD = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>();
            AF.UI_s.EquipGear(SD.stuffID, gearID, DS.GearPosition);
            Close();
            SD.Reset();
        }
    }

    /// <summary>
    /// In mode 8 marks the shown item as the stable's auto choice, which the stable's view equips
    /// when nothing is worn; otherwise closes the panel.
    /// </summary>
    public void Button1Click()
    {
        if (AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Mode == 8)
        {
            CraftUIControl cc = AF.UI_s.Craft_UI.GetComponent<CraftUIControl>();
            AF.User.WriteInt("shop_item", "horse_auto", cc.ItemID, gearID);
            Close();
            cc.Reset();
            return;
        }
        Close();
    }

    void Close()
    {
        AF.UI_s.Gear_result.SetActive(false);
        AF.UI_s.Storage.SetActive(false);
        GameObject[] chests = GameObject.FindGameObjectsWithTag("Chest");
        foreach (GameObject chest in chests)
        {
            if (chest.GetComponent<ChestOnclick>().Opend)
            {
                chest.GetComponent<ChestOnclick>().Close();
            }
        }
    }
}
