/*
 * Holds a skill's icon, name and ID; Click asks the skill UI to show the details for that ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplaySkillButton : MonoBehaviour {

    public Image SkillDisplay;
    public Text SkillName;
    public int SkillID;

    public void Click()
    {
        AF.UI_s.Skill_UI.GetComponent<UI_Skill>().DisplaySkillDetail(SkillID);
    }
}
