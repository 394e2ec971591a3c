/*
 * Publishes shared lookup tables, flags and scene component references as statics, so other
 * scripts can reach them through AF without links of their own. OnEnable copies the
 * inspector-assigned references into those statics. It then opens the system and per-player user
 * databases and finally sets shop_running. Anything that reads AF's statics before OnEnable runs
 * sees null references.
 */
using UnityEngine;
using System.Collections.Generic;

public class AF : MonoBehaviour {
    
    public static string[] ItemName= {"furnace","forge","handwork","magic","horse","chest","others"};
    public static Color[] MagicColor= { new Color(255f, 78f, 69f, 255f),new Color(48f, 137f, 224f, 255f),new Color(150f, 222f, 118f, 255f), new Color(154f, 84f, 0f, 255f) ,new Color(250f, 252f, 160f, 255f) ,new Color(175f, 119f, 249f, 255f) };
    /// <summary>
    /// Language and Lang both list four entries in the same order.
    /// </summary>
    public static string[] Language = { "english", "chinese", "tw_chinese", "japanese" };
    public static string[] Lang = { "_en", "_cn", "_tw", "_jp" };
    public static string[] Element = { "fire", "ice", "wind", "earth", "light", "dark" };

    public static int[] GearCode = { 0, 201, 271, 301, 351,401,451,501,551,601,651,701,1001,1101 };
    public static int[] SkillCode = { 0, 101, 201, 401,500 };
    public static int[] AdvCode = { 0, 10, 15, 20, 25,30 ,50 };
    public static int[] AdvBG = { 0, 7,13, 20, 26, 32, 38, 44, 51 };
    public static int[] AdvMaterial = { 0, 3, 6 };
    public static int[] HorseSize = { 20, 40, 80 };

    public static int[] EnemyDropRate = { 30, 10, 5 };
    public static int[] TreeDropRate = { 100, 20, 5 };
    public static int[] MineDropRate = { 100, 20, 5 };
    public static int[] ChestDropRate = { 100, 20, 5 };
    
    public static bool shop_running;
    public static bool Dragable;
    public static bool OnAdvanturePage;

    public static MyDbpass_Sys Sys;
	public static MyDbpass_User User;
	public static fomula fomula;
    public static ItemList item;
	public static MainControl MC;
	public static StuffDBmanager StuffDB;
	public static RollSkill RS;
	public static EventControl EC;
    public static AudioControl AC;

	public MyDbpass_Sys usingSys;
	public MyDbpass_User usingUsers;
	public fomula usingFomula;
    public ItemList usingItemlist;
	public MainControl MainControl;
    public UI_shop Shop_UI;
    public static UI_shop UI_s;
	public StuffDBmanager usingStuffdbmanager;
	public EventControl eventcontrol;
    public AudioControl usingAC;

	/// <summary>
	/// Read from the stored "language" preference; PlayerPrefs.GetInt gives 0 when the key is
	/// absent.
	/// </summary>
	public static int LanguageSetting;
	public List<string> MYDBName;

	void OnEnable () {
		
		RS = this.gameObject.AddComponent<RollSkill>();

        LanguageSetting = PlayerPrefs.GetInt("language");

        Sys = usingSys;
		User = usingUsers;
		// The user database name must be set before User.ConnectDB. The stored "Player" index
		// picks an entry of MYDBName, so index 0 is used when no player was saved, and an index
		// past the end of the list throws.
		User.DBnameUser = MYDBName[PlayerPrefs.GetInt("Player")];
		Sys.ConnectDB ();
		User.ConnectDB ();

		item = usingItemlist;
		fomula = usingFomula;
        UI_s = Shop_UI;
		MC = MainControl;
		StuffDB = usingStuffdbmanager;
		EC = eventcontrol;
        AC = usingAC;

		shop_running = true;
	}
}
