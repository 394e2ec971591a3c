/*
 * Shows decoration buttons in four groups, opening groups up to the user's DecorationLock level,
 * showing a "new" badge on buttons not yet recorded for DecoID and highlighting the current
 * choice. Click saves the chosen button index, records it as used under DecoID, then redraws
 * through Reset and refreshes the shop background.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;

public class DecorationDisplay : MonoBehaviour
{
    public List<GameObject> Decoration0 = new List<GameObject>();
    public List<GameObject> Decoration1 = new List<GameObject>();
    public List<GameObject> Decoration2 = new List<GameObject>();
    public List<GameObject> Decoration3 = new List<GameObject>();
    /// <summary>
    /// Decos holds the four public lists in order and is rebuilt on every Reset, so a button's
    /// global index is its position across all four.
    /// </summary>
    List<List<GameObject>> Decos;
    public int DecoID = 0;
    public Sprite Onuse;
    public Sprite Offuse;

    void OnEnable()
    {
        Reset();
    }

    void Reset()
    {
        // On first run, creates record 0 of DecorationUsed and writes 0 to columns Decoration0 to
        // Decoration7.
        if (!AF.User.IDExist("DecorationUsed", 0))
        {
            AF.User.InsertID("DecorationUsed", 0);
            for (int i = 0; i <= 7; i++)
            {
                AF.User.WriteInt("DecorationUsed", "Decoration" + i, 0, 0);
            }
        }

        Decos = new List<List<GameObject>>();
        Decos.Add(Decoration0);
        Decos.Add(Decoration1);
        Decos.Add(Decoration2);
        Decos.Add(Decoration3);
        int level = AF.User.ReadInt("user_data", "DecorationLock");
        for (int group = 0; group < Decos.Count; group++)
        {
            // Group g opens when the lock level is at least g, so level 0 opens only the first
            // group and a negative level opens none.
            if (level >= group)
            {
                for (int i = 0; i < Decos[group].Count; i++)
                {
                    Decos[group][i].SetActive(true);
                    Decos[group][i].GetComponent<Image>().sprite = Offuse;
                    Decos[group][i].GetComponent<Image>().color = Color.white;
                    int ID = 0;

                    // The global ID adds the sizes of earlier groups: with groups of 6 and 4,
                    // button 2 of group 1 gets ID 8.
                    for (int k = 0; k <= group - 1; k++)
                    {
                        ID += Decos[k].Count;
                    }
                    ID += i;
                    if (AF.User.Exist("DecorationUsed", "Decoration" + DecoID, ID))
                    {
                        Decos[group][i].transform.FindChild("new").gameObject.SetActive(false);
                    }
                    else
                    {
                        Decos[group][i].transform.FindChild("new").gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                foreach (GameObject obj in Decos[group])
                {
                    obj.SetActive(false);
                }
            }
        }

        // The stored global index is turned back into a group and a position: with groups of 6 and
        // 4, index 8 becomes group 1, position 2.
        int usedButton = AF.User.ReadInt("user_data", "decoration_" + DecoID);
        int usedGroup = 0;
        while (usedButton >= Decos[usedGroup].Count)
        {
            usedButton -= Decos[usedGroup].Count;
            usedGroup++;
        }

        Decos[usedGroup][usedButton].GetComponent<Image>().sprite = Onuse;
        Decos[usedGroup][usedButton].GetComponent<Image>().color = Color.green;
        Decos[usedGroup][usedButton].transform.FindChild("new").gameObject.SetActive(false);
    }

    public void Click(int i)
    {
        AF.User.WriteInt("user_data", "decoration_" + DecoID, 0, i);
        if (!AF.User.IDExist("DecorationUsed", i))
        {
            AF.User.InsertID("DecorationUsed", i);
        }
        // Writes 0 to the DecoID column of record i only once; Reset checks for this entry to hide
        // the badge.
        if (!AF.User.Exist("DecorationUsed", "Decoration" + DecoID, i))
        {
            AF.User.WriteInt("DecorationUsed", "Decoration" + DecoID, i, 0);
        }
        Reset();
        AF.UI_s.ResetShopBackground();
    }
}
