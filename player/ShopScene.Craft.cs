using UnityEngine;
using static Player.SceneKit;

namespace Player
{
    /// <summary>The craft window (CraftUIControl); its adventure view is in ShopScene.Adventure.cs.</summary>
    public static partial class ShopScene
    {
        static void CraftWindows()
        {
            GameObject craft = Obj("Craft_UI", canvas, false);
            CraftUIControl cui = craft.AddComponent<CraftUIControl>();
            ui.Craft_UI = craft;
            ui.Craft_stuff = Obj("Craft_stuff", craft);
            ui.Craft_gear = Obj("Craft_gear", craft);
            AdventureView(cui);
        }
    }
}
