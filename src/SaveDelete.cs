/*
 * Runs a yes/no panel for deleting a slot. reset fills three labels and remembers the slot; Yes
 * passes that slot to SC.DeleteFromDB and hides the panel, and No only hides it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SaveDelete : MonoBehaviour {
    public List<Text> texts;
    private int slotID;
    public SlotChoose SC;
    /// <summary>
    /// texts needs at least three entries.
    /// </summary>
    public void reset(int SlotID,string Main, string button0, string button1)
    {
        texts[0].text = Main;
        texts[1].text = button0;
        texts[2].text = button1;
        slotID = SlotID;

    }
    public void Yes()
    {
        SC.DeleteFromDB(slotID);
        this.gameObject.SetActive(false);
    }
    public void No()
    {
        this.gameObject.SetActive(false);
    }
}
