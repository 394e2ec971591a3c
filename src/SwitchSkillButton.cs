/*
 * Provides the buttons for one skill slot, SkillPosition, on the worker detail panel. Click sets
 * UI_Skill's worker, slot and non-enemy mode and then resets it, so those fields must be set
 * first. TakeOffSkill unequips through UI_shop and redraws the detail panel. ShowSkillInfo puts
 * the skill's name, description and progress into the shared popup.
 */
using UnityEngine;

public class SwitchSkillButton : MonoBehaviour {

    public int SkillPosition;

    public void Click()
    {
        AF.UI_s.Skill_UI.SetActive(true);
        AF.UI_s.Skill_UI.GetComponent<UI_Skill>().enemy = false;
        AF.UI_s.Skill_UI.GetComponent<UI_Skill>().StuffID = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
        AF.UI_s.Skill_UI.GetComponent<UI_Skill>().SkillPo = SkillPosition;
        AF.UI_s.Skill_UI.GetComponent<UI_Skill>().Reset();
    }

    public void TakeOffSkill()
    {
        int stuff = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
        AF.UI_s.GetComponent<UI_shop>().UnEquipSkill(SkillPosition, stuff);
        AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().Reset();
    }

    public void ShowSkillInfo()
    {
        int stuff = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
        // Column 13 + SkillPosition holds the skill ID. "999" there means there is nothing to
        // show.
        if(AF.User.Stuff[stuff][13+SkillPosition] == 999.ToString())
        {
            return;
        }
        int SkillID = 0;
        int SP = 0;
        string SkillUpgrade = null;

        SkillID = int.Parse(AF.User.Stuff[stuff][13 + SkillPosition]);



		// A missing stuff_skill record counts as 0 progress.
		if(AF.User.Exist("stuff_skill", "stuff"+stuff.ToString(), SkillID)){
			SP = AF.User.ReadInt("stuff_skill", "stuff"+stuff.ToString(), SkillID);
		}else{
			SP = 0;
		}

		if (SP == 999)
		{
			// A stored value of 999 replaces the EXP count with string 28 coloured yellow.
			SkillUpgrade = "<color=#ffff00ff>" + AF.MC.GetString(28) + "</color>";
		}
		else
		{
			SkillUpgrade = "EXP " + SP.ToString() + " / " + AF.Sys.ReadInt("Skill", "exp", SkillID);
		}


        AF.MC.ShowOverallUI(AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], SkillID), AF.Sys.ReadString("Skill", "detail" + AF.Lang[AF.LanguageSetting], SkillID) + 
            "\n" + SkillUpgrade,AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 18));
    }
}
