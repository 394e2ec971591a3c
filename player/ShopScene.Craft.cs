using UnityEngine;
using static Player.SceneKit;

namespace Player
{
    /// <summary>The craft window (CraftUIControl) and the station upgrade window.</summary>
    public static partial class ShopScene
    {
        static void CraftWindows()
        {
            GameObject craft = Obj("Craft_UI", canvas, false);
            craft.AddComponent<CraftUIControl>();
            ui.Craft_UI = craft;
            ui.Craft_stuff = Obj("Craft_stuff", craft);
            ui.Craft_gear = Obj("Craft_gear", craft);
            ui.Craft_Advanture = Obj("Craft_Advanture", craft);
            GameObject upgrade = Obj("ShopItemUpgrade", canvas, false);
            upgrade.AddComponent<ShopItemUpgrade>();
            ui.ShopItemUpgrade = upgrade;
        }
    }
}
