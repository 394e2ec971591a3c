using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>The gear detail panel and the storage list under it.</summary>
    public static partial class ShopScene
    {
        static void StorageWindows()
        {
            GameObject result = Obj("Gear_result", canvas, false);
            Obj("Background", result).AddComponent<Image>();
            Obj("GearDetail", result).AddComponent<CraftResult>();
            ui.Gear_result = result;
            GameObject storage = Obj("Storage", result, false);
            Obj("StorageList", storage).AddComponent<DisplayStorage>();
            ui.Storage = storage;
        }
    }
}
