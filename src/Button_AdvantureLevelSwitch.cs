/*
 * Steps the saved adventure choice for the gear shown in the craft UI by valueChange, clamps it
 * between 0 and the count of existing adventure entries, saves it and refreshes the detail view.
 */
using UnityEngine;

public class Button_AdvantureLevelSwitch : MonoBehaviour {
	public int valueChange;
	public void click(){
		var GearID=AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().DisplayingGearID;
		var currentID=AF.User.ReadInt("user_data","AdvChoice"+GearID.ToString(),0);
		int maxID=0;
		// Checks IDs GearID*4+1 to GearID*4+3. For example, GearID 2 checks 9, 10 and 11, so maxID
		// is at most 3.
		for(int i=1;i<4;i++)
		{
			if(AF.User.IDExist("Advanture",GearID*4+i))maxID=maxID+1;
		}
		currentID+=valueChange;
		if(currentID>maxID)currentID=maxID;
		if(currentID<0)currentID=0;
		AF.User.WriteInt("user_data","AdvChoice"+GearID.ToString(),0,currentID);		
		AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().Button_AdvantureDetail(GearID);
	}
}
