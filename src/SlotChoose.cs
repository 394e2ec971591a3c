/*
 * Manages three save slots, each a separate user database named in MyDBName and reached through
 * the one DB object by setting DBnameUser and connecting. Reset opens each slot in turn to label
 * it with the stored player name or a placeholder. Delete shows a confirmation panel, and
 * DeleteFromDB wipes and reseeds a slot. StartGame records the slot in the "Player" pref before
 * loading a scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SlotChoose : MonoBehaviour
{
    public MyDbpass_User DB;
    public List<Text> SlotNames;
    public List<Text> ButtonText0;
    public List<Text> ButtonText1;
    public List<string> MyDBName;
    public MyDbpass_Sys DBsys;
    public Setting sets;
    public StartControl SC;
    public GameObject Choose;
    public GameObject Loading;
    private void OnEnable()
    {
        Reset();
    }
    void Reset()
    {
        int lang = PlayerPrefs.GetInt("language");
        string LangName = AF.Language[lang];
        // Slots 0 to 2. Each is connected, read and closed before the next, since the shared DB is
        // repointed for every slot.
        for (int i = 0; i < 3; i++)
        {
            DB.DBnameUser = MyDBName[i];
            DB.ConnectDB();
            if (DB.Exist("user_data", "PlayerName", 0))
            {
                SlotNames[i].text = DB.ReadString("user_data", "PlayerName", 0).ToString();
            }
            else
            {
                SlotNames[i].text = DBsys.ReadString("Language", LangName, 203);
            }
            ButtonText0[i].text = DBsys.ReadString("Language", LangName, 204);
            ButtonText1[i].text = DBsys.ReadString("Language", LangName, 205);
            DB.CloseDB();
        }
        // Index 3 is a fourth text outside the slot loop, set to string 202.
        ButtonText0[3].text = DBsys.ReadString("Language", LangName, 202);
    }
    public void Delete(int ID)
    {
        Choose.SetActive(true);
        int lang = PlayerPrefs.GetInt("language");
        string LangName = AF.Language[lang];
        // Hands the slot ID and strings 206 to 208 to the confirmation panel. The wipe itself
        // happens in DeleteFromDB.
        Choose.GetComponent<SaveDelete>().reset(ID, DBsys.ReadString("Language",LangName,206), DBsys.ReadString("Language", LangName, 207), DBsys.ReadString("Language", LangName, 208));
    }
    public void DeleteFromDB(int ID)
    {
        DB.DBnameUser = MyDBName[ID];
        DB.ConnectDB();
        // Clears the slot's tables, then reseeds CraftingList with 11 rows, ids 0 to 10, each
        // followed by 16 zeros.
        DB.DeleteAll("Advanture");
        DB.DeleteAll("CraftAvailable");
        DB.DeleteAll("CraftGearCodeAvailable");
        DB.DeleteAll("CraftingList");
        for (int i = 0; i < 11; i++)
        {
            DB.InsertInto("CraftingList", new string[] { i.ToString(), 0.ToString(), 0.ToString(), 0.ToString(),
            0.ToString(), 0.ToString(), 0.ToString(), 0.ToString(),
            0.ToString(), 0.ToString(), 0.ToString(), 0.ToString(),
            0.ToString(), 0.ToString(), 0.ToString(), 0.ToString(), 0.ToString()});
        }
        DB.DeleteAll("DecorationUsed");
        DB.DeleteAll("EnemyAvailable");
        DB.DeleteAll("gear_onuse");
        DB.DeleteAll("gear_storage");
        DB.DeleteAll("gear_temp");
        DB.DeleteAll("material");
        DB.DeleteAll("Mission");
        DB.DeleteAll("shop_item");
        DB.DeleteAll("stuff");
        DB.DeleteAll("stuff_enemy");
        DB.DeleteAll("stuff_skill");
        DB.DeleteAll("user_data");

        // Recreates user_data row 0 with zeroed counters and decoration_0 to decoration_7. No
        // PlayerName is written here.
        DB.InsertID("user_data",0);
        DB.WriteInt("user_data","tutorial",0,0);
        DB.WriteInt("user_data", "money", 0, 0);
        DB.WriteInt("user_data", "CraftingNumber", 0, 0);
        DB.WriteInt("user_data", "DecorationLock", 0, 0);
        DB.WriteInt("user_data", "storage", 0, 0);
        for (int i = 0; i <= 7; i++)
        {
            DB.WriteInt("user_data",$"decoration_{i}",0,0);
        }
        DB.CloseDB();
        Reset();
    }
    public void StartGame(int ID)
    {
        DB.DBnameUser = MyDBName[ID];
        DB.ConnectDB();
        // Both branches store the slot index for the loaded scene. A slot with a player name loads
        // "AF", and any other slot loads "NewGame".
        if (DB.Exist("user_data", "PlayerName", 0)){
            PlayerPrefs.SetInt("Player", ID);
            Loading.SetActive(true);
            Loading.GetComponent<Loading>().Onload("AF");
        }
        else
        {
            PlayerPrefs.SetInt("Player", ID);
            Loading.SetActive(true);
            Loading.GetComponent<Loading>().Onload("NewGame");
        }
        DB.CloseDB();
    }
    public void Return()
    {
        SC.ButtonCanvas.SetActive(true);
        gameObject.SetActive(false);
    }
}
