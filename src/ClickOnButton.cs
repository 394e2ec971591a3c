using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the matching UI sound when the button on this object is clicked.
/// </summary>
public class ClickOnButton : MonoBehaviour {

    public int ID;//0=Buttonclick,1=Tabswitch.

    void Awake()
    {
        try
        {
            // Runs once, so a button enabled again still plays the sound once per click.
            transform.GetComponent<Button>().onClick.AddListener(ButtonClicked);
        }catch { }
        
    }

    public void ButtonClicked()
    {
        if(ID == 0)
        {
            AF.AC.ButtonClick(this.transform.position);
        }
        if (ID ==1)
        {
            AF.AC.TabSwitch(this.transform.position);
        }
    }

    

}
