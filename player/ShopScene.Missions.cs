using UnityEngine;
using static Player.SceneKit;

namespace Player
{
    /// <summary>The mission board.</summary>
    public static partial class ShopScene
    {
        static void MissionWindows()
        {
            GameObject board = Obj("Mission_UI", canvas, false);
            board.AddComponent<MissionDisplay>();
            ui.Mission_UI = board;
        }
    }
}
