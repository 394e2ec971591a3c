/*
 * Shows one worker card. Reset copies a StuffBriefClass into the sprite, name, four stat texts and
 * labels, and for a working worker it names the tool and colours the stats that tool affects.
 * workButton moves the worker between working and idle through AF.MC, then redraws StuffOverview
 * on its current page. ShowStuffDetail opens the detail panel for this StuffID. StuffBriefClass is
 * the plain data record the card is filled from.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class StuffBrief : MonoBehaviour
{
    public int StuffID;
    public Image stuffSprite;
    public List<Text> StuffDetail;
    public Button B_detail;


    public bool working;
    public int itemCode;

    /// <summary>
    /// Fills the card from a StuffBriefClass.
    /// </summary>
    public void Reset(StuffBriefClass SBC)
    {
        StuffID = SBC.StuffID;
        stuffSprite.sprite = AF.item.Character[StuffID];
        StuffDetail[0].text = AF.User.Stuff[StuffID][0];
        B_detail.GetComponentInChildren<Text>(true).text = AF.MC.GetString(22);
        StuffDetail[1].text = SBC.STR.ToString();
        StuffDetail[2].text = SBC.DEX.ToString();
        StuffDetail[3].text = SBC.INT.ToString();
        StuffDetail[4].text = SBC.VIT.ToString();
        // Every call sets the stats back to white first, so only the current worker's tool colours
        // show.
        StuffDetail[1].color = Color.white;
        StuffDetail[2].color = Color.white;
        StuffDetail[3].color = Color.white;
        StuffDetail[4].color = Color.white;
        working = false;

        StuffDetail[5].text= AF.MC.GetString(92);
        StuffDetail[6].text = AF.MC.GetString(189);

        if(SBC.Work == true)
        {
            working = true;
            itemCode = SBC.ItemCode;
            // The Gear row is 1101 + itemCode × 4 + the stored copy value. Item code 2 with a
            // stored value of 1 reads row 1110, and column 1 + LanguageSetting picks the localized
            // name.
            StuffDetail[5].text = AF.Sys.Gear[1101+itemCode*4+AF.User.ReadInt("shop_item", AF.ItemName[itemCode], SBC.ItemID)][1+AF.LanguageSetting];
            StuffDetail[6].text = AF.MC.GetString(188);

            // Only a working worker's stat is marked: tool 0 marks VIT, tool 4 marks all four
            // stats, and any other tool marks the stat at its own index.
            switch (itemCode)
            {
                case 0:
                    StuffDetail[4].color = Color.green;
                    break;
                case 4:
                    for (int a = 1; a <= 4; a++)
                    {
                        StuffDetail[a].color = Color.yellow;
                    }
                    break;
                default:
                    StuffDetail[itemCode].color = Color.green;
                    break;
            }
        }

    }

    public void ShowStuffDetail()
    {
        AF.UI_s.Stuff_detail.SetActive(true);
        AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID = StuffID;
        AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().Reset();
        
    }


    public void workButton()
    {
        // Tutorial counter 7 blocks toggling altogether.
        if (AF.User.ReadInt("user_data", "tutorial", 0) == 7)
        {
            return;
        }
        else
        {

            if (working)
            {
                if (itemCode == 4)
                {
                    // A worker using tool 4 is not taken off work while any hay-tagged
                    // CraftControl is crafting with this StuffID.
                    GameObject[] cows = GameObject.FindGameObjectsWithTag("hay");
                    foreach (GameObject cow in cows)
                    {
                        if (cow.GetComponent<CraftControl>().crafting)
                        {
                            if(cow.GetComponent<CraftControl>().StuffID == StuffID)
                            {
                                return;
                            }
                        }
                    }
                }
                // The local working flag is flipped to match the AF.MC call, and the overview
                // redraw below rebuilds the cards from current data.
                AF.MC.RedrawStuffFromWork(StuffID);
                working = false;
            }
            else
            {
                AF.MC.PutStuffIntoGame(StuffID);
                working = true;
            }

            // Redraws the same page that StuffOverview was already showing.
            AF.UI_s.Stuff_Overview.GetComponent<StuffOverview>().Reset(AF.UI_s.Stuff_Overview.GetComponent<StuffOverview>().CurrentDisplay);
        }
        return;
    }


}


/// <summary>
/// ItemCode defaults to −1, and StuffBrief reads it only when Work is true. ItemID selects which
/// copy record is read for the tool name.
/// </summary>
public class StuffBriefClass
{
    public int StuffID;
    public string Name;
    public int STR;
    public int DEX;
    public int INT;
    public int VIT;

    public bool Work;
    public int ItemID;
    public int ItemCode =-1;

}
