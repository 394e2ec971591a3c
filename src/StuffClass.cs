using System.Collections.Generic;

/// <summary>
/// One fighter, worker or enemy, as StuffDBmanager builds it: stats, weapons per hand, magic
/// defence per element, skills and status counters.
/// </summary>
public class StuffClass {

	public int StuffID;
	public string Name;
	public string PlainName;
	public int HP;
	/// <summary>
	/// HP, STR, DEX, INT, VIT, LUK; Attribute_o holds them before rings and skills.
	/// </summary>
	public int[] Attribute = new int[6];
	public int[] Attribute_o = new int[6];
	public List<int> skills = new List<int>();
	public int ATKmin0;
	public int ATKmax0;
	public int ATKmin1;
	public int ATKmax1;
	public int DEFmin;
	public int DEFmax;
	public int magic0;
	public int magic1;
	public int MATKmin0;
	public int MATKmax0;
	public int MATKmin1;
	public int MATKmax1;
	public List<int> MDEFmin = new List<int>();
	public List<int> MDEFmax = new List<int>();
	public int AttackRate;
	public float SkillRate = 2;
	/// <summary>
	/// Status counters; fomula reads up to index 33.
	/// </summary>
	public int[] Statu = new int[34];
	public bool skill269;
	public bool Stuff;
	public bool steal;
	public bool LeftShield;
	public bool RightShield;

}
