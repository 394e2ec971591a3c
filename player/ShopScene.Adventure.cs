using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>The adventure page (moved off screen while the shop shows) and the result window.</summary>
    public static partial class ShopScene
    {
        /// <summary>The stable's view in the craft window (Craft_Advanture and CraftUIControl's adventure fields).</summary>
        static void AdventureView(CraftUIControl cui)
        {
            ui.Craft_Advanture = Obj("Craft_Advanture", cui.gameObject);
        }

        static void AdventureWindows()
        {
            GameObject page = Obj("Advanture", canvas);
            page.transform.position = new Vector3(0, Screen.height, 0);
            ui.Advanture = page;
            GameObject advUI = Obj("Adv_UI", page);
            UI_advanture adv = advUI.AddComponent<UI_advanture>();
            ui.Adv_UI = advUI;
            adv.ACs = new List<AdvantureControl> { null, null, null, null };
            adv.Hint = Label("Hint", advUI);
            for (int i = 0; i < 4; i++)
            {
                GameObject lane = Obj("Lane" + i, advUI);
                adv.Images0.Add(Obj("Images0_" + i, lane));
                adv.Images1.Add(Obj("Images1_" + i, lane));
                adv.Button_text.Add(ButtonText(Btn("LaneButton" + i, lane, "")));
            }
            GameObject result = Obj("Advanture_result", page, false);
            result.AddComponent<AdvantureResult>();
            ui.Advanture_result = result;
        }
    }
}
