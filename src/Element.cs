/*
 * Lets the player cycle through six element choices for a gear and shows the chosen element's
 * name, colour and needed materials in the craft panel. Button_DisplayElement steps the choice.
 * DisplayElementAndMaterial wraps it, derives ElementID from the gear's max level and fills the
 * material slots through displayMaterial.
 */
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;

public class Element : MonoBehaviour
{
    private int choice;
    public Text display;
    public int GearID;
    public int ElementID;
    public int ElementCode;
    public void DisplayElementAndMaterial(int element)
    {
        ElementCode = element;
        int MaxLevel = int.Parse(AF.Sys.Gear[GearID][11]);
        choice = element;
        
        // Wraps the choice across 0–5, so stepping below 0 gives 5 and stepping above 5 gives 0.
        // ElementCode keeps the unwrapped argument.
        if (choice < 0)
        {
            choice = 5;
        }
        else if (choice > 5)
        {
            choice = 0;
        }
        // Each max level owns a block of six rows. For max level 2 and choice 3: 1001 + 6 + 3 =
        // 1010.
        ElementID = 1001+(MaxLevel - 1) * 6 + choice;//元素的ID编码在sys数据库中，是1001,1007,1013
        display.text = AF.Sys.Gear[ElementID][1 + AF.LanguageSetting];
        display.color = AF.MagicColor[choice]/255;

        displayMaterial();
    }
    public void Button_DisplayElement(int ChangeValue)
    {
        int ElementChoose = choice + ChangeValue;//元素的编号虽然在display里面显示的是0～5,但实际的编码是1001,1007……1040
       DisplayElementAndMaterial(ElementChoose);

    }

    private void displayMaterial()//显示物品所需要的材料，显示在第一索引栽进去选择的  元素  的地方
    {
        CraftUIControl cc = (AF.UI_s.Craft_UI).GetComponent<CraftUIControl>();
        cc.MaterialDis[0].transform.parent.gameObject.SetActive(false);

        cc.Material[0].text = null;
        cc.MaterialNeed[0].text = null;
        // Slot 0 is hidden. Slots 1 and 2 read the material id and needed count from columns 17/18
        // and 19/20, and show owned/needed in white when there is enough, gray otherwise.
        for (int i = 1; i <= 2; i++)
        {
            int MaterialNumber = int.Parse(AF.Sys.Gear[ElementID][15 + (i * 2)]);
            int NeedValue = int.Parse(AF.Sys.Gear[ElementID][16 + (i * 2)]);
            int UserValue = AF.User.Material[MaterialNumber];
            cc.MaterialDis[i].transform.parent.gameObject.SetActive(true);
            cc.Material[i].text = AF.Sys.Gear[MaterialNumber][1+AF.LanguageSetting];
            cc.MaterialNeed[i].text = UserValue + "/" + NeedValue;
            if (UserValue >= NeedValue)
            {
                cc.Material[i].color = Color.white;
                cc.MaterialNeed[i].color = Color.white;
            }
            else
            {
                cc.Material[i].color = Color.gray;
                cc.MaterialNeed[i].color = Color.gray;
            }
            cc.MaterialDis[i].sprite = AF.item.GearList[MaterialNumber];
        }
    }
}
