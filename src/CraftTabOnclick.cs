using UnityEngine;

/// <summary>
/// A band tab of the craft screen. Tabs are packed, so the tab's index in CraftTab is looked up at
/// click time rather than taken from GearCode.
/// </summary>
public class CraftTabOnclick : MonoBehaviour {
    public int GearCode;

    public void Click()
    {
        CraftUIControl cc = AF.UI_s.Craft_UI.GetComponent<CraftUIControl>();
        cc.ResetGearTab(cc.CraftTab.IndexOf(this.gameObject), GearCode);
    }
}
