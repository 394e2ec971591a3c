/*
 * Passes this button's GearID and level to ShopItemUpgrade.Upgrade when clicked.
 */
using UnityEngine;

public class ShopItemUpgrade_button : MonoBehaviour {
	public int GearID;
	public int  level;
	public void click()
	{
		AF.UI_s.ShopItemUpgrade.GetComponent<ShopItemUpgrade>().Upgrade(GearID,level);
	}
}
