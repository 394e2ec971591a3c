using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Added to the AF object at start; it decides the skills of a fight. Skills below SkillCode[1]
/// charge the fighter's next blow (status 29 doubles it), skills below SkillCode[2] guard (status
/// 33 doubles defence until the fighter's next turn) and skills from SkillCode[3] are spells of
/// element (ID - SkillCode[3]) % 6 + 1. Skills from SkillCode[2] to SkillCode[3] work when the
/// fighter is built, so they are never rolled.
/// </summary>
public class RollSkill : MonoBehaviour {

    /// <summary>
    /// Starts one turn of SC against EC: SC's statuses wear off by one (a charge waits for its
    /// blow), then with a chance of SkillRate in ten one of SC's skills fires. A spell's damage is
    /// taken from EC.HP here. Returns the skill, or -1 when none fired.
    /// </summary>
    public int Act(StuffClass SC, StuffClass EC)
    {
        for (int i = 0; i < SC.Statu.Length; i++)
        {
            if (SC.Statu[i] > 0 && (i < 29 || i > 31))
                SC.Statu[i]--;
        }
        List<int> skills = SC.skills.FindAll(s => s < AF.SkillCode[2] || (s >= AF.SkillCode[3] && s < AF.SkillCode[4]));
        if (skills.Count == 0 || Random.Range(0f, 10f) >= SC.SkillRate)
            return -1;
        int skill = skills[Random.Range(0, skills.Count)];
        if (skill < AF.SkillCode[1])
            SC.Statu[29] = 1;
        else if (skill < AF.SkillCode[2])
            SC.Statu[33] = 1;
        else
            EC.HP -= AF.fomula.MagicDamageCalculat(SC, EC, (skill - AF.SkillCode[3]) % 6 + 1, Random.Range(SC.MATKmin0, SC.MATKmax0));
        return skill;
    }
}
