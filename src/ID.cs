/*
 * Opens the shared info popup for an enemy or a gear named by MyID; MyID -1 shows nothing.
 */
using UnityEngine;

public class ID : MonoBehaviour {
    public int MyID;
    public bool enemy;


    public void ShowDetail()
    {
        if (MyID == -1)
        {
            return;
        }
        if (enemy)
        {
            // Enemy name and detail come from enemy table columns suffixed with the current
            // language.
            AF.MC.ShowOverallUI(AF.Sys.ReadString("enemy", "name" + AF.Lang[AF.LanguageSetting], MyID), AF.Sys.ReadString("enemy", "detail" + AF.Lang[AF.LanguageSetting], MyID), AF.MC.GetString(18));
        }
        else
        {
            AF.MC.ShowOverallUI(AF.MC.GetString(30), AF.Sys.Gear[MyID][1 + AF.LanguageSetting], AF.MC.GetString(18));
        }
    }
}
