using UnityEngine;
using static Player.SceneKit;

namespace Player
{
    /// <summary>The shop window (stations and chests, boss skills, decorations) and the station upgrade window.</summary>
    public static partial class ShopScene
    {
        static void ShopWindows()
        {
            GameObject shop = Obj("ShopUpgradeUI", canvas, false);
            shop.AddComponent<ShopUpgradeUI>();
            ui.ShopUpgradeUI = shop;
            GameObject upgrade = Obj("ShopItemUpgrade", canvas, false);
            upgrade.AddComponent<ShopItemUpgrade>();
            ui.ShopItemUpgrade = upgrade;
        }
    }
}
