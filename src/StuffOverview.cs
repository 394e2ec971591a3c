/*
 * Tracks which page of the worker list is shown. Reset disables that page's button, enables the
 * rest and asks DisplayStuffs to draw it. close hides both panels and, at tutorial counter 9,
 * shows tutor page 23.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class StuffOverview : MonoBehaviour {

    public DisplayStuffs DS;
    public int CurrentDisplay;
    public List<Button> btns;

    public void Reset(int i){
        CurrentDisplay = i;
        foreach(Button b in btns){
            b.interactable = true;
        }
        btns[i].interactable = false;
        DS.Display(i);
    }

    public void close(){
        AF.UI_s.Stuff_new.SetActive(false);
        if (AF.User.ReadInt("user_data", "tutorial", 0) == 9)
        {
            AF.MC.SetTutorUI(23);
        }
		gameObject.SetActive(false);
    }
    
}
