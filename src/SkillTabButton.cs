/*
 * Switches the skill panel's UI_Skill to this button's TabID when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillTabButton : MonoBehaviour {

    public int SkillCode;
    public int TabID;

    public void Click(){
        AF.UI_s.Skill_UI.GetComponent<UI_Skill>().ChangeTab(TabID);
    }
}
