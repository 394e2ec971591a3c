/*
 * Builds and scrolls the mission list for one tab at a time. Reset destroys the previous rows,
 * reads the player's mission IDs and keeps those whose MissionType equals the tab. It runs
 * CheckIfMissionAvailable on each and instantiates one prefab row per mission, available ones
 * first, calling Mission.Reset with itself. Content height grows by 166 per row, and the scrollbar
 * value, moved by wheel or drag, sets the content's vertical position every frame. Rows call back
 * into Reset or Close after a delivery.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Data;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class MissionDisplay : MonoBehaviour, IBeginDragHandler, IEventSystemHandler, IDragHandler, IEndDragHandler
{
    public DataTable storage;
    public GameObject prefab;
    public GameObject UI_Mission;
    public GameObject Scrollbar;
    /// <summary>
    /// Rows created by the last Reset; null before the first call.
    /// </summary>
    private List<GameObject> GOs;
    /// <summary>
    /// True only when more than one row exists; gates wheel scrolling in Update.
    /// </summary>
    private bool Scrollable;
    /// <summary>
    /// Pointer y at the previous drag event, so each OnDrag applies only the movement since then.
    /// </summary>
    private float DragFromY;
    private float scroll;

    public List<Button> Buttons;
    /// <summary>
    /// Tab last passed to Reset, used by Mission.Deliver to rebuild the same tab.
    /// </summary>
    public int CurrentButtonID;

    void Update()
    {
        if (!Scrollable) return;
        scroll = Input.GetAxis("Mouse ScrollWheel");
        // Both branches subtract scroll/10, so wheel forward lowers the value and backward raises
        // it; Unity's Scrollbar keeps the value between 0 and 1.
        if (scroll > 0f) // forward
        {
            Scrollbar.GetComponent<Scrollbar>().value -= scroll / 10;
        }
        else if (scroll < 0f) // backwards
        {
            Scrollbar.GetComponent<Scrollbar>().value -= scroll / 10;
        }

        // Content y runs from 130 at value 0 to 130 plus height minus 240 at value 1. Example:
        // three rows give height 512, so value 0.5 puts y at 130 + 0.5 * 272 = 266.
        transform.position = new Vector3(0, 130 + Scrollbar.GetComponent<Scrollbar>().value * (gameObject.GetComponent<RectTransform>().sizeDelta.y - 240), 90);
    }

    private void OnEnable()
    {
        // Each time the panel opens, tab 0 is shown.
        Reset(0);
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        DragFromY = eventData.position.y;
    }
    public void OnDrag(PointerEventData eventData)
    {
        Scrollbar ss = Scrollbar.GetComponent<Scrollbar>();
        // An upward drag makes DragFromY minus the new y negative, so the value rises; example:
        // height 512 and a 34-pixel upward move add 34 / 342 / 100, about 0.001. Unlike the wheel,
        // dragging is not gated by Scrollable.
        ss.value = ss.value - (DragFromY - eventData.position.y) / (gameObject.GetComponent<RectTransform>().sizeDelta.y - 170) / 100;
        DragFromY = eventData.position.y;
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        
    }

    /// <summary>
    /// Rebuilds the list for tab buttonID, which must be a valid index into Buttons.
    /// </summary>
    public void Reset(int buttonID)
    {
        CurrentButtonID = buttonID;
        // The selected tab's button is disabled and all others enabled, so it reads as the current
        // tab.
        foreach (Button bt in Buttons)
        {
            bt.interactable = true;
        }
        Buttons[buttonID].interactable = false;

        // On the first call GOs is still null and the foreach throws; the catch lets the rebuild
        // go on.
        try
        {
            foreach (GameObject go in GOs)
            {
                Destroy(go);
            }
        }
        catch { }
        int index = 0;
        GOs = new List<GameObject>();
        // Content goes back to the top and is made non-scrollable before rows are added; the final
        // size and scroll state are set after the loops.
        transform.position = new Vector3(0, 130, 90);


        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(468, 140 + (index - 1) * 166);
        Scrollable = false;
        Scrollbar.GetComponent<Scrollbar>().value = 0f;

        // IDs from the player's Mission table, sorted so each group below is in ascending ID
        // order.
        List<int> list = AF.User.ReadID("Mission","mission");
        list.Sort();
        // The random mission row, ID -1, comes first and appears only on tab 1 once the tutorial
        // value exceeds 50.
        if (buttonID == 1 && AF.User.ReadInt("user_data", "tutorial") > 50 )
        {
            GameObject C = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
            C.transform.SetParent(gameObject.transform);
            // Rows stack downward 166 units apart from y 100: index 0 at 100, 1 at -66, 2 at -232.
            C.GetComponent<RectTransform>().position = new Vector3(-225, 100 + (-166) * index, 0);
            GOs.Add(C);
            MissionClass MC = new MissionClass();
            MC.MissionID = (-1);
            C.GetComponent<Mission>().Reset(MC, this);
            index++;
        }
        
        // Missions of this tab are split by availability so available ones are listed before
        // locked ones.
        List <MissionClass> AvailableMission = new List<MissionClass>();
        List<MissionClass> LockMission = new List<MissionClass>();
        foreach (int a in list)
        {
            if (AF.Sys.ReadInt("Mission", "MissionType", a)==buttonID)
            {
                MissionClass MC = new MissionClass();
                MC.MissionID = a;
                CheckIfMissionAvailable(ref MC);
                if (MC.Available)
                {
                    AvailableMission.Add(MC);
                }
                else
                {
                    LockMission.Add(MC);
                }
            }
        }

        foreach (MissionClass MC in AvailableMission)
        {
            GameObject C = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
            C.transform.SetParent(gameObject.transform);
            C.GetComponent<RectTransform>().position = new Vector3(-225, 100 + (-166) * index, 0);
            GOs.Add(C);
            C.GetComponent<Mission>().Reset(MC,this);
            index++;
        }
        foreach (MissionClass MC in LockMission)
        {
            GameObject C = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
            C.transform.SetParent(gameObject.transform);
            C.GetComponent<RectTransform>().position = new Vector3(-225, 100 + (-166) * index, 0);
            GOs.Add(C);
            C.GetComponent<Mission>().Reset(MC, this);
            index++;
        }
        // Height is 180 plus 166 for each row after the first; example: four rows give 180 + 3 *
        // 166 = 678.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(468, 180 + (index - 1) * 166);
        // With one row or none the scrollbar is hidden and the wheel does nothing.
        if (index > 1)
        {
            Scrollbar.SetActive(true);
            Scrollable = true;
        }
        else
        {
            Scrollbar.SetActive(false);
            Scrollable = false;
        }
        transform.position = new Vector3(0, 130, 90);
    
    }
    /// <summary>
    /// Destroys the current rows and hides both mission panels.
    /// </summary>
    public void Close()
    {
        foreach (GameObject go in GOs)
        {
            Destroy(go);
        }
        AF.UI_s.Mission_new.SetActive(false);
        UI_Mission.SetActive(false);
    }

    /// <summary>
    /// Fills MC.Available and the counter fields from column 10 of the mission's row. Token 0's
    /// first letter selects the check: Z a fixed condition with no counter, C money, G a material
    /// count, W matching storage items, K enemy counts and S a skill. With any other letter
    /// Available stays true and displayNumber is left unchanged.
    /// </summary>
    public void CheckIfMissionAvailable(ref MissionClass MC)
    {
        List<string> list = AF.Sys.ReadLine("Mission", MC.MissionID);
        MC.Available = true;
        string Requirement = list[10];
        string[] Tokens = Requirement.Split('@');
        char[] ch = Tokens[0].ToCharArray();
        // Z missions start locked; FunctionID 0 unlocks them outright, and an ID outside 0 to 5
        // leaves them locked.
        if (ch[0] == 'Z')
        {
            int FunctionID = int.Parse(Tokens[0].Remove(0, 1));
            MC.displayNumber = false;
            MC.Available = false;
            switch (FunctionID)
            {
                case 0:
                    MC.Available= true;
                    break;
                // Unlocks when any of the player's missions 182, 205 or 214 exists with value 1.
                case 1:
                    if (AF.User.IDExist("Mission", 182) && AF.User.ReadInt("Mission", "mission", 182) == 1)
                    {
                        MC.Available = true;
                    }
                    if (AF.User.IDExist("Mission", 205) && AF.User.ReadInt("Mission", "mission", 205) == 1)
                    {
                        MC.Available = true;
                    }
                    if (AF.User.IDExist("Mission", 214) && AF.User.ReadInt("Mission", "mission", 214) == 1)
                    {
                        MC.Available = true;
                    }
                    break;
                case 2:
                    if (AF.User.Exist("shop_item", "furnace", 0) && AF.User.Exist("shop_item", "forge", 0))
                    {
                        MC.Available = true;
                    }
                    break;
                case 3:
                    if (AF.User.Exist("user_data", "BossSkills4", 0))
                    {
                        MC.Available = true;
                    }
                    break;
                case 4:
                    if (AF.User.CraftList[10][12] != (0).ToString())
                    {
                        MC.Available = true;
                    }
                    break;
                // Unlocks when any of forge entries 0 to 3 exists with a value of at least 1.
                case 5:
                    for (int i = 0;i<4; i++)
                    {
                        if (AF.User.Exist("shop_item", "forge", i) && AF.User.ReadInt("shop_item", "forge", i)>=1 )
                        {
                            MC.Available = true;
                        }
                    }
                    break;
            }
        }
        else if (ch[0] == 'C')
        {
            // Example: "C300" with 250 money gives a locked mission and counter 250/300.
            int T = int.Parse(Tokens[0].Remove(0, 1));
            if (AF.MC.getmoney() < T)
            {
                MC.Available = false;
            }
            MC.displayNumber = true;
            MC.ExistNumber = AF.MC.getmoney().ToString();
            MC.RequiredNumber = T.ToString();
        }
        else if (ch[0] == 'G')
        {
            // Token 1 holds the required count after its letter; example: "G7@N5" needs
            // Material[7] to be at least 5.
            int T = int.Parse(Tokens[0].Remove(0, 1));
            int N = int.Parse(Tokens[1].Remove(0, 1));
            int Count = AF.User.Material[T];
            if (Count < N)
            {
                MC.Available = false;
            }
            MC.displayNumber = true;
            MC.ExistNumber = Count.ToString();
            MC.RequiredNumber = N.ToString();
        }
        else if (ch[0] == 'W')
        {
            // Same storage filters as the random mission in Mission.Reset, but N matching items
            // are required instead of one.
            int T = int.Parse(Tokens[0].Remove(0, 1));
            int N = int.Parse(Tokens[1].Remove(0, 1));
            int Available = 0;
            for (int row = 0; row < AF.User.Storage.Count; row++)
            {
                if (int.Parse(AF.User.Storage[row][0]) == T)
                {
                    if (Tokens.Length == 2)
                    {
                        Available++;
                    }
                    else
                    {
                        bool conti = true;
                        for (int j = 2; j < Tokens.Length; j++)
                        {
                            char[] ch1 = Tokens[j].ToCharArray();
                            if (ch1[0] == 'M')
                            {
                                int a = int.Parse(Tokens[j].Remove(0, 1));
                                if (int.Parse(AF.User.Storage[row][5]) != a)
                                {
                                    conti = false;
                                }
                            }
                            else if (ch1[0] == 'A')
                            {
                                int a = int.Parse(Tokens[j].Remove(0, 1));
                                if (int.Parse(AF.User.Storage[row][4]) < a)
                                {
                                    conti = false;
                                }
                            }
                            
                            else if (ch1[0] == 'I')
                            {
                                int a = int.Parse(Tokens[j].Remove(0, 1));
                                if (int.Parse(AF.User.Storage[row][7]) < a)
                                {
                                    conti = false;
                                }
                            }
                        }
                        if (conti) Available++;
                    }
                }
            }
            if (Available < N)
            {
                MC.Available = false;
            }
            MC.displayNumber = true;
            MC.ExistNumber = Available.ToString();
            MC.RequiredNumber = N.ToString();
        }
        else if (ch[0] == 'K')
        {
            // Token 0 is the enemy ID, token 1 the required count and token 2 the type; type 99
            // reads the EnemyAvailable table, other types the stuff_enemy column named stuff plus
            // the type.
            int T = int.Parse(Tokens[0].Remove(0, 1));
            int N = int.Parse(Tokens[1].Remove(0, 1));
            int type = int.Parse(Tokens[2].Remove(0, 1));
            int Count = 0;
            if (type == 99)
            {
                if (!AF.User.Exist("EnemyAvailable","available",T))
                {
                    MC.Available = false;
                }
                else
                {
                    // Except for IDs 78 and 178, an ID is counted together with its partner 100
                    // apart: above 100 it adds ID - 100, otherwise ID + 100. Example: T 105 sums
                    // entries 105 and 5.
                    if (T != 78 && T != 178)
                    {
                        if (T > 100)
                        {
                            Count = (AF.User.ReadInt("EnemyAvailable", "available", T) + AF.User.ReadInt("EnemyAvailable", "available", T - 100));
                        }
                        else
                        {
                            Count = (AF.User.ReadInt("EnemyAvailable", "available", T) + AF.User.ReadInt("EnemyAvailable", "available", T + 100));
                        }
                    }
                    else
                    {
                        Count = AF.User.ReadInt("EnemyAvailable", "available", T);
                    }
                }
            }
            else
            {
                if (!AF.User.Exist("stuff_enemy", "stuff" + type.ToString(), T))
                {
                    MC.Available = false;
                }
                else
                {
                    // In this branch a missing partner entry adds nothing.
                    if (T != 78 && T != 178)
                    {
                        if (T > 100)
                        {
                            Count = AF.User.ReadInt("stuff_enemy", "stuff" + type.ToString(), T);
                            if (AF.User.Exist("stuff_enemy", "stuff" + type.ToString(), T - 100))
                            {
                                Count += AF.User.ReadInt("stuff_enemy", "stuff" + type.ToString(), T - 100);
                            }
                        }
                        else
                        {
                            Count = AF.User.ReadInt("stuff_enemy", "stuff" + type.ToString(), T);
                            if (AF.User.Exist("stuff_enemy", "stuff" + type.ToString(), T + 100))
                            {
                                Count += AF.User.ReadInt("stuff_enemy", "stuff" + type.ToString(), T + 100);
                            }
                        }
                    }
                    else
                    {
                        Count = AF.User.ReadInt("stuff_enemy", "stuff" + type.ToString(), T);
                    }
                }
            }

            // When entry T is missing, Count stays 0, so the counter shows 0/N.
            if (Count < N)
            {
                MC.Available = false;
            }
            MC.displayNumber = true;
            MC.ExistNumber = Count.ToString();
            MC.RequiredNumber = N.ToString();
        }
        else if (ch[0] == 'S')
        {
            // Token 0 is the skill ID and token 1 its star; the mission is available only when the
            // stored value equals 999.
            int ID = int.Parse(Tokens[0].Remove(0, 1));
            int Star = int.Parse(Tokens[1].Remove(0, 1));
            int Num = 0;
            if (AF.User.Exist("stuff_skill", "stuff" + Star.ToString(), ID))
            {
                Num = AF.User.ReadInt("stuff_skill", "stuff" + Star.ToString(), ID);

               
                if (Num == 999)
                {
                    MC.Available = true;
                }
                else
                {
                    MC.Available = false;
                }
            }
            else
            {
                MC.Available = false;
            }
            // The counter's target is the skill's exp value; a skill at 999 shows that target as
            // both numbers, e.g. 40/40.
            int NeededNum = AF.Sys.ReadInt("Skill", "exp", ID);
            if (Num == 999)
            {
                MC.displayNumber = true;
                MC.ExistNumber = NeededNum.ToString();
                MC.RequiredNumber = NeededNum.ToString();
            }
            else
            {
                MC.displayNumber = true;
                MC.ExistNumber = Num.ToString();
                MC.RequiredNumber = NeededNum.ToString();
            }
         }
     }
}
