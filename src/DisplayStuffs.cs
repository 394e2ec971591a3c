/*
 * Builds a scrollable list with one Prefab_StuffBrief row for each non-null entry of
 * AF.User.Stuff, scrolled by the mouse wheel or by dragging. Display(n) destroys the old rows,
 * works out which stuffs hold a shop item slot, sorts by the chosen key and lays the rows out 37
 * units apart under DisplayArea. It also sets Scrollable and resets the shared Scrollbar value.
 * Update and OnDrag turn that value into DisplayArea's vertical position, so Display must run
 * before scrolling does anything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using UnityEngine.SceneManagement;

public class DisplayStuffs : MonoBehaviour , IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public GameObject Prefab_StuffBrief;
    public GameObject Scrollbar;
    public GameObject DisplayArea;
    public List<GameObject> Prefabs;
    private float MyPositionX;
    private float MyPositionY = 100.0f;
    private float MySizeY = 37.0f;
    /// <summary>
    /// Set to true only by Display, and only when more than seven rows exist. While it is false,
    /// Update returns at once and the wheel does nothing.
    /// </summary>
    private bool Scrollable;
    private float DragFromY;

    void Update()
    {
        if (Scrollable == false)
        {
            return;
        }
        // Subtracting the wheel delta means scrolling up (a positive delta) lowers the value.
        // Unity's Scrollbar keeps value within 0–1.
        float scroll = Input.GetAxis("Mouse ScrollWheel");
        if (scroll > 0)
        {
            Scrollbar.GetComponent<Scrollbar>().value -= scroll;
        }
        else if (scroll < 0)
        {
            Scrollbar.GetComponent<Scrollbar>().value -= scroll;
        }

        // Maps the 0–1 scrollbar value onto a lift above MyPositionY of up to the area's height
        // minus 259. With a height of 370, value 0.5 raises the area by 111 × 0.5 = 55.5 units.
        DisplayArea.transform.position = new Vector3(MyPositionX, MyPositionY + (Scrollbar.GetComponent<Scrollbar>().value) * (DisplayArea.GetComponent<RectTransform>().sizeDelta.y - 259), DisplayArea.transform.position.z);
    }
    /// <summary>
    /// Remembers where the drag began so that OnDrag can measure the vertical distance from this
    /// point; each OnDrag then moves it to the pointer.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        DragFromY = eventData.position.y;
    }

    public void OnDrag(PointerEventData eventData)
    {
        Scrollbar scroll = Scrollbar.GetComponent<Scrollbar>();
        // Turns pointer travel into scrollbar units using the same height-minus-259 span as
        // Update, then divides by 10. Dragging up 50 units with a height of 370 raises value by 50
        // / 111 / 10 ≈ 0.045.
        scroll.value = (scroll.value) - ((DragFromY - eventData.position.y) / (DisplayArea.GetComponent<RectTransform>().sizeDelta.y - 259)) / 10;
        DragFromY = eventData.position.y;
    }

    public void OnEndDrag(PointerEventData eventData)
    {

        
    }
    /// <summary>
    /// Rebuilds the list sorted by n: 0 by name ascending; 1 to 4 by STR, DEX, INT or VIT
    /// descending; 5 by ItemCode descending. Any other n keeps the stuff index order.
    /// </summary>
    public void Display(int n)
    {
        DestroyAll();
        this.transform.position = new Vector3(MyPositionX, MyPositionY, this.transform.position.z);
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().sizeDelta.x, MySizeY);
        
        // Scrolling is off and the bar is back at the top until the row count is known further
        // down.
        Scrollable = false;
        Scrollbar.GetComponent<Scrollbar>().value = 0.0f;
        int ShowingTime = 0;
        List<List<int>> WorkingID = new List<List<int>>();
        // Records each stuff assigned to a shop slot as [stuff index, item code i, slot j],
        // scanning item codes 0–4 and slots 0–3 of the shop_item table.
        for (int i = 0; i <= 4; i++)
        {
            for (int j = 0; j <= 3; j++)
            {
                if (AF.User.Exist("shop_item", AF.ItemName[i] + "_user", j))
                {
                    List<int> Temp = new List<int>();
                    Temp.Add(AF.User.ReadInt("shop_item", AF.ItemName[i] + "_user", j));
                    Temp.Add(i);
                    Temp.Add(j);
                    WorkingID.Add(Temp);
                }
            }
        }
        List<StuffBriefClass> StuffList = new List<StuffBriefClass>();
        for (int i = 0; i < AF.User.Stuff.Length;i++ )
        {
            if (AF.User.Stuff[i] == null)
            {
                continue;
            }
            StuffBriefClass Temp = new StuffBriefClass();
            Temp.StuffID = i;
            // Columns 0, 3, 5, 7 and 9 of a stuff row hold its name and four stats. int.Parse
            // throws if a stat column is not a number.
            Temp.Name = AF.User.Stuff[i][0];
            Temp.STR = int.Parse(AF.User.Stuff[i][3]);
            Temp.DEX = int.Parse(AF.User.Stuff[i][5]);
            Temp.INT = int.Parse(AF.User.Stuff[i][7]);
            Temp.VIT = int.Parse(AF.User.Stuff[i][9]);
            // If a stuff fills several slots, the entry found last in the i-then-j scan decides
            // its ItemCode and ItemID.
            foreach(List<int> item in WorkingID)
            {
                if (item[0] == i)
                {
                    Temp.Work = true;
                    Temp.ItemCode = item[1];
                    Temp.ItemID = item[2];
                }
            }
            StuffList.Add(Temp);
        }
        if (n == 0)
        {
            StuffList.Sort((s1, s2) => s1.Name.CompareTo(s2.Name));
        }
        else if (n == 1)
        {
            StuffList.Sort((s1, s2) => s2.STR - s1.STR);
        }
        else if (n == 2)
        {
            StuffList.Sort((s1, s2) => s2.DEX - s1.DEX);
        }
        else if (n == 3)
        {
            StuffList.Sort((s1, s2) => s2.INT - s1.INT);
        }
        else if (n == 4)
        {
            StuffList.Sort((s1, s2) => s2.VIT - s1.VIT);
        }
        else if (n == 5)
        {
            StuffList.Sort((s1, s2) => s2.ItemCode - s1.ItemCode);
        }

        for (int i = 0; i < StuffList.Count; i++)
        {
            GameObject Prefab = Instantiate(Prefab_StuffBrief, Vector3.zero, Quaternion.identity) as GameObject;
            Prefabs.Add(Prefab);
            Prefab.transform.SetParent(DisplayArea.transform);
           (Prefab.GetComponent<RectTransform>()).position = new Vector3(-5.0f, MyPositionY + (-17) + (-37) * ShowingTime ,0.0f);
            Prefab.GetComponent<StuffBrief>().Reset(StuffList[i]);
            ShowingTime++;
        }
        // More than seven rows turn on the bar and wheel scrolling; seven or fewer hide the bar.
        if (ShowingTime > 7)//拉动滚轴的功能。
        {
            Scrollbar.SetActive(true);
            Scrollable = true;
        }
        else
        {
            Scrollbar.SetActive(false);
        }
        // Update and OnDrag subtract 259 from the height set here.
        DisplayArea.GetComponent<RectTransform>().sizeDelta = new Vector2(DisplayArea.GetComponent<RectTransform>().sizeDelta.x, DisplayArea.GetComponent<RectTransform>().sizeDelta.y * ShowingTime);
    }
    /// <summary>
    /// Destroys each row created earlier and does nothing when the list is null.
    /// </summary>
    private void DestroyAll()
    {
        if(Prefabs == null)
        {
            return;
        }
        foreach(GameObject Prefab in Prefabs)
        {
            Destroy(Prefab);
        }
    }
}
