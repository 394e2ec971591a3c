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

    public void CreatNewDisplay(int ID)
    {

    }
}
