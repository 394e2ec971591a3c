using UnityEngine;
using static Player.SceneKit;

namespace Player
{
    /// <summary>The shop window: stations and chests, boss skills, decorations.</summary>
    public static partial class ShopScene
    {
        static void ShopWindows()
        {
            GameObject shop = Obj("ShopUpgradeUI", canvas, false);
            shop.AddComponent<ShopUpgradeUI>();
            ui.ShopUpgradeUI = shop;
        }
    }
}
