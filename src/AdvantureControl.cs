using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One stable's adventure, shown on lane ItemID of the adventure page. Reset sends the stable's
/// worker to location AdvID: before each of the location's enemies (e0..e4, then boss0 and boss1)
/// the worker searches a mine, a tree or a chest, then fights the enemy blow by blow. Finds and
/// drops go into Inventory, beaten enemies give JP, and craft_rate shows how far the run got; at 1
/// it is over and its result waits. close ends it.
/// </summary>
public class AdvantureControl : MonoBehaviour {
    public int stuffID;
    public int AdvID;
    public int JP;
    public bool pullout;
    public List<int> Inventory = new List<int>();
    public List<GameObject> Prefabs = new List<GameObject>();

    CraftControl CC;
    UI_advanture UA;
    StuffClass SC;
    StuffClass EC;
    List<int> Foes;
    List<StuffClass> Enemies;
    int beaten;
    int assist;
    bool running;
    GameObject Spot;
    GameObject SpotPrefab;
    List<GameObject> ShownIn;

    void Start()
    {
        CC = GetComponent<CraftControl>();
        UA = AF.UI_s.Adv_UI.GetComponent<UI_advanture>();
        // Stables are made while the game runs, so each one enters itself at its slot.
        UA.ACs[CC.ItemID] = this;
    }

    /// <summary>
    /// Starts a run at AdvID for the stable's worker; HayAnimator calls it once the worker and the
    /// horse have walked out.
    /// </summary>
    public void Reset()
    {
        int slot = CC.ItemID;
        stuffID = CC.StuffID;
        Inventory = new List<int>();
        JP = 0;
        pullout = false;
        beaten = 0;
        SC = new StuffClass();
        AF.StuffDB.PutDBinStuff(ref SC, stuffID);
        Foes = new List<int>();
        Enemies = new List<StuffClass>();
        for (int i = 0; i < 7; i++)
        {
            // The user table names the bosses b0/b1, the system table boss0/boss1.
            Foes.Add(AF.Sys.ReadInt("Advanture", i < 5 ? "e" + i : "boss" + (i - 5), AdvID));
            StuffClass enemy = new StuffClass();
            AF.StuffDB.PutDBinEnemy(ref enemy, Foes[i]);
            Enemies.Add(enemy);
        }
        // The assist item goes along and is used up by the run.
        assist = -1;
        if (AF.User.Exist("shop_item", "horse_item", slot))
        {
            assist = AF.User.ReadInt("shop_item", "horse_item", slot);
            AF.User.WriteNull("shop_item", "horse_item", slot);
        }
        AF.User.WriteInt("Advanture", "AdvPlayed", AdvID, 1);

        // The worker leaves the shop floor for the lane, which moves with the adventure page;
        // HayAnimator.BacktoPlace brings it back.
        UA.Advanture[slot].SetActive(true);
        CC.stuff.transform.SetParent(UA.Advanture[slot].transform);
        CC.stuff.transform.localPosition = new Vector3(-60, 0, 0);
        CC.stuff.GetComponent<CharacterAnimator>().RenewSpritesLayer("advanture", 1);
        CC.stuff.GetComponent<CharacterAnimator>().Animate_start(1f, "right");
        UA.Images0[slot].GetComponent<Image>().sprite = AF.item.AdvantureBG[AF.AdvBG[AdvID / 4]];
        UA.Mission_text[slot].text = AF.Sys.ReadString("Advanture", "name" + AF.Lang[AF.LanguageSetting], AdvID) + " [" + AF.MC.GetString(35 + AdvID % 4) + "]";
        UA.Button_text[slot].text = AF.MC.GetString(32);
        UA.Info[slot].text = SC.Name;
        SpotPrefab = null;
        ShownIn = Prefabs;
        running = true;
        this.StopAllCoroutines();
        StartCoroutine(Run());
    }

    /// <summary>
    /// Ends the run once its result closes: what it found and showed goes, and the stable's bar
    /// empties.
    /// </summary>
    public void close()
    {
        this.StopAllCoroutines();
        running = false;
        foreach (GameObject go in Prefabs)
        {
            Destroy(go);
        }
        Inventory = new List<int>();
        JP = 0;
        pullout = false;
        UA.win[CC.ItemID] = false;
        CC.craft_rate = 0;
    }

    void Update()
    {
        // GotoAdvanture hands out a new Prefabs list and GotoShop destroys what was in it, so the
        // lane's objects are made again each time the page opens, until the result closes.
        if (running && AF.OnAdvanturePage && ShownIn != Prefabs)
        {
            ShownIn = Prefabs;
            Place(SpotPrefab);
            for (int i = 0; i < Inventory.Count; i++)
                Icon(i);
        }
    }

    IEnumerator Run()
    {
        int slot = CC.ItemID;
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < Foes.Count && SC.HP > 0 && !pullout; i++)
        {
            yield return StartCoroutine(Search(i % 3));
            if (pullout)
                break;
            yield return StartCoroutine(Fight(i));
            // Stays below 1 until the run is over.
            CC.craft_rate = (i + 1f) / (Foes.Count + 1f);
        }
        Place(null);
        // Only a run that beat every enemy is won; a recall or a fallen worker is a defeat.
        UA.win[slot] = beaten == Foes.Count;
        UA.boss[slot] = 0;
        AF.AC.ResetAdvantureAudio();
        UA.actAvailable[slot] = true;
        CC.craft_rate = 1;
        CC.stuff.GetComponent<CharacterAnimator>().Animate_start(1f, UA.win[slot] ? "yes" : "bad");
        UA.Info[slot].text = AF.MC.GetString(UA.win[slot] ? 34 : 42);
        UA.Button_text[slot].text = AF.MC.GetString(33);
    }

    /// <summary>
    /// Kind 0 is a mine, 1 a tree and 2 a chest. Each of the three tiers of finds (m slots from
    /// AF.AdvMaterial[t] up to the next tier's first, the last tier up to m13) comes with the
    /// chance its drop-rate table gives it.
    /// </summary>
    IEnumerator Search(int kind)
    {
        int slot = CC.ItemID;
        int[] rates = kind == 0 ? AF.MineDropRate : kind == 1 ? AF.TreeDropRate : AF.ChestDropRate;
        List<GameObject> spots = kind == 0 ? AF.item.Mine : kind == 1 ? AF.item.Tree : AF.item.Chest;
        Place(spots[AdvID / 4 % spots.Count]);
        CC.stuff.GetComponent<CharacterAnimator>().Animate_start(1f, "right_hand");
        for (int hit = 0; hit < 2; hit++)
        {
            yield return new WaitForSeconds(0.5f);
            if (Spot != null && kind < 2)
                Spot.GetComponent<MineAndTree>().act();
            else if (Spot != null && hit == 0)
                Spot.GetComponent<Chest_Adv>().act();
        }
        string found = "";
        for (int t = 0; t < 3; t++)
        {
            if (Random.Range(0, 100) < rates[t])
            {
                int m = Random.Range(AF.AdvMaterial[t], t < 2 ? AF.AdvMaterial[t + 1] : 14);
                found += Find(AF.Sys.ReadInt("Advanture", "m" + m, AdvID));
                Count("Advanture", "m" + m, AdvID, 1);
            }
        }
        UA.Info[slot].text = SC.Name + found;
        yield return new WaitForSeconds(1f);
    }

    IEnumerator Fight(int i)
    {
        int slot = CC.ItemID;
        int id = Foes[i];
        EC = new StuffClass();
        AF.StuffDB.PutSCinSC(ref EC, Enemies[i]);
        Place(AF.item.Enemy_prefab[id > 100 && id != 178 ? id - 100 : id]);
        // What was met is recorded at once, so the view and the bestiary show it after a defeat
        // too.
        Count("Advanture", i < 5 ? "e" + i : "b" + (i - 5), AdvID, 1);
        if (!AF.User.IDExist("EnemyAvailable", id))
            AF.User.InsertInto("EnemyAvailable", new string[] { id.ToString(), "0", "0", "0", "0" });
        if (i >= 5)
        {
            UA.boss[slot] = id;
            AF.AC.ResetAdvantureAudio();
        }
        CC.stuff.GetComponent<CharacterAnimator>().Animate_start(1f, "right_still");
        bool turn = AF.fomula.AttackFirst(SC, EC);
        Renew("");
        yield return new WaitForSeconds(0.5f);
        while (SC.HP > 0 && EC.HP > 0 && !pullout)
        {
            string said = turn ? Blow(SC, EC) : Blow(EC, SC);
            // The assist item is used once, when the worker falls below half of its HP.
            if (assist >= 0 && SC.HP > 0 && SC.HP < SC.Attribute[0] / 2)
            {
                SC.HP = SC.Attribute[0];
                said += " +" + AF.Sys.Gear[assist][1 + AF.LanguageSetting];
                assist = -1;
            }
            turn = !turn;
            Renew(said);
            yield return new WaitForSeconds(0.5f);
        }
        if (EC.HP <= 0)
        {
            beaten++;
            JP += AF.Sys.ReadInt("enemy", "JP", id);
            Count("EnemyAvailable", "available", id, 1);
            Count("stuff_enemy", "stuff" + stuffID, id, 1);
            string found = "";
            for (int t = 0; t < 3; t++)
            {
                if (Random.Range(0, 100) < AF.EnemyDropRate[t])
                {
                    found += Find(AF.Sys.ReadInt("enemy", "item" + t, id));
                    Count("EnemyAvailable", "item" + t, id, 1);
                }
            }
            if (Spot != null)
                Spot.GetComponent<Self_SizeUpFade>().act();
            SpotPrefab = null;
            Spot = null;
            if (found != "")
                UA.Info[slot].text = SC.Name + found;
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// One turn of A against D: a skill, or a weapon blow that may miss or strike critically.
    /// Returns what the lane says of it.
    /// </summary>
    string Blow(StuffClass A, StuffClass D)
    {
        int hp = D.HP;
        bool critical = false;
        int skill = AF.RS.Act(A, D);
        string said = A.Name;
        if (skill >= 0)
            said += " " + AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], skill);
        // A guard or a spell takes the turn; a charging skill leads into the blow.
        if (skill < AF.SkillCode[1])
        {
            // The first fighter dodges: at equal DEX and no LUK the blow misses one time in five.
            if (AF.fomula.MissCalculate(D, A, 10))
            {
                Pop(AF.item.Miss, D, null);
            }
            else
            {
                critical = AF.fomula.CriticalCauculate(A);
                int damage = AF.fomula.DamageCalculate(A, D, critical, true);
                if (A.ATKmax1 > 0 && !A.RightShield)
                    damage += AF.fomula.DamageCalculate(A, D, critical, false);
                D.HP -= damage;
                Pop(AF.item.Hit, D, null);
            }
        }
        // A critical blow's damage is marked with "!".
        if (D.HP < hp)
        {
            Pop(AF.item.Damage, D, "-" + (hp - D.HP) + (critical ? "!" : ""));
            said += " -" + (hp - D.HP) + (critical ? "!" : "");
        }
        return said;
    }

    /// <summary>Adds a find to Inventory and its icon to the lane; returns its name for the lane.</summary>
    string Find(int item)
    {
        Inventory.Add(item);
        Icon(Inventory.Count - 1);
        return " +" + AF.Sys.Gear[item][1 + AF.LanguageSetting];
    }

    /// <summary>Adds to a user count; WriteInt only updates, so a missing row is inserted first.</summary>
    void Count(string table, string column, int id, int add)
    {
        if (!AF.User.IDExist(table, id))
            AF.User.InsertID(table, id);
        AF.MC.ChangeValue(table, column, id, add);
    }

    void Renew(string said)
    {
        int slot = CC.ItemID;
        UA.Info[slot].text = (said != "" ? said + "\n" : "") + SC.Name + " " + (SC.HP > 0 ? SC.HP : 0) + "/" + SC.Attribute[0] + "  VS  " + EC.Name + " " + (EC.HP > 0 ? EC.HP : 0) + "/" + EC.Attribute[0];
        UA.HPbar0[slot].transform.localScale = new Vector3((SC.HP > 0 ? SC.HP : 0) / (float)SC.Attribute[0], 1, 1);
        UA.HPbar1[slot].transform.localScale = new Vector3((EC.HP > 0 ? EC.HP : 0) / (float)EC.Attribute[0], 1, 1);
    }

    /// <summary>Shows what the worker faces (a place to search or an enemy) while the page is open.</summary>
    void Place(GameObject prefab)
    {
        SpotPrefab = prefab;
        if (Spot != null)
            Destroy(Spot);
        Spot = null;
        if (prefab != null && AF.OnAdvanturePage)
            Spot = Spawn(prefab, UA.Advanture[CC.ItemID].transform, new Vector3(60, 0, 0));
    }

    void Icon(int n)
    {
        if (!AF.OnAdvanturePage)
            return;
        GameObject go = Spawn(AF.UI_s.Advanture_result.GetComponent<AdvantureResult>().itemPrefab, UA.ItemLocator[CC.ItemID].transform, new Vector3(n * 12, 0, 0));
        go.GetComponent<ItemResultShowName>().itemID = Inventory[n];
        go.transform.FindChild("Image").GetComponent<Image>().sprite = AF.item.GearList[Inventory[n]];
    }

    /// <summary>A number or mark over the fighter D while the page is open.</summary>
    void Pop(GameObject prefab, StuffClass D, string text)
    {
        if (!AF.OnAdvanturePage)
            return;
        GameObject go = Spawn(prefab, UA.Advanture[CC.ItemID].transform, new Vector3(D == SC ? -60 : 60, 20, 0));
        if (text != null)
            go.GetComponent<Text>().text = text;
    }

    GameObject Spawn(GameObject prefab, Transform parent, Vector3 local)
    {
        GameObject go = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
        go.transform.SetParent(parent);
        go.transform.localPosition = local;
        Prefabs.Add(go);
        return go;
    }
}
