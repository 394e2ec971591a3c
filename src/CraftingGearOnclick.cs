/// <summary>
/// Passes GearID and MyID to the craft UI's CraftUIControl.TakeThingsFromCraftList when this object
/// is clicked.
/// </summary>
public class CraftingGearOnclick : UnityEngine.MonoBehaviour
{
	public int GearID;
	public int MyID;
	private void OnMouseDown()
	{
		AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().TakeThingsFromCraftList(GearID, MyID);
	}
}
