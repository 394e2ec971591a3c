/*
 * Shows and carries out shop item upgrades. Reset reads the saved upgrade level of the item held
 * by the craft UI and shows one option at level 0 or two at level 1. It fills each visible slot
 * with the target gear's sprite, texts, three material costs and a money cost, greyed when the
 * player cannot afford them. Upgrade rechecks those costs, deducts them, saves the new level,
 * rebuilds the shop item and closes both panels. Reset must run first, since it sets CUC, which
 * Upgrade reads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopItemUpgrade : MonoBehaviour {
    public List<GameObject> Upgrades;
    public List<Text> Texts;
    public List<SpriteRenderer> Sprites;
    public List<Image> Images;
    public List<Button> Buttons;

    CraftUIControl CUC;

    public void Reset() {
        CUC = AF.UI_s.Craft_UI.GetComponent<CraftUIControl>();
        int upgradeLevel = AF.User.ReadInt("shop_item", AF.ItemName[CUC.ItemCode], CUC.ItemID);
        foreach(GameObject upgrade in Upgrades) {
            upgrade.SetActive(false);
        }
        // Level 0 shows slot 0 and level 1 shows slots 1 and 2. Any other level logs and returns
        // with every slot hidden.
        if(upgradeLevel == 0) {
            Upgrades[0].SetActive(true);
        }else if(upgradeLevel == 1) {
            Upgrades[1].SetActive(true);
            Upgrades[2].SetActive(true);
        }else {
            Debug.Log("error:ShopItem Upgrade Display is out of range");
            return;
        }
        for(int i = 0;i < 3;i++) {
            if(Upgrades[i].activeSelf) {
                // Each item code owns four gear IDs after AF.GearCode[13]; for example, ItemCode 2
                // in slot 1 gives GearCode[13] + 8 + 2.
                int gearID = AF.GearCode[13] + CUC.ItemCode * 4 + i + 1;
                Sprites[i].sprite = AF.item.GearList[gearID];
                // Texts holds six entries per slot (two gear texts, three cost lines, money), and
                // Images holds four (three materials, then money).
                Texts[i * 6 + 0].text = AF.Sys.Gear[gearID][1 + AF.LanguageSetting];
                Texts[i * 6 + 1].text = AF.Sys.Gear[gearID][5 + AF.LanguageSetting];
                for(int j = 0;j < 3;j++) {
                    // Cost columns come in pairs: the material code at 17, 19 and 21, and its
                    // amount at 18, 20 and 22.
                    int CostCode = int.Parse(AF.Sys.Gear[gearID][17 + j * 2]);
                    int CostNum = int.Parse(AF.Sys.Gear[gearID][18 + j * 2]);
                    int itemNum = AF.User.Material[CostCode];
                    Images[i * 4 + j].sprite = AF.item.GearList[CostCode];
                    Texts[i * 6 + 2 + j].text = AF.Sys.Gear[CostCode][1 + AF.LanguageSetting] + " " + itemNum.ToString() + "/" + CostNum.ToString();
                    if(itemNum >= CostNum) {
                        Texts[i * 6 + 2 + j].color = Color.white;
                    }else {
                        Texts[i * 6 + 2 + j].color = Color.gray;
                    }
                }
                Images[i * 4 + 3].sprite = AF.item.spriteMoney;
                Texts[i * 6 + 5].text = AF.Sys.Gear[gearID][14];
                if(AF.MC.getmoney() < int.Parse(AF.Sys.Gear[gearID][14])) {
                    Texts[i * 6 + 5].color = Color.gray;
                }else {
                    Texts[i * 6 + 5].color = Color.white;
                }
                // Stores this slot's gear ID on its button component.
                Buttons[i].GetComponent<ShopItemUpgrade_button>().GearID = gearID;
            }
        }
    }
    public void Upgrade(int gearID,int itemlevel) {
        //check have material or not
        for(int j = 0;j < 3;j++) {
            int CostCode = int.Parse(AF.Sys.Gear[gearID][17 + j * 2]);
            int CostNum = int.Parse(AF.Sys.Gear[gearID][18 + j * 2]);
            int itemNum = AF.User.Material[CostCode];
            // A single shortfall aborts before anything is spent.
            if(itemNum < CostNum) {
                return;
            }
        }
        int money = int.Parse(AF.Sys.Gear[gearID][14]);
        if(AF.MC.getmoney() < money) {
            return;
        }
        // Deduction happens only after every material and money check has passed, so a failed
        // upgrade costs nothing.
        for(int j = 0;j < 3;j++) {
            int CostCode = int.Parse(AF.Sys.Gear[gearID][17 + j * 2]);
            int CostNum = int.Parse(AF.Sys.Gear[gearID][18 + j * 2]);
            AF.User.Material[CostCode] -= CostNum;
        }
        AF.MC.setmoney(AF.MC.getmoney() - money);
        // Saves the level passed in by the caller; it is not derived from gearID.
        AF.User.WriteInt("shop_item",AF.ItemName[CUC.ItemCode],CUC.ItemID,itemlevel);
        AF.UI_s.ShopItemGenerator.GetComponent<ShopItemGenerator>().CreateItem(CUC.ItemCode,CUC.ItemID,true);
        AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().close();
        Close();
    }
    public void Close() {
        this.gameObject.SetActive(false);
    }
}
