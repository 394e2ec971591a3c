/*
 * Drives one gear button in the craft UI: clicks show the gear's detail or craft result, and
 * Update hides its sprite outside a vertical band.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayingGearButton : MonoBehaviour
{
    public GameObject Child;
    public Image MyImage;
    public int GearID;
    public Image Auto;
    public void DisplayGearDetail()
    {
        CraftUIControl cc =AF.UI_s.Craft_UI.GetComponent<CraftUIControl>();
        // A second click on the gear already on display adds it to the craft list instead, unless
        // the panel's ItemCode is 3.
        if (cc.DisplayingGearID == GearID && cc.ItemCode != 3)
        {
            cc.PutThingIntoCraftList();
            return;
        }
        AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().DisplayGear(GearID);
    }
    public void DisplayGearResult()
    {
        AF.UI_s.Gear_result.GetComponentInChildren<CraftResult>().CreatNewDisplay(GearID);
    }
    void Update()
    {
        if(Child.activeSelf == false||MyImage == null)
        {
            return;
        }
        // The sprite is opaque only while y is strictly between -141 and 120, and has alpha 0
        // elsewhere.
        if((this.transform.position.y <120)&&(this.transform.position.y >-141))
        {
            Child.GetComponentInChildren<SpriteRenderer>().color =new Color( 1,1,1,1);
        }
        else
        {
            Child.GetComponentInChildren<SpriteRenderer>().color =new Color( 1,1,1,0); 
        }
    }

}
