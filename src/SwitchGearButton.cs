/*
 * Provides the buttons for one gear position, held in code, on the worker detail panel. button
 * opens storage in a filter mode derived from the position and from the skills in the worker's
 * five skill slots. unequip removes the gear and redraws the detail panel. displayGearDetail fills
 * the CraftResult popup with the equipped gear's details. All three read the worker ID from
 * UI_StuffDetail.stuffID.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchGearButton : MonoBehaviour {

    public int code;

    public void button()
    {
        int mode = 0;
        int Stuff = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
        if (code > 1)
        {

            // Positions above 1 map straight to code + 3. For example, code 2 gives mode 5.
            mode = code + 3;
        }
        else
        {

            // Collects the IDs in the worker's skill columns 13–17, skipping "999", the value that
            // ShowSkillInfo treats as having nothing to show.
            System.Collections.Generic.List<int> onuse = new System.Collections.Generic.List<int>();
            for(int i=0;i<5;i++)
            {
                if(AF.User.Stuff[Stuff][13+i] != 999.ToString())
                {
                    onuse.Add(int.Parse(AF.User.Stuff[Stuff][13+i]));
                }
            }

            if (code == 0)
            {

                // For code 0: skill 203 gives mode 9, otherwise 204 gives 4, otherwise 1. When
                // both 203 and 204 are present, 203 wins.
                if (onuse.Contains(203))
                {
                    mode = 9;
                }

                else if (onuse.Contains(204))
                {
                    mode = 4;
                }
                else
                {
                    mode = 1;
                }

            }
            else if (code == 1)
            {
                // For code 1: 201 with 202 gives mode 4, 201 alone gives 3, and anything else
                // gives 2. The 203 check below then overrides all of these with 10.
                if (onuse.Contains(201))
                {
                    if (onuse.Contains(202))
                    {
                        mode = 4;
                    }
                    else
                    {
                        mode = 3;
                    }
                }
                else{
                    mode = 2;
                }
                if (onuse.Contains(203))
                {
                    mode = 10;

                }
            }
            else
            {
                // Reached only for code below 0, because code above 1 is handled earlier.
                mode = code + 3;
            }
        }
        // Mode and GearPosition are set before Display so that storage lists with the new filter.
        AF.UI_s.Gear_result.SetActive(true);
        AF.UI_s.Storage.SetActive(true);
        AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Mode = mode;
        AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().GearPosition = code;
        AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Display();
    }

    public void unequip()
    {
        int stuff = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
        AF.UI_s.UnEquipGear(stuff, code);
        AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().Reset();
    }

    public void displayGearDetail(){
        int stuff = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
        // Onuse holds five entries per worker at stuff × 5 + code. Worker 3, position 2 reads
        // entry 17. A null entry leaves the popup closed.
        if(AF.User.Onuse[stuff*5+code]== null)
        {
            return;
        }
		AF.UI_s.Gear_result.SetActive(true);
		AF.UI_s.Gear_result.transform.FindChild ("Background").GetComponent<Image> ().color = new Vector4 (1, 1, 1, 0.5f);
        AF.UI_s.Storage.SetActive(false);
        CraftResult detail = AF.UI_s.Gear_result.GetComponentInChildren<CraftResult>();
        detail.GearMATK.gameObject.SetActive(true);
        detail.Grow.transform.parent.gameObject.SetActive(true);
        detail.Skill.transform.parent.gameObject.SetActive(true);
        detail.Detail.gameObject.SetActive(true);
                detail.Crafter.gameObject.SetActive(true);

        // Only one action button is shown: the first one's parent is resized to 135 × 30 and the
        // second one's parent is hidden.
        detail.Button.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(135,30);
        detail.Button1.transform.parent.gameObject.SetActive(false);

        detail.gameObject.transform.position = new Vector3(0,-11,0);
        detail.titleText.transform.parent.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(150,24);

        detail.titleText.text = AF.MC.GetString(55);        

        // Field 0 of the Onuse entry is the gear ID. It indexes both the GearList sprites and the
        // Sys.Gear rows.
        int G = int.Parse(AF.User.Onuse[stuff * 5 + code][0]);
		AF.UI_s.Gear_result.GetComponentInChildren<CraftResult>().gearID = G;
		detail.Display.sprite = AF.item.GearList[G];

        // IDs from GearCode[7] up get no hand text. Below that, Gear column 16 must be 1 or 2, and
        // any other value is only logged.
        if(G >= AF.GearCode[7])
        {
            detail.hand.text = " ";
        }
        else
        {
            switch (int.Parse(AF.Sys.Gear[G][16]))
            {
                case 1:
                    detail.hand.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 3);
                    break;

                case 2:
                    detail.hand.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 4);
                    break;
                default:
                    Debug.Log("wrong hand number");
                    break;
            }
        }
        GearClass Gcc = new GearClass();
        // Fills Gcc by ref from the same Onuse entry. It supplies the name, attack values, magic
        // and crafter used below.
        AF.UI_s.PutOnuseToGear(stuff*5 + code, ref Gcc);

        detail.GearName.text = AF.fomula.GearNameGenerater(Gcc);

        // The range check GearCode[10] ≤ G < GearCode[11] comes before the GearCode[7] test. Gear
        // in that range shows string 314 + ATKmin with an ATKmax bonus instead of a range.
        if(G >= AF.GearCode[10] && G < AF.GearCode[11])
        {
            detail.GearATK.text = AF.MC.GetString(314+Gcc.ATKmin) + " + " + Gcc.ATKmax;
        }

        else if(G >= AF.GearCode[7])
        {
            detail.GearATK.text = "DEF " + Gcc.ATKmin + "-" + Gcc.ATKmax;
        }
        else
        {
            detail.GearATK.text = "ATK " + Gcc.ATKmin + "-" + Gcc.ATKmax;

        }

        int magicCode = Gcc.magic;

        // magic 0 means a blank magic line and no outline. Otherwise magic selects language row
        // magic + 4 and MagicColor[magic − 1], divided by 255 to bring the colour into the 0–1
        // range.
        if (magicCode == 0)
        {
            detail.GearMATK.text = " ";
            detail.Display.GetComponent<SpriteOutline>().enabled = false;
        }
        else
        { 

            if(G >= AF.GearCode[10] && G < AF.GearCode[11])
            {
            // mATK_min picks the wording: 0 is flat ATK, 1 is percent ATK, 2 is flat DEF and 3 is
            // percent DEF.
            switch (Gcc.mATK_min)
            {
                case 0:
                    detail.GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], Gcc.magic + 4) + " ATK + " + Gcc.mATK_max;

                    break;
                case 1:
                    detail.GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], Gcc.magic + 4) + " ATK + " + Gcc.mATK_max + "%";
                    break;
                case 2:
                    detail.GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], Gcc.magic + 4) + " DEF + " + Gcc.mATK_max;
                    break;
                case 3:
                    detail.GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], Gcc.magic + 4) + " DEF + " + Gcc.mATK_max + "%";
                    break;
            }
            }
            
            else if(G >= AF.GearCode[7])
            {
                detail.GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], Gcc.magic + 4) + " DEF " + Gcc.mATK_min + "-" + Gcc.mATK_max;

            }
            else
            {

                detail.GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], Gcc.magic + 4) + " ATK " + Gcc.mATK_min + "-" + Gcc.mATK_max;
            }
            detail.GearMATK.color = AF.MagicColor[Gcc.magic - 1]/255;
            detail.Display.GetComponent<SpriteOutline>().enabled = true;
            detail.Display.GetComponent<SpriteOutline>().color = AF.MagicColor[Gcc.magic - 1] / 255;
        }


        // Gear column 12 offsets into strings from 314 for the growth stat, and column 11 is
        // printed as its level.
        detail.Grow.text = AF.MC.GetString(314+int.Parse(AF.Sys.Gear[G][12])) + " " + AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 11) + " lv" + AF.Sys.Gear[G][11];
        int SkillID = int.Parse(AF.Sys.Gear[G][13]);


        detail.SkillSprite.sprite = AF.item.Skills[SkillID];
        int parameterid = 0;

        // Finds the SkillCode band that holds SkillID. Band p spans SkillCode[p] up to
        // SkillCode[p+1] and gives language row 12 + p. If no band matches, row 0 is used.
        for (int parameter = 0; parameter < 4; parameter++)
        {
            if (SkillID >= AF.SkillCode[parameter] && SkillID < AF.SkillCode[parameter+1])
            {
                parameterid = 12+parameter;
            }
        }

        detail.Skill.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], parameterid) + "\n" +AF.Sys.ReadString("Skill","name"+AF.Lang[AF.LanguageSetting],SkillID);
        detail.Detail.text = AF.Sys.Gear[G][5 + AF.LanguageSetting];
        // Field 9 of the Onuse entry is parsed and appended after the price label.
        detail.Price.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 16) + int.Parse(AF.User.Onuse[stuff*5+code][9]);
        detail.Crafter.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 17)+" "+ AF.User.Stuff[Gcc.crafter][0];
        detail.Button.text = AF.MC.GetString(18);

		detail.SkillExp.gameObject.SetActive(true);

        int SP=0;
		// Skill progress comes from the stuff_skill row "stuff" + worker ID. A missing record
		// counts as 0, and a value of 999 shows string 28 in yellow instead of an EXP count.
		if(AF.User.Exist("stuff_skill", "stuff"+stuff.ToString(), SkillID)){
			SP = AF.User.ReadInt("stuff_skill","stuff"+stuff.ToString(), SkillID);
		}else{
			SP = 0;
		}

        if (SP == 999)
        {
            detail.SkillExp.text = AF.MC.GetString(28);
            detail.SkillExp.color = Color.yellow;
        }
        else
        {

			detail.SkillExp.text = "EXP " + SP.ToString() + " / "+AF.Sys.ReadInt("Skill", "exp", SkillID);
            detail.SkillExp.color = Color.white;
        }

    }





}
