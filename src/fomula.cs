/*
 * Crafting and combat formulas, driven by rows of AF.Sys.Gear and AF.User.Stuff. LukRateCalculate
 * yields a luck multiplier, which the ATK, MATK, Ring and material methods scale their results by.
 * GearNameSetter writes title indices into a GearClass from those values. GearNameGenerater must
 * run after it, since it reads those indices back to build a coloured name. PriceCalculate prices
 * the same gear. DamageCalculate rolls a physical hit and adds MagicMeleeDamageCalculate, while
 * the remaining methods roll criticals, hits, turn order and experience.
 */
using System;
using UnityEngine;

public class fomula : MonoBehaviour
{
	/// <summary>
	/// The 1 + StuffPoint / 100 divisor shortens the wait; StuffPoint 50 with WaitingTime 60 gives
	/// 60 / 1.5 = 40.
	/// </summary>
	public float craftspeed(int StuffPoint, int WaitingTime)
	{
		return WaitingTime / (StuffPoint / 100f + 1f);
	}

	public void GearNameSetter(ref GearClass gear)
	{
		// For gear in this band, ATKmin is read as a kind offset (RingFirstCalculate stores 0 to 5
		// there), and ATKmax is the value graded against the base ATK in column 9.
		if (gear.gearID < AF.GearCode[11] && gear.gearID >= AF.GearCode[10])
		{
			int kind = gear.ATKmin;
			int bonus = gear.ATKmax;
			int baseAtk = int.Parse(AF.Sys.Gear[gear.gearID][9]);
			int tier = 0;
			// Tier counts whole multiples of the base. With base 10 and bonus 25, bonus is under
			// 30, so tier is 1 and ATKname becomes 30 + 6 + kind.
			if (bonus < baseAtk)
			{
				tier = -1;
			}
			else if (bonus < baseAtk * 2)
			{
				tier = 0;
			}
			else if (bonus < baseAtk * 3)
			{
				tier = 1;
			}
			else if (bonus < baseAtk * 4)
			{
				tier = 2;
			}
			else
			{
				tier = 3;
			}
			if (tier == -1)
			{
				gear.ATKname = 9;
			}
			else
			{
				// Tiers 0 to 3 take blocks of six title slots starting at 30. Index 9 marks a
				// value below base and scores nothing in GearNameGenerater.
				gear.ATKname = 30 + tier * 6 + kind;
			}
			if (gear.magic != 0)
			{
				int baseMatk = int.Parse(AF.Sys.Gear[gear.gearID][10]);
				kind = gear.mATK_min;
				bonus = gear.mATK_max;
				tier = 0;
				// MATK is graded in half-multiples. With base 20 and bonus 45, bonus is under 50,
				// giving tier 2.
				if (bonus < baseMatk)
				{
					tier = -1;
				}
				else if (bonus < baseMatk * 1.5)
				{
					tier = 0;
				}
				else if (bonus < baseMatk * 2)
				{
					tier = 1;
				}
				else if (bonus < baseMatk * 2.5)
				{
					tier = 2;
				}
				else if (bonus < baseMatk * 3)
				{
					tier = 3;
				}
				else
				{
					tier = 4;
				}
				if (tier == -1)
				{
					gear.MATKname = 99;
				}
				else
				{
					// magic is 1-based, so magic 1 lands on the first slot of its tier's block of
					// six.
					gear.MATKname = tier * 6 + gear.magic - 1;
				}
			}
		}
		else
		{
			// Other gear is graded on both the ATKmin and ATKmax ratios. The float casts keep the
			// division from truncating. A lower index is a better title, from 0 down to 8.
			int baseAtk = int.Parse(AF.Sys.Gear[gear.gearID][9]);
			if ((float)gear.ATKmin / baseAtk >= 2f)
			{
				if ((float)gear.ATKmax / baseAtk >= 3f)
				{
					gear.ATKname = 0;
				}
				else if ((float)gear.ATKmax / baseAtk >= 2.5f)
				{
					gear.ATKname = 1;
				}
				else
				{
					gear.ATKname = 2;
				}
			}
			else if ((float)gear.ATKmin / baseAtk >= 1.5f)
			{
				// With base 10, ATKmin 16 and ATKmax 22, the ratios are 1.6 and 2.2, giving title
				// 4.
				if ((float)gear.ATKmax / baseAtk >= 2.5f)
				{
					gear.ATKname = 3;
				}
				else if ((float)gear.ATKmax / baseAtk >= 2f)
				{
					gear.ATKname = 4;
				}
				else
				{
					gear.ATKname = 5;
				}
			}
			else if (gear.ATKmin < baseAtk)
			{
				gear.ATKname = 9;
			}
			else if ((float)gear.ATKmax / baseAtk >= 2f)
			{
				gear.ATKname = 6;
			}
			else if ((float)gear.ATKmax / baseAtk >= 1.5f)
			{
				gear.ATKname = 7;
			}
			else
			{
				gear.ATKname = 8;
			}
			if (gear.magic == 0)
			{
				return;
			}
			int baseMatk = int.Parse(AF.Sys.Gear[gear.gearID][10]);
			// Only mATK_min is graded, with strict comparisons in quarter steps. A ratio of
			// exactly 2 falls to the +18 block, not +24.
			if (gear.mATK_min < baseMatk)
			{
				gear.MATKname = 99;
			}
			else if ((float)gear.mATK_min / baseMatk > 2f)
			{
				gear.MATKname = gear.magic - 1 + 24;
			}
			else if ((float)gear.mATK_min / baseMatk > 1.75f)
			{
				gear.MATKname = gear.magic - 1 + 18;
			}
			else if ((float)gear.mATK_min / baseMatk > 1.5f)
			{
				gear.MATKname = gear.magic - 1 + 12;
			}
			else if ((float)gear.mATK_min / baseMatk > 1.25f)
			{
				gear.MATKname = gear.magic - 1 + 6;
			}
			else
			{
				gear.MATKname = gear.magic - 1;
			}
		}
	}

	/// <summary>
	/// Builds the coloured display name. score sums the quality of both titles, which sets the
	/// colour.
	/// </summary>
	public string GearNameGenerater(GearClass gear)
	{
		string name;
		int score = 0;
		string magicTitle;
		// string.Concat treats a null entry as empty, so gear without magic gets a name that
		// starts with a space.
		if (gear.magic == 0)
		{
			magicTitle = null;
		}
		else if (gear.MATKname == 99)
		{
			// A below-base MATK reads entry 10 of the ATK title table and adds no score.
			magicTitle = AF.Sys.ReadString("Nametitle", "ATK" + AF.Lang[AF.LanguageSetting], 10);
		}
		else
		{
			magicTitle = AF.Sys.ReadString("Nametitle", "MATK" + AF.Lang[AF.LanguageSetting], gear.MATKname);
			// Subtracting the element offset and dividing by 6 recovers the tier. MATKname 14 with
			// magic 3 gives 12 / 6 = 2, adding 3 points.
			score += (gear.MATKname - gear.magic + 1) / 6 + 1;
		}
		if (gear.gearID < AF.GearCode[11] && gear.gearID >= AF.GearCode[10])
		{
			if (gear.ATKname != 9)
			{
				// This recovers the tier from 30 + tier * 6 + kind, so it relies on ATKmin being
				// unchanged since GearNameSetter. Tiers 0 to 3 score 1 to 4.
				score += (gear.ATKname - gear.ATKmin - 30) / 6 + 1;
			}
		}
		else if (gear.ATKname != 9)
		{
			// (9 - ATKname) / 2 is rounded half up: title 0 scores 5, title 4 scores 3 and title 8
			// scores 1.
			score += (int)((9 - gear.ATKname) / 2f + 0.5f);
		}
		name = string.Concat(new string[]
		{
			magicTitle,
			" ",
			AF.Sys.ReadString("Nametitle", "ATK" + AF.Lang[AF.LanguageSetting], gear.ATKname),
			" ",
			AF.Sys.Gear[gear.gearID][1 + AF.LanguageSetting]
		});
		// The highest possible score is 10 (5 + 5), or 9 for gear in the GearCode[10] band, so
		// orange needs strong ATK and MATK titles together.
		if (score >= 8)
		{
			name = "<color=#ff8000ff>" + name + "</color>";
		}
		else if (score >= 6)
		{
			name = "<color=#ffff00ff>" + name + "</color>";
		}
		else if (score >= 4)
		{
			name = "<color=#0000ffff>" + name + "</color>";
		}
		else if (score >= 2)
		{
			name = "<color=#ffffffff>" + name + "</color>";
		}
		else
		{
			name = "<color=#c0c0c0ff>" + name + "</color>";
		}
		return name;
	}

	public float LukRateCalculate(int stuffID)
	{
		// A tutorial value of 4 yields a neutral multiplier of 1.
		if (AF.User.ReadInt("user_data", "tutorial", 0) == 4)
		{
			return 1f;
		}
		float result = 0f;
		int luck = int.Parse(AF.User.Stuff[stuffID][11]);
		// The integer overload excludes its maximum, so the roll is a whole number from 0 to 1999
		// held as a float.
		float roll = UnityEngine.Random.Range(0, 2000);
		int bestBand = 20;
		int goodBand = 200;
		int worstFrom = 1800;
		if (AF.User.Exist("user_data", "BossSkills2", 0))
		{
			int bossSkillLevel = AF.User.ReadInt("user_data", "BossSkills2", 0);
			// BossSkills2 level L multiplies both upper bands by L + 2. Level 1 widens them to 60
			// and 600.
			bestBand *= bossSkillLevel + 2;
			goodBand *= bossSkillLevel + 2;
		}
		// The top band is bestBand plus luck / 5.5 wide, as the bottom band is narrowed by luck / 5.5.
		// With luck 100 and bestBand 20, rolls up to about 38.2 hit the 1.7 to 2 band.
		if (roll <= luck / 5.5f + bestBand)
		{
			result = UnityEngine.Random.Range(1.7f, 2f);
		}
		else if (roll <= (float)luck + goodBand)
		{
			result = UnityEngine.Random.Range(1.3f, 1.5f);
		}
		else if (roll >= worstFrom + luck / 5.5f)
		{
			result = UnityEngine.Random.Range(0f, 0.2f);
		}
		else
		{
			result = UnityEngine.Random.Range(0.85f, 1.15f);
		}
		return result;
	}

	public void ATKcalculate(int gearID, int stuffID, int ItemLevel, float LUKrate, ref int atkmin, ref int atkmax)
	{
		// Type 0 reads stat column 9; type t reads column 1 + 2t, so type 1 reads 3 and type 2
		// reads 5.
		int itemType = int.Parse(AF.Sys.Gear[gearID][0]);
		int statColumn;
		if (itemType == 0)
		{
			statColumn = 9;
		}
		else
		{
			statColumn = 1 + itemType * 2;
		}
		int stat = int.Parse(AF.User.Stuff[stuffID][statColumn]);
		float minFactor;
		float maxFactor;
		switch (ItemLevel)
		{
			case 0:
				minFactor = 0.5f;
				maxFactor = 0.5f;
				break;
			case 1:
				minFactor = 0.75f;
				maxFactor = 0.75f;
				break;
			case 2:
				minFactor = 0.75f;
				maxFactor = 1f;
				break;
			case 3:
				minFactor = 1f;
				maxFactor = 0.75f;
				break;
			default:
				minFactor = 0f;
				maxFactor = 0f;
				break;
		}
		// Each term is truncated separately. With base 20, stat 40, ItemLevel 2 and LUKrate 1,
		// atkmin is 20 + 30 = 50. A column-11 value of 60 then makes atkmax 110. An unknown
		// ItemLevel leaves only the base term.
		atkmin = (int)(float.Parse(AF.Sys.Gear[gearID][9]) * LUKrate) + (int)(stat * minFactor * LUKrate);
		atkmax = atkmin + (int)(float.Parse(AF.User.Stuff[stuffID][11]) * maxFactor * LUKrate);
	}

	public void MATKcalculate(int gearID, int stuffID, int ItemLevel, float LUKrate, ref int Matkmin, ref int Matkmax, int MagicLevel)
	{
		int intStat = int.Parse(AF.User.Stuff[stuffID][7]);
		float minFactor;
		float maxFactor;
		// MagicLevel 0 gives 0.8, 1 gives 1.0 and 2 gives 1.2.
		float magicFactor = MagicLevel * 0.2f + 0.8f;
		switch (ItemLevel)
		{
			case 0:
				minFactor = 0.5f;
				maxFactor = 0.5f;
				break;
			case 1:
				minFactor = 0.75f;
				maxFactor = 0.75f;
				break;
			case 2:
				minFactor = 0.75f;
				maxFactor = 1f;
				break;
			case 3:
				minFactor = 1f;
				maxFactor = 0.75f;
				break;
			default:
				minFactor = 0f;
				maxFactor = 0f;
				break;
		}
		// With base 10, stat 100, ItemLevel 1, LUKrate 1 and MagicLevel 1, Matkmin is 10 +
		// (int)52.5 = 62.
		Matkmin = (int)(float.Parse(AF.Sys.Gear[gearID][10]) * LUKrate) + (int)(intStat * 0.7f * minFactor * LUKrate * magicFactor);
		Matkmax = Matkmin + (int)(float.Parse(AF.User.Stuff[stuffID][11]) * 0.7f * maxFactor * LUKrate * magicFactor);
	}

	public void RingFirstCalculate(int gearID, int stuffID, int ItemLevel, float LUKrate, ref int atkmin, ref int atkmax)
	{
		int itemType = int.Parse(AF.Sys.Gear[gearID][0]);
		int statColumn;
		if (itemType == 0)
		{
			statColumn = 9;
		}
		else
		{
			statColumn = 1 + itemType * 2;
		}
		int stat = int.Parse(AF.User.Stuff[stuffID][statColumn]);
		float minFactor;
		float maxFactor;
		switch (ItemLevel)
		{
			case 0:
				minFactor = 0.05f;
				maxFactor = 0.05f;
				break;
			case 1:
				minFactor = 0.1f;
				maxFactor = 0.1f;
				break;
			case 2:
				minFactor = 0.1f;
				maxFactor = 0.2f;
				break;
			case 3:
				minFactor = 0.2f;
				maxFactor = 0.1f;
				break;
			default:
				minFactor = 0f;
				maxFactor = 0f;
				break;
		}
		// A random 0 to 5 (maximum excluded). GearNameSetter reads it back as the title kind
		// offset.
		atkmin = UnityEngine.Random.Range(0, 6);
		int baseAtk = int.Parse(AF.Sys.Gear[gearID][9]);
		// Both factors are summed and divided by 2.5. Stat 50 at ItemLevel 2 with LUKrate 1 gives
		// 50 * 0.3 / 2.5 = 6, added to the base ATK.
		int statBonus = (int)(stat * (minFactor + maxFactor) * LUKrate / 2.5f);
		atkmax = (int)(baseAtk * LUKrate) + statBonus;
	}

	public void RingSecondCalculate(int gearID, int stuffID, int ItemLevel, float LUKrate, ref int atkmin, ref int atkmax, int MagicLevel)
	{
		int intStat = int.Parse(AF.User.Stuff[stuffID][7]);
		float minFactor;
		float maxFactor;
		switch (ItemLevel)
		{
			case 0:
				minFactor = 0.15f;
				maxFactor = 0.15f;
				break;
			case 1:
				minFactor = 0.3f;
				maxFactor = 0.3f;
				break;
			case 2:
				minFactor = 0.5f;
				maxFactor = 0.5f;
				break;
			case 3:
				minFactor = 0.5f;
				maxFactor = 0.5f;
				break;
			default:
				minFactor = 0f;
				maxFactor = 0f;
				break;
		}
		// atkmin receives a random 0 to 3 (maximum excluded).
		atkmin = UnityEngine.Random.Range(0, 4);
		int baseMatk = int.Parse(AF.Sys.Gear[gearID][10]);
		// intStat / 500 is integer division, so stats under 500 add nothing and the multiplier is just
		// LUKrate.
		float multiplier = intStat / 500 * (minFactor + maxFactor) * LUKrate + 1f * LUKrate;
		// With stat 1000 at ItemLevel 2 and LUKrate 1, the multiplier is 2 * 1.0 + 1 = 3, tripling
		// the base MATK. ItemLevels 2 and 3 give the same result.
		atkmax = (int)(baseMatk * multiplier);
	}

	public void PriceCalculate(ref GearClass gear)
	{
		// Gear in this band starts from column 14 and adds 4 per point that ATKmax and mATK_max
		// exceed their bases. Below-base values subtract.
		if (gear.gearID < AF.GearCode[11] && gear.gearID >= AF.GearCode[10])
		{
			gear.price = int.Parse(AF.Sys.Gear[gear.gearID][14]);
			gear.price += (gear.ATKmax - int.Parse(AF.Sys.Gear[gear.gearID][9])) * 4;
			if (gear.magic != 0)
			{
				gear.price += (gear.mATK_max - int.Parse(AF.Sys.Gear[gear.gearID][10])) * 4;
			}
			// The floor of 1 is applied once, before the boss-skill multiplier. Here the
			// multiplier truncates rather than rounds.
			if (gear.price <= 1)
			{
				gear.price = 1;
			}
			// Level 3 multiplies by 1.5, 2 by 1.3 and 1 by 1.2. Any other stored level, including
			// 0, gets 1.1. A price of 100 at level 3 becomes 150.
			if (AF.User.Exist("user_data", "BossSkills3", 0))
			{
				int bossSkillLevel = AF.User.ReadInt("user_data", "BossSkills3", 0);
				if (bossSkillLevel == 3)
				{
					gear.price = (int)(gear.price * 1.5f);
				}
				else if (bossSkillLevel == 2)
				{
					gear.price = (int)(gear.price * 1.3f);
				}
				else if (bossSkillLevel == 1)
				{
					gear.price = (int)(gear.price * 1.2f);
				}
				else
				{
					gear.price = (int)(gear.price * 1.1f);
				}
			}
		}
		else
		{
			gear.price = 0;
			// Other gear adds 2 per point above base ATK. The floor after this step keeps a low
			// ATK from dragging the MATK part below 1.
			gear.price += int.Parse(AF.Sys.Gear[gear.gearID][14]) + 2 * (gear.ATKmax - int.Parse(AF.Sys.Gear[gear.gearID][9]));
			if (gear.price <= 1)
			{
				gear.price = 1;
			}
			if (gear.magic != 0)
			{
				gear.price += 2 * (gear.mATK_max - int.Parse(AF.Sys.Gear[gear.gearID][10]));
			}
			if (gear.price <= 1)
			{
				gear.price = 1;
			}
			if (AF.User.Exist("user_data", "BossSkills3", 0))
			{
				int bossSkillLevel = AF.User.ReadInt("user_data", "BossSkills3", 0);
				if (bossSkillLevel == 3)
				{
					gear.price = (int)(gear.price * 1.5f + 0.5f);
				}
				else if (bossSkillLevel == 2)
				{
					gear.price = (int)(gear.price * 1.3f + 0.5f);
				}
				else if (bossSkillLevel == 1)
				{
					gear.price = (int)(gear.price * 1.2f + 0.5f);
				}
				else
				{
					gear.price = (int)(gear.price * 1.1f + 0.5f);
				}
			}
			// The crafter bonus is applied after the boss-skill multiplier. A price of 150 from
			// crafter 24 becomes (int)(180 + 0.5) = 180.
			if (gear.crafter == 16)
			{
				gear.price = (int)(gear.price * 1.1f + 0.5f);
			}
			else if (gear.crafter == 24 || gear.crafter == 49 || gear.crafter == 50)
			{
				gear.price = (int)(gear.price * 1.2f + 0.5f);
			}
		}
	}

	public int CostCalculate(int stuffID, int gearID)
	{
		// stuffID 0 costs nothing, whatever the gear.
		if (stuffID == 0)
		{
			return 0;
		}
		int cost = 0;
		// gearID 0 skips this rule. Gear below GearCode[3], or inside the GearCode[11] band, costs
		// five times its base ATK.
		if (gearID != 0 && (gearID < AF.GearCode[3] || (gearID >= AF.GearCode[11] && gearID < AF.GearCode[12])))
		{
			return 5 * int.Parse(AF.Sys.Gear[gearID][9]);
		}
		// Columns 3, 5, 7, 9 and 11 are averaged with integer division. A sum of 250 gives 50,
		// which stuffID 22 reduces to 45.
		for (int i = 1; i <= 5; i++)
		{
			cost += int.Parse(AF.User.Stuff[stuffID][1 + i * 2]);
		}
		cost /= 5;
		if (stuffID == 22)
		{
			cost = (int)(cost * 0.9f + 0.5f);
		}
		else if (stuffID == 55)
		{
			cost = (int)(cost * 1.05f + 0.5f);
		}
		return cost;
	}

	public void MaterialQuantityCalculate(int stuffID, int ItemLevel, float LUKrate, ref int M_normal, ref int M_special)
	{
		int vit = int.Parse(AF.User.Stuff[stuffID][9]);
		M_normal = 1;
		M_special = 0;
		float normalChance = 0f;
		float specialChance = 0f;
		switch (ItemLevel)
		{
			case 0:
				normalChance = 0.1f;
				specialChance = 0.05f;
				break;
			case 1:
				normalChance = 0.2f;
				specialChance = 0.1f;
				break;
			case 2:
				normalChance = 0.4f;
				specialChance = 0.1f;
				break;
			case 3:
				normalChance = 0.2f;
				specialChance = 0.2f;
				break;
		}
		// Chances scale with LUKrate times column 9 over 400. ItemLevel 2 with value 200 and
		// LUKrate 1 gives 0.4 * 0.5 = 0.2. An unknown ItemLevel keeps both chances at 0.
		normalChance = LUKrate * normalChance * vit / 400f;
		specialChance = LUKrate * specialChance * vit / 400f;
		// Two independent rolls, so the result is 1 or 2 normal and 0 or 1 special.
		float roll = UnityEngine.Random.Range(0f, 1f);
		if (roll < normalChance)
		{
			M_normal++;
		}
		roll = UnityEngine.Random.Range(0f, 1f);
		if (roll < specialChance)
		{
			M_special++;
		}
	}

	public int DamageCalculate(StuffClass SC, StuffClass EC, bool critical, bool left)
	{
		int damage = 0;
		int atk;
		if (left)
		{
			// The integer overload excludes its maximum, so ATKmax itself is never rolled unless
			// it equals ATKmin.
			atk = UnityEngine.Random.Range(SC.ATKmin0, SC.ATKmax0);
		}
		else
		{
			atk = UnityEngine.Random.Range(SC.ATKmin1, SC.ATKmax1);
		}
		int def = 0;
		if (EC.Stuff)
		{
			// Stuff targets have defense halved and rounded half up.
			def = (int)(UnityEngine.Random.Range(EC.DEFmin, EC.DEFmax) / 2f + 0.5f);
		}
		else
		{
			def = UnityEngine.Random.Range(EC.DEFmin, EC.DEFmax);
		}
		// Statu 20 outranks Statu 18. Statu 33 stacks on either, so defense can reach four times
		// its roll.
		if (EC.Statu[20] > 0)
		{
			def = (int)(def * 2f);
		}
		else if (EC.Statu[18] > 0)
		{
			def = (int)(def * 1.5f);
		}
		if (EC.Statu[33] > 0)
		{
			def *= 2;
		}
		damage += atk + SC.Attribute[1];
		// Only the first active entry among 29, 30 and 31 applies. It is reset to 0, so it boosts
		// a single hit.
		if (SC.Statu[29] > 0)
		{
			damage *= 2;
			SC.Statu[29] = 0;
		}
		else if (SC.Statu[30] > 0)
		{
			damage = (int)(damage * 2.5f);
			SC.Statu[30] = 0;
		}
		else if (SC.Statu[31] > 0)
		{
			damage *= 3;
			SC.Statu[31] = 0;
		}
		// The floor is 20 to 40 percent of the boosted attack, taken before defense is subtracted.
		int minDamage = (int)(damage * UnityEngine.Random.Range(0.2f, 0.4f));
		// A critical ignores defense and Attribute[4]; StuffID 33 adds a further 10 percent.
		if (critical)
		{
			if (SC.Stuff && SC.StuffID == 33)
			{
				damage = (int)(damage * 1.1f);
			}
		}
		else
		{
			damage -= def + EC.Attribute[4];
		}
		if (damage <= minDamage)
		{
			damage = minDamage;
		}
		// Physical damage is at least 1 even when the floor rounds to 0. The magic part is added
		// on top afterwards.
		if (damage <= 1)
		{
			damage = 1;
		}
		int magic;
		int mATKmin;
		int mATKmax;
		if (left)
		{
			magic = SC.magic0;
			mATKmin = SC.MATKmin0;
			mATKmax = SC.MATKmax0;
		}
		else
		{
			magic = SC.magic1;
			mATKmin = SC.MATKmin1;
			mATKmax = SC.MATKmax1;
		}
		int MATK = UnityEngine.Random.Range(mATKmin, mATKmax);
		int magicDamage = this.MagicMeleeDamageCalculate(SC, EC, magic, MATK);
		return damage + magicDamage;
	}

	/// <summary>
	/// Decrements magic to a 0-based element. Elements pair as (0,1), (2,3), (4,5), and opposite is the
	/// opposing one.
	/// </summary>
	public int MagicDamageCalculat(StuffClass SC, StuffClass EC, int magic, int MATK)
	{
		int damage = 0;
		magic--;
		int opposite;
		if (magic % 2 == 0)
		{
			opposite = magic + 1;
		}
		else
		{
			opposite = magic - 1;
		}
		// ToArray builds new arrays, so the scaling below leaves EC's own resistances unchanged.
		int[] mdefMin = EC.MDEFmin.ToArray();
		int[] mdefMax = EC.MDEFmax.ToArray();
		if (EC.Stuff)
		{
			for (int i = 0; i < 6; i++)
			{
				mdefMin[i] = (int)(mdefMin[i] / 2f);
				mdefMax[i] = (int)(mdefMax[i] / 2f);
			}
		}
		if (EC.Statu[21] > 0)
		{
			for (int i = 0; i < 6; i++)
			{
				mdefMin[i] = (int)(mdefMin[i] * 2f);
				mdefMax[i] = (int)(mdefMax[i] * 2f);
			}
		}
		else if (EC.Statu[19] > 0)
		{
			for (int i = 0; i < 6; i++)
			{
				mdefMin[i] = (int)(mdefMin[i] * 1.5f);
				mdefMax[i] = (int)(mdefMax[i] * 1.5f);
			}
		}
		if (EC.Statu[33] > 0)
		{
			for (int i = 0; i < 6; i++)
			{
				mdefMin[i] *= 2;
				mdefMax[i] *= 2;
			}
		}
		// Skill 246 raises the multiplier on the element opposing the attack from 2 to 4.
		int oppositeMultiplier = 2;
		if (SC.skills.Contains(246))
		{
			oppositeMultiplier = 4;
		}
		int totalMdefMin = 0;
		for (int i = 0; i < 6; i++)
		{
			totalMdefMin += mdefMin[i];
		}
		if (totalMdefMin == 0)
		{
			// With no resistances at all, damage is MATK plus the attacker's Attribute[3] minus
			// the defender's. A negative total is clamped only by the final check.
			int rawDamage = MATK + SC.Attribute[3] - EC.Attribute[3];
			damage += rawDamage;
			if (rawDamage < 0)
			{
				rawDamage = 0;
			}
		}
		else
		{
			// Each resisted element contributes its part, weighted by its share of total minimum
			// resistance. Take MATK 100, resistance 20 in elements 2 and 3, and a 0-based magic of
			// 2. Element 2 gives 80 / 2 * 0.5 = 20 and element 3 gives 80 * 2 * 0.5 = 80,
			// totalling 100.
			for (int element = 0; element < 6; element++)
			{
				if (mdefMin[element] != 0)
				{
					int part = 0;
					if (element == magic)
					{
						part = (MATK + SC.Attribute[3] - UnityEngine.Random.Range(mdefMin[element], mdefMax[element]) - EC.Attribute[3]) / 2;
					}
					else if (element == opposite)
					{
						part = (MATK + SC.Attribute[3] - UnityEngine.Random.Range(mdefMin[element], mdefMax[element]) - EC.Attribute[3]) * oppositeMultiplier;
					}
					else
					{
						part = MATK + SC.Attribute[3] - UnityEngine.Random.Range(mdefMin[element], mdefMax[element]) - EC.Attribute[3];
					}
					if (part < 0)
					{
						part = 0;
					}
					damage += (int)(part * ((float)mdefMin[element] / totalMdefMin));
				}
			}
		}
		// The element modifiers apply one after another, each rounding half up. 100 with skills
		// 311 and 312 becomes 110, then 132.
		if (magic == 0)
		{
			if (SC.skills.Contains(311))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (SC.skills.Contains(312))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(313))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (EC.skills.Contains(314))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(320))
			{
				damage = (int)(damage * 0.8f + 0.5f);
			}
			if (EC.skills.Contains(321))
			{
				damage = (int)(damage * 0.6f + 0.5f);
			}
		}
		else if (magic == 1)
		{
			if (SC.skills.Contains(313))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (SC.skills.Contains(314))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(311))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (EC.skills.Contains(312))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(322))
			{
				damage = (int)(damage * 0.8f + 0.5f);
			}
			if (EC.skills.Contains(323))
			{
				damage = (int)(damage * 0.6f + 0.5f);
			}
			if (SC.Stuff && SC.StuffID == 18)
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
		}
		else if (magic == 2)
		{
			if (SC.skills.Contains(315))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (SC.skills.Contains(316))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(317))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (EC.skills.Contains(318))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(324))
			{
				damage = (int)(damage * 0.8f + 0.5f);
			}
			if (EC.skills.Contains(325))
			{
				damage = (int)(damage * 0.6f + 0.5f);
			}
		}
		else if (magic == 3)
		{
			if (SC.skills.Contains(317))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (SC.skills.Contains(318))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(315))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (EC.skills.Contains(316))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(326))
			{
				damage = (int)(damage * 0.8f + 0.5f);
			}
			if (EC.skills.Contains(327))
			{
				damage = (int)(damage * 0.6f + 0.5f);
			}
		}
		else if (magic == 4 && SC.Stuff && SC.StuffID == 27)
		{
			damage = (int)(damage * 1.2f + 0.5f);
		}
		// Skills 328 and 319 affect only elements 0 to 3. Skill 329 then halves damage from any
		// element.
		if (magic >= 0 && magic <= 3)
		{
			if (EC.skills.Contains(328))
			{
				damage = (int)(damage * 0.7f + 0.5f);
			}
			if (SC.skills.Contains(319))
			{
				damage = (int)(damage * 1.15f + 0.5f);
			}
		}
		if (EC.skills.Contains(329))
		{
			damage = (int)(damage * 0.5f + 0.5f);
		}
		// Only one item effect applies: the attacker's StuffID 53 is checked before the defender's
		// StuffID 20.
		if (SC.Stuff && SC.StuffID == 53)
		{
			damage = (int)(damage * 1.05f + 0.5f);
		}
		else if (EC.Stuff && EC.StuffID == 20)
		{
			damage = (int)(damage * 0.85f + 0.5f);
		}
		if (damage < 0)
		{
			damage = 0;
		}
		return damage;
	}

	/// <summary>
	/// Same as MagicDamageCalculat except that Attribute[3] takes no part, so a weapon hit gains
	/// nothing from INT. The two must be kept in step when edited.
	/// </summary>
	public int MagicMeleeDamageCalculate(StuffClass SC, StuffClass EC, int magic, int MATK)
	{
		int damage = 0;
		magic--;
		int opposite;
		if (magic % 2 == 0)
		{
			opposite = magic + 1;
		}
		else
		{
			opposite = magic - 1;
		}
		int[] mdefMin = EC.MDEFmin.ToArray();
		int[] mdefMax = EC.MDEFmax.ToArray();
		if (EC.Stuff)
		{
			for (int i = 0; i < 6; i++)
			{
				mdefMin[i] = (int)(mdefMin[i] / 2f);
				mdefMax[i] = (int)(mdefMax[i] / 2f);
			}
		}
		if (EC.Statu[21] > 0)
		{
			for (int i = 0; i < 6; i++)
			{
				mdefMin[i] = (int)(mdefMin[i] * 2f);
				mdefMax[i] = (int)(mdefMax[i] * 2f);
			}
		}
		else if (EC.Statu[19] > 0)
		{
			for (int i = 0; i < 6; i++)
			{
				mdefMin[i] = (int)(mdefMin[i] * 1.5f);
				mdefMax[i] = (int)(mdefMax[i] * 1.5f);
			}
		}
		if (EC.Statu[33] > 0)
		{
			for (int i = 0; i < 6; i++)
			{
				mdefMin[i] *= 2;
				mdefMax[i] *= 2;
			}
		}
		int oppositeMultiplier = 2;
		if (SC.skills.Contains(246))
		{
			oppositeMultiplier = 4;
		}
		int totalMdefMin = 0;
		for (int i = 0; i < 6; i++)
		{
			totalMdefMin += mdefMin[i];
		}
		if (totalMdefMin == 0)
		{
			// With no resistances, the melee case passes MATK through without either Attribute[3].
			int rawDamage = MATK;
			damage += rawDamage;
			if (rawDamage < 0)
			{
				rawDamage = 0;
			}
		}
		else
		{
			for (int element = 0; element < 6; element++)
			{
				if (mdefMin[element] != 0)
				{
					int part = 0;
					if (element == magic)
					{
						// Here, unlike the spell version, Attribute[3] is left out.
						part = (MATK - UnityEngine.Random.Range(mdefMin[element], mdefMax[element])) / 2;
					}
					else if (element == opposite)
					{
						part = (MATK - UnityEngine.Random.Range(mdefMin[element], mdefMax[element])) * oppositeMultiplier;
					}
					else
					{
						part = MATK - UnityEngine.Random.Range(mdefMin[element], mdefMax[element]);
					}
					if (part < 0)
					{
						part = 0;
					}
					damage += (int)(part * ((float)mdefMin[element] / totalMdefMin));
				}
			}
		}
		// Element and item modifiers from here on match MagicDamageCalculat, in the same order.
		if (magic == 0)
		{
			if (SC.skills.Contains(311))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (SC.skills.Contains(312))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(313))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (EC.skills.Contains(314))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(320))
			{
				damage = (int)(damage * 0.8f + 0.5f);
			}
			if (EC.skills.Contains(321))
			{
				damage = (int)(damage * 0.6f + 0.5f);
			}
		}
		else if (magic == 1)
		{
			if (SC.skills.Contains(313))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (SC.skills.Contains(314))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(311))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (EC.skills.Contains(312))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(322))
			{
				damage = (int)(damage * 0.8f + 0.5f);
			}
			if (EC.skills.Contains(323))
			{
				damage = (int)(damage * 0.6f + 0.5f);
			}
			if (SC.Stuff && SC.StuffID == 18)
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
		}
		else if (magic == 2)
		{
			if (SC.skills.Contains(315))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (SC.skills.Contains(316))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(317))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (EC.skills.Contains(318))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(324))
			{
				damage = (int)(damage * 0.8f + 0.5f);
			}
			if (EC.skills.Contains(325))
			{
				damage = (int)(damage * 0.6f + 0.5f);
			}
		}
		else if (magic == 3)
		{
			if (SC.skills.Contains(317))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (SC.skills.Contains(318))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(315))
			{
				damage = (int)(damage * 1.1f + 0.5f);
			}
			if (EC.skills.Contains(316))
			{
				damage = (int)(damage * 1.2f + 0.5f);
			}
			if (EC.skills.Contains(326))
			{
				damage = (int)(damage * 0.8f + 0.5f);
			}
			if (EC.skills.Contains(327))
			{
				damage = (int)(damage * 0.6f + 0.5f);
			}
		}
		else if (magic == 4 && SC.Stuff && SC.StuffID == 27)
		{
			damage = (int)(damage * 1.2f + 0.5f);
		}
		if (magic >= 0 && magic <= 3)
		{
			if (EC.skills.Contains(328))
			{
				damage = (int)(damage * 0.7f + 0.5f);
			}
			if (SC.skills.Contains(319))
			{
				damage = (int)(damage * 1.15f + 0.5f);
			}
		}
		if (EC.skills.Contains(329))
		{
			damage = (int)(damage * 0.5f + 0.5f);
		}
		if (SC.Stuff && SC.StuffID == 53)
		{
			damage = (int)(damage * 1.05f + 0.5f);
		}
		else if (EC.Stuff && EC.StuffID == 20)
		{
			damage = (int)(damage * 0.85f + 0.5f);
		}
		if (damage < 0)
		{
			damage = 0;
		}
		return damage;
	}

	public bool CriticalCauculate(StuffClass SC)
	{
		// roll is 0 to 99. StuffID 30 or 56 multiplies it by 1.1, so fewer rolls fall under the
		// threshold.
		float roll = UnityEngine.Random.Range(0, 100);
		if (SC.Stuff && (SC.StuffID == 30 || SC.StuffID == 56))
		{
			roll *= 1.1f;
		}
		// The threshold is Attribute[5] / 11; 220 gives 20, so rolls 0 to 19 return true.
		return roll < SC.Attribute[5] / 11f;
	}

	public bool MissCalculate(StuffClass provider, StuffClass receiver, int rate)
	{
		if (receiver.Stuff && (receiver.StuffID == 35 || receiver.StuffID == 56))
		{
			rate = (int)(rate * 0.9f);
		}
		// Returns true when the roll falls within hitChance. With accuracy 40 + 40 * 0.25 = 50,
		// receiver Attribute[2] 100 (evasion 50) and rate 90, the chance is 0.9.
		float accuracy = provider.Attribute[2] + provider.Attribute[5] * 0.25f;
		float evasion = receiver.Attribute[2] * 0.5f;
		float hitChance = accuracy / evasion * rate / 100f;
		float roll = UnityEngine.Random.Range(0f, 1f);
		return roll <= hitChance;
	}

	public bool AttackFirst(StuffClass Mystuff, StuffClass Myenemy)
	{
		// Attribute[2] plus a random 0 to Attribute[5] inclusive, because of the +1 on the
		// exclusive maximum. Ties go to Mystuff.
		float myInitiative = (float)Mystuff.Attribute[2] + UnityEngine.Random.Range(0, Mystuff.Attribute[5] + 1);
		float enemyInitiative = (float)Myenemy.Attribute[2] + UnityEngine.Random.Range(0, Myenemy.Attribute[5] + 1);
		return myInitiative >= enemyInitiative;
	}

	public int Exp(int level)
	{
		// level² / 200, rounded half up and clamped to 1..1500. Level 100 gives 50, and the cap
		// holds from level 548 up.
		int exp = (int)(level * (level / 200f) + 0.5f);
		if (exp < 1)
		{
			exp = 1;
		}
		else if (exp > 1500)
		{
			exp = 1500;
		}
		return exp;
	}

	public int HPEXP(int level)
	{
		// level² / 1000 is rounded, then integer-divided by 5 and clamped to 1..300. Level 100
		// gives 10, then 2.
		int exp = (int)(level * (level / 1000f) + 0.5f);
		exp /= 5;
		if (exp < 1)
		{
			exp = 1;
		}
		else if (exp > 300)
		{
			exp = 300;
		}
		return exp;
	}

	public int JP(int JP, int growLv)
	{
		if (growLv == 0)
		{
			return 0;
		}
		// JP scales with the square of growLv: JP 10 at growLv 3 gives 90.
		return JP * (growLv * growLv);
	}

	public int GearCode(int gearID)
	{
		int band = 0;
		// Returns the index i whose range [GearCode[i], GearCode[i+1]) holds gearID. The loop
		// never breaks, so the last matching range wins. An ID outside every range returns 0.
		for (int i = 0; i < AF.GearCode.Length - 1; i++)
		{
			if (gearID >= AF.GearCode[i] && gearID < AF.GearCode[i + 1])
			{
				band = i;
			}
		}
		return band;
	}
}
