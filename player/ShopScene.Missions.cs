using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>
    /// The mission board: its tabs (0 the shop's own missions, 1 the customers' requests), the
    /// list that MissionDisplay fills with Mission rows, its scrollbar and close button.
    /// </summary>
    public static partial class ShopScene
    {
        static void MissionWindows()
        {
            GameObject board = Obj("Mission_UI", canvas, false);
            ui.Mission_UI = board;
            GameObject list = Obj("MissionList");
            MissionDisplay md = list.AddComponent<MissionDisplay>();
            md.UI_Mission = board;
            md.Buttons = new List<Button>();
            for (int i = 0; i < 2; i++)
            {
                int tab = i;
                Button b = LangBtn("MissionTab" + i, board, 370 + i, () => md.Reset(tab));
                b.GetComponent<ClickOnButton>().ID = 1;
                md.Buttons.Add(b);
            }
            list.transform.SetParent(board.transform);
            GameObject bar = Obj("MissionScrollbar", board);
            bar.AddComponent<Scrollbar>();
            md.Scrollbar = bar;
            LangBtn("MissionClose", board, 202, md.Close);
            md.prefab = MissionRow();
        }

        /// <summary>One row: the giver's picture, name, detail, reward, have/need, the random
        /// request's countdown and the deliver button.</summary>
        static GameObject MissionRow()
        {
            GameObject row = Host.Prefab(Obj("Mission"));
            Mission m = row.AddComponent<Mission>();
            m.Character = Obj("MissionGiver", row).AddComponent<Image>();
            m.MissionName = Label("MissionName", row);
            m.MissionDetail = Label("MissionDetail", row);
            m.Reward = Label("MissionReward", row);
            m.Value = Label("MissionValue", row);
            m.Time = Label("MissionTime", row);
            m.deliver = LangBtn("DeliverButton", row, 372, m.Deliver);
            return row;
        }
    }
}
