/*
 * Builds a scrolling grid of gear buttons for the craft UI and scrolls it by wheel or drag. When
 * the craft UI's ItemCode is 3, Display lists storage entries whose field 5 is 0. Otherwise it
 * lists craftable gear from CraftAvailable within the GearCode range, dims gear that
 * CheckCraftAvailable rejects and flags the auto pick. Both paths clear old buttons, place new
 * ones seven to a row, size the panel by row count and decide whether Update may scroll.
 * ResetButtonsColor runs the availability check again on the current buttons without rebuilding
 * them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DisplayAvailableGear : MonoBehaviour , IBeginDragHandler, IEventSystemHandler, IDragHandler, IEndDragHandler
{


    public GameObject prefab;
    public List<GameObject> Buttons = new List<GameObject>();
    public GameObject Scrollbar;
    /// <summary>
    /// The panel's fixed x. MyPositionY has no initializer and no assignment in this class, so
    /// Display puts the panel at y 0.
    /// </summary>
    private float MyPositionX = -74f;
    private float MyPositionY;
    /// <summary>
    /// Height of one row of buttons; Display shrinks the panel to this height, then multiplies it
    /// by the row count.
    /// </summary>
    private float MySizeY = 40f;
    /// <summary>
    /// Set by Display when the list needs a scrollbar; Update does nothing while it is false.
    /// </summary>
    private bool Scrollable;
    private float DragFromY;




    /// <summary>
    /// Both wheel branches subtract, so wheel up lowers the bar value and a zero reading changes
    /// nothing. The panel's y is value times (height - 140): with 5 rows (200) and value 0.5 the
    /// panel sits at 30.
    /// </summary>
    void Update()
    {
        if (Scrollable == false)
        {
            return;
        }


        float Wheel = Input.GetAxis("Mouse ScrollWheel");
        if (Wheel > 0)
        {
            Scrollbar.GetComponent<Scrollbar>().value -= Wheel;
        }
        else if (Wheel < 0)
        {
            Scrollbar.GetComponent<Scrollbar>().value -= Wheel;
        }

        this.transform.position = new Vector3(MyPositionX, Scrollbar.GetComponent<Scrollbar>().value * (this.gameObject.GetComponent<RectTransform>().sizeDelta.y - 140), 90f);
    }


    public void OnBeginDrag(PointerEventData eventData)
    {
        DragFromY = eventData.position.y;
    }

    public void OnDrag(PointerEventData eventData)
    {
        Scrollbar scr = Scrollbar.GetComponent<Scrollbar>();
        // Drag distance is scaled by the travel and divided by 10, so dragging the full travel
        // moves the bar by 0.1, counted from the previous event.
        scr.value -= ((DragFromY - eventData.position.y) / (this.gameObject.GetComponent<RectTransform>().sizeDelta.y - 140)) / 10f;
        DragFromY = eventData.position.y;
    }

    public void OnEndDrag(PointerEventData eventData)
    {

    }




    public void Display(int GearCode)
    {
        // When the craft UI's ItemCode is 3, the list comes from storage, not from the craft
        // tables.
        if (AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ItemCode == 3)
        {
            foreach (GameObject obj in Buttons)
            {
                Destroy(obj);
            }
            Buttons = new List<GameObject>();

            this.transform.position = new Vector3(MyPositionX, MyPositionY, this.transform.position.z);
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().sizeDelta.x, MySizeY);
            Scrollable = false;
            Scrollbar.GetComponent<Scrollbar>().value = 0f;

            int Y = 0;
            int X = 0;
            List<int> StorageID = new List<int>();
            List<int> ButtonID = new List<int>();
            for (int i = 0; i < AF.User.Storage.Count; i++)
            {
                // Only entries whose field 5 parses to 0 are kept. StorageID holds the storage
                // index and ButtonID holds the gear ID used for the sprite.
                if (int.Parse(AF.User.Storage[i][5]) == 0)
                {
                    StorageID.Add(i);
                    ButtonID.Add(int.Parse(AF.User.Storage[i][0]));
                }
            }

            for (int i = 0; i < StorageID.Count; i++)
            {
                GameObject button = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                Buttons.Add(button);
                button.transform.SetParent(this.gameObject.transform);
                button.GetComponent<RectTransform>().position = new Vector3(-200 + X * 40, -25 + -40 * Y, 0);
                button.GetComponent<DisplayingGearButton>().Child.GetComponent<Image>().sprite = AF.item.GearList[ButtonID[i]];
                // In this branch GearID holds the storage index, not the gear ID.
                button.GetComponent<DisplayingGearButton>().GearID = StorageID[i];
                button.GetComponent<DisplayingGearButton>().Auto.gameObject.SetActive(false);
                X++;
                
                // Seven buttons fit in each row, 40 units apart from x -200. After the loop, Y is
                // the number of full rows and X is the number of buttons in the last partial row.
                if (X == 7)
                {
                    X = 0;
                    Y++;
                }
            }

            if (Y > 3 || (Y == 3 && X > 0))
            {
                Scrollbar.SetActive(true);
                Scrollable = true;
            }
            else
            {
                Scrollbar.SetActive(false);
            }

            // Panel height is one row for each started row: 9 buttons give Y 1 and X 2, so the
            // height is 40 * 2 = 80. No buttons give a height of 0.
            if (X > 0)
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().sizeDelta.x, this.gameObject.GetComponent<RectTransform>().sizeDelta.y * (Y + 1));
            }
            else
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().sizeDelta.x, this.gameObject.GetComponent<RectTransform>().sizeDelta.y * Y);
            }
        }
        else
        {
            foreach (GameObject obj in Buttons)
            {
                Destroy(obj);
            }
            Buttons = new List<GameObject>();

            this.transform.position = new Vector3(MyPositionX, MyPositionY, this.transform.position.z);
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().sizeDelta.x, MySizeY);
            Scrollable = false;


            int Y = 0;
            int X = 0;
            // The gear range bounds come from the GearCode entries for this category and the next
            // one; the lower bound is one below the category start.
            int LowerCode = AF.GearCode[GearCode] - 1;
            int UpperCode = AF.GearCode[GearCode + 1];
            int ItemCode = AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().CC.ItemCode;
            int ItemID = AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().CC.ItemID;
            // -999 means no auto pick. A stored "0" in CraftList[10] at ItemCode * 4 + ItemID
            // leaves it unset, so no button gets the Auto marker.
            int AutoPick = -999;
            if (AF.User.CraftList[10][ItemCode * 4 + ItemID] != "0")
            {
                AutoPick = int.Parse(AF.User.CraftList[10][ItemCode * 4 + ItemID]);
            }
            List<int> Available = AF.User.ReadIDBetween("CraftAvailable", "ID", LowerCode, UpperCode);
            // Sorting happens before CheckCraftAvailable, so OK[i] lines up with Available[i] in
            // the loop below.
            Available.Sort();
            bool[] OK = AF.MC.CheckCraftAvailable(Available);

            for (int i = 0; i < Available.Count; i++)
            {
                // Only gear whose craft item matches the craft UI's ItemCode gets a button.
                // Skipped gear still keeps its OK index, so OK is indexed by i, not by button.
                if (AF.item.gearCraftItem[Available[i]] == AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ItemCode)
                {
                    GameObject button = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                    Buttons.Add(button);
                    button.transform.SetParent(this.transform);
                    button.GetComponent<RectTransform>().position = new Vector3(-200 + X * 40, -25 + -40 * Y, 0);
                    button.GetComponent<DisplayingGearButton>().Child.GetComponent<Image>().sprite = AF.item.GearList[Available[i]];
                    button.GetComponent<DisplayingGearButton>().GearID = Available[i];
                    // Gear that fails the check is dimmed to 70% grey but is still shown.
                    if (OK[i] == false)
                    {
                        button.GetComponent<Image>().color = new Color(0.7f, 0.7f, 0.7f, 1f);
                    }
                    if (Available[i] == AutoPick)
                    {
                        button.GetComponent<DisplayingGearButton>().Auto.gameObject.SetActive(true);
                    }
                    else
                    {
                        button.GetComponent<DisplayingGearButton>().Auto.gameObject.SetActive(false);
                    }
                    X++;
                    if (X == 7)
                    {
                        X = 0;
                        Y++;
                    }
                }
            }

            // More than three full rows, which is 22 or more buttons, turns scrolling on.
            if (Y > 3 || (Y == 3 && X > 0))
            {
                Scrollbar.SetActive(true);
                Scrollable = true;
            }
            else
            {
                Scrollbar.SetActive(false);
            }

            if (X > 0)
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().sizeDelta.x, this.gameObject.GetComponent<RectTransform>().sizeDelta.y * (Y + 1));
            }
            else
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().sizeDelta.x, this.gameObject.GetComponent<RectTransform>().sizeDelta.y * Y);
            }
        }
    }

    /// <summary>
    /// Collects GearIDs in button order so that OK[i] matches Buttons[i]. Unlike Display, this also
    /// sets buttons that now pass back to white.
    /// </summary>
    public void ResetButtonsColor()
    {
        List<int> gearIDs = new List<int>();
        foreach (GameObject obj in Buttons)
        {
            gearIDs.Add(obj.GetComponent<DisplayingGearButton>().GearID);
        }
        bool[] OK = AF.MC.CheckCraftAvailable(gearIDs);
        for (int i = 0; i < Buttons.Count; i++)
        {
            if (OK[i] == false)
            {
                Buttons[i].GetComponent<Image>().color = new Color(0.7f, 0.7f, 0.7f, 1f);
            }
            else
            {
                Buttons[i].GetComponent<Image>().color = Color.white;
            }
        }
    }
}
