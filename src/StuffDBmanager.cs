/*
 * Builds the combat record (StuffClass) either for a worker, from its AF.User.Stuff row and
 * equipped gear, or for an enemy, from the "enemy" table, and can copy one record into another.
 * For a worker, PutDBinStuff reads base stats and skills. CalculateATKDEF then sets weapon attack
 * and armor defense, GetRingAttribute adds the ring, GetSkillAttribute applies skill and worker
 * bonuses, and CheckShield marks shield hands; each step builds on the values the earlier ones
 * left. Gear is shared through AF.User.Onuse, indexed StuffID*5 + slot: 0 left hand, 1 right hand,
 * 2 and 3 armor, 4 ring. Enemies skip the gear steps and take fixed values from their row.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class StuffDBmanager : MonoBehaviour
{
	#region StuffDatabaseMnaager
	/// <summary>
	/// Fills Stuff for worker stuffID. Every helper edits the same record through ref, so the order
	/// of calls below is the order in which bonuses stack.
	/// </summary>
	public void PutDBinStuff(ref StuffClass Stuff, int stuffID)
	{
		Stuff.StuffID = stuffID;
		
		List<string> mystuff = AF.User.Stuff[stuffID];
		// Name carries a green rich-text colour tag for display; PlainName keeps the bare text
		// from column 0.
		Stuff.Name = "<color=#00ff00ff>" + mystuff[0] + "</color>";
		Stuff.PlainName = mystuff[0];
		
		Stuff.HP = int.Parse(mystuff[1]);
		// Reads columns 1, 3, 5, 7, 9 and 11 into Attribute[0..5], so s = 2 reads column 5, and s
		// = 0 reads column 1, the same column as HP. Attribute_o holds these base values, since
		// the later steps only change Attribute.
		for (int s = 0; s <= 5; s++)
			{
			Stuff.Attribute[s] = int.Parse(mystuff[s * 2  + 1].ToString());
			Stuff.Attribute_o[s] = Stuff.Attribute[s];
			}
		Stuff.skills = StuffSkills(stuffID);
		// Set before the skill pass, whose worker bonuses (37, 38, 57) check it.
		Stuff.Stuff = true;
	
		// The order matters: the ring step compares its element against magic0/magic1 set by the
		// weapons here, and the skill multipliers scale the attack values already set.
		CalculateATKDEF(ref Stuff);//看裝備有沒有影響攻守數值
		GetRingAttribute(ref Stuff);//看裝備有沒有影響數值
		GetSkillAttribute(ref Stuff);
		// Clears every Statu entry so earlier values don't remain.
		for (int x = 0; x < Stuff.Statu.Length; x++)
		{ Stuff.Statu[x] = 0; }
		
		Stuff.skill269 = false;		//魔力附加
		// Runs after the ring step, so a shield's element overwrites magic0/magic1 only after the
		// ring has been compared against the weapon elements.
		CheckShield(ref Stuff);
		Stuff.steal = false;
	}
	
	/// <summary>
	/// Builds an enemy from its row in the "enemy" table. Columns 13 to 17 give fixed weapon,
	/// defense and element values, and each min/max pair gets the same number.
	/// </summary>
	public void PutDBinEnemy(ref StuffClass Enemy, int EnemyID)
	{
		Enemy.StuffID = EnemyID;
		
		List<string> mystuff = AF.Sys.ReadLine("enemy", EnemyID, 30);
		// The name column is offset by AF.LanguageSetting, so setting 0 reads column 1; enemies
		// get a red colour tag where workers get green.
		Enemy.Name = "<color=#ff0000ff>" +mystuff[AF.LanguageSetting + 1]+ "</color>";
		Enemy.HP = int.Parse(mystuff[18]);		//18生命
		for (int s = 0; s <= 5; s++)
		{
			// Columns 18 to 23 go to Attribute[0..5], so Attribute[0] reads the same column as HP.
			Enemy.Attribute[s] = int.Parse(mystuff[18 + s ]);
			Enemy.Attribute_o[s] = Enemy.Attribute[s];
		}
		//武器
		Enemy.ATKmin0 = int.Parse(mystuff[13]);
		Enemy.ATKmax0 = Enemy.ATKmin0;
		Enemy.DEFmin = int.Parse(mystuff[14]);
		Enemy.DEFmax=Enemy.DEFmin;
		Enemy.magic0 = int.Parse(mystuff[15]);
		Enemy.MATKmin0 = int.Parse(mystuff[16]);
		Enemy.MATKmax0 = Enemy.MATKmin0;
		Enemy.MDEFmin = new List<int>();
		Enemy.MDEFmax = new List<int>();
		// Only the slot for the enemy's element gets column 17. With magic0 = 3 the value goes to
		// index 2; with magic0 = 0 no index matches, so all six stay 0.
		for (int s = 0; s < 6; s++)
		{
			if (s == Enemy.magic0-1)
			{
				int DEF = int.Parse(mystuff[17]);
				Enemy.MDEFmin.Add(DEF);
				Enemy.MDEFmax.Add(DEF);
			}
			else
			{ 
				Enemy.MDEFmin.Add(0);
				Enemy.MDEFmax.Add(0);
			}
		}
		Enemy.skills = new List<int>();
		// Skill columns 24 to 28; an empty cell becomes 999, so the list holds five entries before
		// the additions below.
		for (int s = 0; s < 5; s++)
		{
			if (!string.IsNullOrEmpty(mystuff[24+s]))
			{Enemy.skills.Add(int.Parse(mystuff[24 + s]));}
			else
			{ Enemy.skills.Add(999); }
		}
		// SkillRate is set from column 29 before GetSkillAttribute runs, so skills 207 and 209 add
		// to this value.
		Enemy.SkillRate = float.Parse(mystuff[29]);
		for (int x = 0; x < Enemy.Statu.Length; x++)
		{ Enemy.Statu[x] = 0; }
		
		// Enemies skip gear and ring steps; with Stuff false GetSkillAttribute also skips the
		// skills that read a worker's Onuse slots.
		Enemy.Stuff = false;
		GetSkillAttribute(ref Enemy);
		
		Enemy.skill269 = false;								//魔力附加
		Enemy.LeftShield = false;
		Enemy.RightShield = false;
		Enemy.steal = false;

		// These are added after the stat pass, so they cannot change the stats above. Enemy IDs
		// from 78 up get 205, and 178 also gets 242.
		if (EnemyID >= 78)
		{ 
			Enemy.skills.Add(205);
			if (EnemyID == 178)
			{ Enemy.skills.Add(242); }
		}
	}
	/// <summary>
	/// Copies the battle fields of o into n. skills, the MDEF lists and the Statu array are
	/// assigned as references, so n and o share them afterward and a change through one shows in
	/// the other. PlainName, Stuff, the shield flags, steal and skill269 are not copied.
	/// </summary>
	public void PutSCinSC(ref StuffClass n, StuffClass o)
	{ 
		n.StuffID = o.StuffID;
		n.Name = o.Name;
		n.HP = o.HP;
		n.Attribute = o.Attribute;
		n.Attribute_o = o.Attribute_o;
		n.skills = o.skills;
		
		//武器
		n.ATKmax0 = o.ATKmax0;
		n.ATKmax1 = o.ATKmax1;
		n.ATKmin0 = o.ATKmin0;                    							
		n.ATKmin1 = o.ATKmin1;                       
		n.DEFmin = o.DEFmin;
		n.DEFmax = o.DEFmax;
		n.magic0 = o.magic0;
		n.magic1 = o.magic1;
		n.MATKmax0 = o.MATKmax0;
		n.MATKmax1 = o.MATKmax1;
		n.MATKmin0 = o.MATKmin0;
		n.MATKmin1 = o.MATKmin1;
		n.MDEFmin = o.MDEFmin;
		n.MDEFmax = o.MDEFmax;
		
		n.AttackRate = o.AttackRate;
		n.SkillRate = o.SkillRate;
		n.Statu = o.Statu;
	}
	
	/// <summary>
	/// Returns the five skill IDs in columns 13 to 17 of the worker row. Each cell must parse as an
	/// integer, since no empty-cell fallback like the enemy's 999 is applied here.
	/// </summary>
	public List<int> StuffSkills(int stuffID)
	{
		List<string> mystuff = AF.User.Stuff[stuffID];
		List<int> li = new List<int>();
		for (int s = 0; s < 5; s++)
			{
			li.Add(int.Parse(mystuff[13 + s]));
			}
		return li;
	}
	
	/// <summary>
	/// Sets weapon attack and adds armor defense from the four gear slots. The MDEF lists are
	/// rebuilt as six zeros, one per element 1 to 6, but DEFmin and DEFmax are added to, so they
	/// start from whatever the record already held.
	/// </summary>
	public void CalculateATKDEF(ref StuffClass Stuff)
	{
		int StuffID = Stuff.StuffID;
		int geartype = 0;
		Stuff.MDEFmin = new List<int>();
		Stuff.MDEFmax = new List<int>();
		for (int s = 0; s < 6; s++)
		{
			Stuff.MDEFmin.Add(0);
			Stuff.MDEFmax.Add(0);
		}
		//左武器
		if (AF.User.Onuse[StuffID*5] != null)
		{
			List<string> mygear = AF.User.Onuse[StuffID*5];
			// Column 0 is the gear code. Codes from GearCode[3] up to but not including
			// GearCode[7] count as weapons; any other code in this hand is treated as defensive
			// gear.
			geartype = int.Parse(mygear[0]);
			if (geartype >= AF.GearCode[3] && geartype < AF.GearCode[7])
			{
				// A weapon replaces the left-hand attack range (columns 3 and 4). A positive
				// element in column 5 also sets magic0 and the magic attack range from columns 6
				// and 7.
				Stuff.ATKmin0 = int.Parse(mygear[3]);
				Stuff.ATKmax0 = int.Parse(mygear[4]);
				if (int.Parse(mygear[5]) > 0)
				{
					Stuff.magic0 = int.Parse(mygear[5]);
					Stuff.MATKmin0 = int.Parse(mygear[6]);
					Stuff.MATKmax0 = int.Parse(mygear[7]);
				}
			}
			else
			{
				// Non-weapon gear in a hand adds its defense. Its element indexes MDEF at element
				// minus one, so element 2 with column 6 = 5 raises MDEFmin[1] by 5.
				Stuff.DEFmin += int.Parse(mygear[3]);
				Stuff.DEFmax += int.Parse(mygear[4]);
				if (int.Parse(mygear[5]) > 0)
				{
					int tempS = int.Parse(mygear[5]);
					Stuff.MDEFmin[tempS - 1] += int.Parse(mygear[6]);
					Stuff.MDEFmax[tempS - 1] += int.Parse(mygear[7]);
				}
			}        
		}
		//右武器
		if (AF.User.Onuse[StuffID*5+1] != null)
		{
			List<string> mygear = AF.User.Onuse[StuffID*5+1];
			geartype = int.Parse(mygear[0]);
			if (geartype >= AF.GearCode[3] && geartype < AF.GearCode[7])
			{
				// Same rule for the right hand, writing the fields ending in 1.
				Stuff.ATKmin1 = int.Parse(mygear[3]);
				Stuff.ATKmax1 = int.Parse(mygear[4]);
				if (int.Parse(mygear[5]) > 0)
				{
					Stuff.magic1 = int.Parse(mygear[5]);
					Stuff.MATKmin1 = int.Parse(mygear[6]);
					Stuff.MATKmax1 = int.Parse(mygear[7]);
				}
			}
			else
			{
				Stuff.DEFmin += int.Parse(mygear[3]);
				Stuff.DEFmax += int.Parse(mygear[4]);
				if (int.Parse(mygear[5]) > 0)
				{
					int tempS = int.Parse(mygear[5]);
					Stuff.MDEFmin[tempS - 1] += int.Parse(mygear[6]);
					Stuff.MDEFmax[tempS - 1] += int.Parse(mygear[7]);
				}
			}
		}

		// Slots 2 and 3 are not checked for a gear code: they only add defense.
		if (AF.User.Onuse[StuffID*5 + 2] != null)
		{
			List<string> mygear = AF.User.Onuse[StuffID*5+2];
			Stuff.DEFmin += int.Parse(mygear[3]);
			Stuff.DEFmax += int.Parse(mygear[4]);
			if (int.Parse(mygear[5]) > 0)
			{
				int tempS = int.Parse(mygear[5]);
				Stuff.MDEFmin[tempS - 1] += int.Parse(mygear[6]);
				Stuff.MDEFmax[tempS - 1] += int.Parse(mygear[7]);
			}
		}
		if (AF.User.Onuse[StuffID*5 + 3] != null)
		{
			List<string> mygear = AF.User.Onuse[StuffID*5+3];
			Stuff.DEFmin += int.Parse(mygear[3]);
			Stuff.DEFmax += int.Parse(mygear[4]);
			if (int.Parse(mygear[5]) > 0)
			{
				int tempS = int.Parse(mygear[5]);
				Stuff.MDEFmin[tempS - 1] += int.Parse(mygear[6]);
				Stuff.MDEFmax[tempS - 1] += int.Parse(mygear[7]);
			}
		}
	}
	
	/// <summary>
	/// Applies the ring in slot 4. Column 3 picks which Attribute index gets column 4 added, and a
	/// positive element in column 5 adds an effect chosen by column 6.
	/// </summary>
	public void GetRingAttribute(ref StuffClass Stuff)//更改數值
	{
		//戒指
		if (AF.User.Onuse[Stuff.StuffID*5+4] != null)//如果有戒指
		{
			List<string> mygear = AF.User.Onuse[Stuff.StuffID*5+4];
			int HowType = int.Parse(mygear[3]);
			Stuff.Attribute[HowType] += int.Parse(mygear[4]);//數值

			if (int.Parse(mygear[5]) > 0)//如果有魔力
			{
				int MyElement = int.Parse(mygear[5]);//魔力
				int Affect = int.Parse(mygear[6]);//0:攻 1:攻% 2:防 3:防%
				int Value = int.Parse(mygear[7]);//數值

				// Affect values outside 0 to 3 change nothing. Attack effects only touch hands
				// whose magic0 or magic1 equals the ring element; defense effects always hit MDEF
				// at element minus one.
				switch (Affect)
				{
					case 0:
						if (Stuff.magic0 == MyElement)
						{
							Stuff.MATKmin0 = Stuff.MATKmin0 + Value;
							Stuff.MATKmax0 = Stuff.MATKmax0 + Value;
						}
						if (Stuff.magic1 == MyElement)
						{
							Stuff.MATKmin1 = Stuff.MATKmin1 + Value;
							Stuff.MATKmax1 = Stuff.MATKmax1 + Value;
						}
						break;
					case 1:
						if (Stuff.magic0 == MyElement)
						{
							// Percent effects scale and then truncate: MATKmin0 = 40 with Value =
							// 25 gives 40 * 1.25 = 50, and 15 with Value = 25 gives 18 after
							// truncating 18.75.
							Stuff.MATKmin0 = (int)(Stuff.MATKmin0 * (1+Value/100f));
							Stuff.MATKmax0 = (int)(Stuff.MATKmax0 * (1 + Value / 100f));
						}
						if (Stuff.magic1 == MyElement)
						{
							Stuff.MATKmin1 = (int)(Stuff.MATKmin1 * (1 + Value / 100f));
							Stuff.MATKmax1 = (int)(Stuff.MATKmax1 * (1 + Value / 100f));
						}
						break;
					case 2:
						Stuff.MDEFmin[MyElement - 1] += Value;
						Stuff.MDEFmax[MyElement - 1] += Value;
						break;
					case 3:
						// Percent defense only scales what gear already gave this element, so an
						// element at 0 stays 0.
						Stuff.MDEFmin[MyElement - 1] = (int)(Stuff.MDEFmin[MyElement - 1] * (1 + Value / 100f));
						Stuff.MDEFmax[MyElement - 1] = (int)(Stuff.MDEFmax[MyElement - 1] * (1 + Value / 100f));
						break;
				}
			}
		}
	}
	
	/// <summary>
	/// Applies skill and worker-specific bonuses one check after another, so when several apply
	/// they stack in the order written. Checks that also require Stuff read the worker's Onuse gear
	/// slots and run only for workers; the rest also run for enemies.
	/// </summary>
	public void GetSkillAttribute(ref StuffClass Stuff)
	{

		// Skill 203 multiplies left-hand attack by 1.5, truncated, so 21 becomes 31. It needs
		// left-hand gear with a code below GearCode[7], metal type 1 in column 16 of AF.Sys.Gear,
		// and an empty right hand.
		if (Stuff.skills.Contains(203) && Stuff.Stuff)
		{
			if (AF.User.Onuse[Stuff.StuffID * 5] != null)
			{
				int gearmaterial = int.Parse(AF.User.Onuse[Stuff.StuffID * 5][0]);
				if (gearmaterial < AF.GearCode[7])
				{
					int metalType = int.Parse(AF.Sys.Gear[gearmaterial][16]);//metalType: 1 fe 2 ag 3 au
					if (metalType == 1)
					{
						if (AF.User.Onuse[Stuff.StuffID * 5 + 1] == null)
						{
							Stuff.ATKmin0 = (int)(Stuff.ATKmin0 * 1.5f);
							Stuff.ATKmax0 = (int)(Stuff.ATKmax0 * 1.5f);
						}
					}
				}
			}
		}

		// Worker 37 gets 1.1 times attack on each hand holding metal type 2 gear; the ATKmin > 0
		// test skips hands with no attack value.
		if (Stuff.StuffID == 37 && Stuff.Stuff)
		{
			if (Stuff.ATKmin0 > 0)
			{
				if (AF.User.Onuse[Stuff.StuffID * 5] != null)
				{int metalType = int.Parse(AF.Sys.Gear[int.Parse(AF.User.Onuse[Stuff.StuffID * 5][0])][16]);
					if (metalType == 2 )
					{
						Stuff.ATKmin0 = (int)(Stuff.ATKmin0 * 1.1f);
						Stuff.ATKmax0 = (int)(Stuff.ATKmax0 * 1.1f);
					}
				}

			}
			if (Stuff.ATKmin1 > 0)
			{
				if (AF.User.Onuse[Stuff.StuffID * 5+1] != null)
				{int metalType = int.Parse(AF.Sys.Gear[int.Parse(AF.User.Onuse[Stuff.StuffID * 5+1][0])][16]);
					if (metalType == 2 )
					{
						Stuff.ATKmin1 = (int)(Stuff.ATKmin1 * 1.1f);
						Stuff.ATKmax1 = (int)(Stuff.ATKmax1 * 1.1f);
					}
				}

			}
		}

		// Worker 57 gets the same bonus for metal type 1 gear.
		if (Stuff.StuffID == 57 && Stuff.Stuff)
		{
			if (Stuff.ATKmin0 > 0)
			{
				if (AF.User.Onuse[Stuff.StuffID * 5] != null)
				{int metalType = int.Parse(AF.Sys.Gear[int.Parse(AF.User.Onuse[Stuff.StuffID * 5][0])][16]);
					if (metalType == 1 )
					{
						Stuff.ATKmin0 = (int)(Stuff.ATKmin0 * 1.1f);
						Stuff.ATKmax0 = (int)(Stuff.ATKmax0 * 1.1f);
					}
				}

			}
			if (Stuff.ATKmin1 > 0)
			{
				if (AF.User.Onuse[Stuff.StuffID * 5+1] != null)
				{int metalType = int.Parse(AF.Sys.Gear[int.Parse(AF.User.Onuse[Stuff.StuffID * 5+1][0])][16]);
					if (metalType == 1 )
					{
						Stuff.ATKmin1 = (int)(Stuff.ATKmin1 * 1.1f);
						Stuff.ATKmax1 = (int)(Stuff.ATKmax1 * 1.1f);
					}
				}

			}
		}

		if (Stuff.skills.Contains(207))
		{
			Stuff.SkillRate += 1;
		}
		if (Stuff.skills.Contains(208))
		{
			Stuff.AttackRate += 2;
		}
		if (Stuff.skills.Contains(209))
		{
			Stuff.SkillRate += 2;
		}
		// Checked after 208, so 210 leaves AttackRate at 0 even when 208 is present.
		if (Stuff.skills.Contains(210))
		{
			Stuff.AttackRate = 0;
		}
		// Skills 211 to 213 scale both hands and round to the nearest integer by adding 0.5 before
		// truncating. They compound: with both 211 and 212, an ATK of 10 becomes 11, then 13.2 +
		// 0.5 truncates to 13.
		if (Stuff.skills.Contains(211))
		{
			Stuff.ATKmin0 = (int)(Stuff.ATKmin0 * 1.1f + 0.5f);
			Stuff.ATKmax0 = (int)(Stuff.ATKmax0 * 1.1f + 0.5f);
			Stuff.ATKmin1 = (int)(Stuff.ATKmin1 * 1.1f + 0.5f);
			Stuff.ATKmax1 = (int)(Stuff.ATKmax1 * 1.1f + 0.5f);
		}
		if (Stuff.skills.Contains(212))
		{
			Stuff.ATKmin0 = (int)(Stuff.ATKmin0 * 1.2f + 0.5f);
			Stuff.ATKmax0 = (int)(Stuff.ATKmax0 * 1.2f + 0.5f);
			Stuff.ATKmin1 = (int)(Stuff.ATKmin1 * 1.2f + 0.5f);
			Stuff.ATKmax1 = (int)(Stuff.ATKmax1 * 1.2f + 0.5f);
		}
		if (Stuff.skills.Contains(213))
		{
			Stuff.ATKmin0 = (int)(Stuff.ATKmin0 * 1.3f + 0.5f);
			Stuff.ATKmax0 = (int)(Stuff.ATKmax0 * 1.3f + 0.5f);
			Stuff.ATKmin1 = (int)(Stuff.ATKmin1 * 1.3f + 0.5f);
			Stuff.ATKmax1 = (int)(Stuff.ATKmax1 * 1.3f + 0.5f);
		}
		// Skills 214 to 216 give 1.1, 1.2 and 1.3 times attack to hands holding metal type 2 gear.
		// They truncate without rounding and stack on top of 211 to 213.
		if (Stuff.skills.Contains(214) && Stuff.Stuff)
		{
			if (Stuff.ATKmin0 > 0)
			{
				if (AF.User.Onuse[Stuff.StuffID * 5] != null)
				{int metalType = int.Parse(AF.Sys.Gear[int.Parse(AF.User.Onuse[Stuff.StuffID * 5][0])][16]);
					if (metalType == 2 )
					{
						Stuff.ATKmin0 = (int)(Stuff.ATKmin0 * 1.1f);
						Stuff.ATKmax0 = (int)(Stuff.ATKmax0 * 1.1f);
					}
				}

			}
			if (Stuff.ATKmin1 > 0)
			{
				if (AF.User.Onuse[Stuff.StuffID * 5+1] != null)
				{int metalType = int.Parse(AF.Sys.Gear[int.Parse(AF.User.Onuse[Stuff.StuffID * 5+1][0])][16]);
					if (metalType == 2 )
					{
						Stuff.ATKmin1 = (int)(Stuff.ATKmin1 * 1.1f);
						Stuff.ATKmax1 = (int)(Stuff.ATKmax1 * 1.1f);
					}
				}

			}
		}
		if (Stuff.skills.Contains(215) && Stuff.Stuff)
		{
			if (Stuff.ATKmin0 > 0)
			{
				if (AF.User.Onuse[Stuff.StuffID * 5] != null)
				{int metalType = int.Parse(AF.Sys.Gear[int.Parse(AF.User.Onuse[Stuff.StuffID * 5][0])][16]);
					if (metalType == 2 )
					{
						Stuff.ATKmin0 = (int)(Stuff.ATKmin0 * 1.2f);
						Stuff.ATKmax0 = (int)(Stuff.ATKmax0 * 1.2f);
					}
				}

			}
			if (Stuff.ATKmin1 > 0)
			{
				if (AF.User.Onuse[Stuff.StuffID * 5+1] != null)
				{int metalType = int.Parse(AF.Sys.Gear[int.Parse(AF.User.Onuse[Stuff.StuffID * 5+1][0])][16]);
					if (metalType == 2 )
					{
						Stuff.ATKmin1 = (int)(Stuff.ATKmin1 * 1.2f);
						Stuff.ATKmax1 = (int)(Stuff.ATKmax1 * 1.2f);
					}
				}

			}
		}
		if (Stuff.skills.Contains(216) && Stuff.Stuff)
		{
			if (Stuff.ATKmin0 > 0)
			{
				if (AF.User.Onuse[Stuff.StuffID * 5] != null)
				{int metalType = int.Parse(AF.Sys.Gear[int.Parse(AF.User.Onuse[Stuff.StuffID * 5][0])][16]);
					if (metalType == 2 )
					{
						Stuff.ATKmin0 = (int)(Stuff.ATKmin0 * 1.3f);
						Stuff.ATKmax0 = (int)(Stuff.ATKmax0 * 1.3f);
					}
				}

			}
			if (Stuff.ATKmin1 > 0)
			{
				if (AF.User.Onuse[Stuff.StuffID * 5+1] != null)
				{int metalType = int.Parse(AF.Sys.Gear[int.Parse(AF.User.Onuse[Stuff.StuffID * 5+1][0])][16]);
					if (metalType == 2 )
					{
						Stuff.ATKmin1 = (int)(Stuff.ATKmin1 * 1.3f);
						Stuff.ATKmax1 = (int)(Stuff.ATKmax1 * 1.3f);
					}
				}

			}
		}
		// Skill 226 halves defense and raises Attribute[1] and Attribute[2] by a quarter, all
		// truncated: DEF 7 becomes 3 and an attribute of 50 becomes 62.
		if (Stuff.skills.Contains(226))
		{
			Stuff.DEFmin = (int)(Stuff.DEFmin * 0.5f);
			Stuff.DEFmax = (int)(Stuff.DEFmax * 0.5f);
			Stuff.Attribute[2] = (int)(Stuff.Attribute[2] * 1.25f);
			Stuff.Attribute[1] = (int)(Stuff.Attribute[1] * 1.25f);
		}
		// Worker 38 and skills 252 to 254 add 10%, 5%, 10% and 15% of the defense of each hand
		// item with a gear code at or above GearCode[7], the same test CheckShield uses. Each
		// value truncates separately, so column 3 = 25 at 15% adds 3, and any value under 10 at
		// 10% adds 0.
		if (Stuff.StuffID==38&&Stuff.Stuff)
		{
			float addAmount=0.1f;
			for (int i = 0; i <= 1; i++)
			{
				if (AF.User.Onuse[Stuff.StuffID * 5+i] != null)
				{
					List<string> mygear = AF.User.Onuse[Stuff.StuffID * 5+i];
					int geartype = int.Parse(mygear[0]);
					if (geartype >= AF.GearCode[7])
					{
						Stuff.DEFmin += (int)(float.Parse(mygear[3])*addAmount);
						Stuff.DEFmax += (int)(float.Parse(mygear[4]) * addAmount);
						if (int.Parse(mygear[5]) > 0)
						{
							int tempS = int.Parse(mygear[5]);
							Stuff.MDEFmin[tempS - 1] += (int)(float.Parse(mygear[6]) * addAmount);
							Stuff.MDEFmax[tempS - 1] += (int)(float.Parse(mygear[7]) * addAmount);
						}
					}
				}
			}
		}
		if (Stuff.skills.Contains(252) && Stuff.Stuff)
		{
			float addAmount = 0.05f;
			for (int i = 0; i <= 1; i++)
			{
				if (AF.User.Onuse[Stuff.StuffID * 5 + i] != null)
				{
					List<string> mygear = AF.User.Onuse[Stuff.StuffID * 5 + i];
					int geartype = int.Parse(mygear[0]);
					if (geartype >= AF.GearCode[7])
					{
						Stuff.DEFmin += (int)(float.Parse(mygear[3]) * addAmount);
						Stuff.DEFmax += (int)(float.Parse(mygear[4]) * addAmount);
						if (int.Parse(mygear[5]) > 0)
						{
							int tempS = int.Parse(mygear[5]);
							Stuff.MDEFmin[tempS - 1] += (int)(float.Parse(mygear[6]) * addAmount);
							Stuff.MDEFmax[tempS - 1] += (int)(float.Parse(mygear[7]) * addAmount);
						}
					}
				}
			}
		}
		if (Stuff.skills.Contains(253) && Stuff.Stuff)
		{
			float addAmount = 0.1f;
			for (int i = 0; i <= 1; i++)
			{
				if (AF.User.Onuse[Stuff.StuffID * 5 + i] != null)
				{
					List<string> mygear = AF.User.Onuse[Stuff.StuffID * 5 + i];
					int geartype = int.Parse(mygear[0]);
					if (geartype >= AF.GearCode[7])
					{
						Stuff.DEFmin += (int)(float.Parse(mygear[3]) * addAmount);
						Stuff.DEFmax += (int)(float.Parse(mygear[4]) * addAmount);
						if (int.Parse(mygear[5]) > 0)
						{
							int tempS = int.Parse(mygear[5]);
							Stuff.MDEFmin[tempS - 1] += (int)(float.Parse(mygear[6]) * addAmount);
							Stuff.MDEFmax[tempS - 1] += (int)(float.Parse(mygear[7]) * addAmount);
						}
					}
				}
			}
		}
		if (Stuff.skills.Contains(254) && Stuff.Stuff)
		{
			float addAmount = 0.15f;
			for (int i = 0; i <= 1; i++)
			{
				if (AF.User.Onuse[Stuff.StuffID * 5 + i] != null)
				{
					List<string> mygear = AF.User.Onuse[Stuff.StuffID * 5 + i];
					int geartype = int.Parse(mygear[0]);
					if (geartype >= AF.GearCode[7])
					{
						Stuff.DEFmin += (int)(float.Parse(mygear[3]) * addAmount);
						Stuff.DEFmax += (int)(float.Parse(mygear[4]) * addAmount);
						if (int.Parse(mygear[5]) > 0)
						{
							int tempS = int.Parse(mygear[5]);
							Stuff.MDEFmin[tempS - 1] += (int)(float.Parse(mygear[6]) * addAmount);
							Stuff.MDEFmax[tempS - 1] += (int)(float.Parse(mygear[7]) * addAmount);
						}
					}
				}
			}
		}
		//技能
		if (Stuff.skills.Contains(330))
		{
			// Skills 330 to 344 act in groups of three on Attribute[1] to Attribute[5]: +10, +30,
			// then +10% of the value so far, truncated. With 330 and 332, a base of 50 becomes 60
			// and then 66. Attribute[0] is never changed here.
			Stuff.Attribute[1] += 10;
		}
		if (Stuff.skills.Contains(331))
		{
			Stuff.Attribute[1] += 30;
		}
		if (Stuff.skills.Contains(332))
		{
			Stuff.Attribute[1] += (int)(Stuff.Attribute[1] * 0.1f);
		}
		if (Stuff.skills.Contains(333))
		{
			Stuff.Attribute[2] += 10;
		}
		if (Stuff.skills.Contains(334))
		{
			Stuff.Attribute[2] += 30;
		}
		if (Stuff.skills.Contains(335))
		{
			Stuff.Attribute[2] += (int)(Stuff.Attribute[2] * 0.1f);
		}
		if (Stuff.skills.Contains(336))
		{
			Stuff.Attribute[3] += 10;
		}
		if (Stuff.skills.Contains(337))
		{
			Stuff.Attribute[3] += 30;
		}
		if (Stuff.skills.Contains(338))
		{
			Stuff.Attribute[3] += (int)(Stuff.Attribute[3] * 0.1f);
		}
		if (Stuff.skills.Contains(339))
		{
			Stuff.Attribute[4] += 10;
		}
		if (Stuff.skills.Contains(340))
		{
			Stuff.Attribute[4] += 30;
		}
		if (Stuff.skills.Contains(341))
		{
			Stuff.Attribute[4] += (int)(Stuff.Attribute[4] * 0.1f);
		}
		if (Stuff.skills.Contains(342))
		{
			Stuff.Attribute[5] += 10;
		}
		if (Stuff.skills.Contains(343))
		{
			Stuff.Attribute[5] += 30;
		}
		if (Stuff.skills.Contains(344))
		{
			Stuff.Attribute[5] += (int)(Stuff.Attribute[5] * 0.1f);
		}
		// Skill 345 adds 30% to Attribute[1] through Attribute[5] after the per-attribute skills,
		// so it scales their results: 66 gains 19.
		if (Stuff.skills.Contains(345))
		{
			Stuff.Attribute[1] += (int)(Stuff.Attribute[1] * 0.3f);
			Stuff.Attribute[2] += (int)(Stuff.Attribute[2] * 0.3f);
			Stuff.Attribute[3] += (int)(Stuff.Attribute[3] * 0.3f);
			Stuff.Attribute[4] += (int)(Stuff.Attribute[4] * 0.3f);
			Stuff.Attribute[5] += (int)(Stuff.Attribute[5] * 0.3f);
		}
	}
	
	/// <summary>
	/// Sets LeftShield and RightShield from the hand slots, treating gear codes at or above
	/// GearCode[7] as shields. A shield hand's magic0 or magic1 is overwritten with the shield's
	/// column 5, which may be 0. Both flags are reset first, so a hand without a shield ends false.
	/// </summary>
	public void CheckShield(ref StuffClass Stuff)
	{
		Stuff.LeftShield = false;
		Stuff.RightShield = false;
		//右盾
		if (AF.User.Onuse[Stuff.StuffID*5+1] != null)//如果右邊有裝備
		{
			List<string> mygear = AF.User.Onuse[Stuff.StuffID*5+1];//如果有裝備右盾
			if (int.Parse(mygear[0]) >= AF.GearCode[7])
			{ 
				Stuff.RightShield = true;
				Stuff.magic1 = int.Parse(mygear[5]);
			}
		}

		//左盾
		if (AF.User.Onuse[Stuff.StuffID*5] != null)//如果左邊有裝備
		{

			List<string> mygear = AF.User.Onuse[Stuff.StuffID*5];
			if (int.Parse(mygear[0]) >= AF.GearCode[7])
			{ 
				Stuff.LeftShield = true;
				Stuff.magic0 = int.Parse(mygear[5]);
			}
		}
	}
	#endregion
}
