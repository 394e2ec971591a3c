using UnityEngine;
using static Player.SceneKit;

namespace Player
{
    /// <summary>The worker list, a worker's details and the skill and bestiary window.</summary>
    public static partial class ShopScene
    {
        static void WorkerWindows()
        {
            GameObject overview = Obj("Stuff_Overview", canvas, false);
            overview.AddComponent<StuffOverview>();
            ui.Stuff_Overview = overview;
            GameObject detail = Obj("Stuff_detail", canvas, false);
            detail.AddComponent<UI_StuffDetail>();
            ui.Stuff_detail = detail;
            GameObject skill = Obj("Skill_UI", canvas, false);
            skill.AddComponent<UI_Skill>();
            ui.Skill_UI = skill;
        }
    }
}
