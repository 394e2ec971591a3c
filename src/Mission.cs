/*
 * Renders one mission row and handles its deliver button. MissionDisplay creates each row and
 * calls Reset with a MissionClass whose Available and counter fields it has already filled for
 * table missions. Reset then reads the Mission table row, or for MissionID -1 the random mission
 * kept in PlayerPrefs. It fills the texts, sprite and reward line, and enables deliver only when
 * Available is true. Update counts down the random mission's five-minute window and redraws the
 * row when it lapses, while Deliver hands control back to MissionDisplay to close or rebuild the
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mission : MonoBehaviour
{
    public Text MissionName;
    public Text MissionDetail;
    public Text Reward;
    public Image Character;
    public Button deliver;
    private MissionDisplay MD;
    /// <summary>
    /// Stays at the int default 0 until Reset runs, so Update is idle on rows not yet set up; -1
    /// marks the random mission.
    /// </summary>
    private int MissionID;
    public Text Value;
    public Text Time;
    /// <summary>
    /// Kept, together with MD, so Update and Deliver can call Reset again with the same data.
    /// </summary>
    MissionClass thisMC;

    // Update is called once per frame
    void Update()
    {
        if (MissionID != -1) return;
        // RMTime is the random mission's start and its deadline is five minutes later; example:
        // start 10:00:00 and now 10:03:20 leave TS at 1:40.
        System.DateTime D = System.Convert.ToDateTime(PlayerPrefs.GetString("RMTime"));
        System.DateTime D1 = D.AddMinutes(5);
        System.TimeSpan TS = D1 - System.DateTime.Now;
        // Once the deadline has passed, a new random mission is generated and this row is redrawn
        // from it.
        if (TS.TotalSeconds < 0)
        {
            AF.MC.ResetRandomMission();
            Reset(thisMC,MD);
        }
        // The countdown shows whether or not the random mission was delivered; only the prefix
        // text, 307 or 305, differs.
        if (PlayerPrefs.GetInt("RMFinished")==1)
        {
            Time.text = AF.MC.GetString(307) + TS.Minutes.ToString() + ":" + (TS.Seconds).ToString();
        }
        else
        {
            Time.text = AF.MC.GetString(305) + TS.Minutes.ToString() + ":" + (TS.Seconds).ToString();
        }
        
        
    }

    /// <summary>
    /// Draws the row for MC and remembers MC and md for later redraws. For MissionID -1 it uses the
    /// PlayerPrefs keys RMNPC, RMRequirement and RMPrice; otherwise it reads the Mission row, where
    /// column 2 plus the language gives the name, 6 plus the language the detail and column 14 the
    /// reward.
    /// </summary>
    public void Reset(MissionClass MC, MissionDisplay md)
    {
        thisMC = MC;
        MD = md;
        List<string> list = new List<string>();
        if (MC.MissionID == -1)
        {
            // A delivered random mission shows a fixed finished text with no counter or reward and
            // a disabled deliver button, and skips the rest of the method.
            if (PlayerPrefs.GetInt("RMFinished") == 1)
            {
                MissionID = MC.MissionID;
                MissionName.text = AF.MC.GetString(298);
                MissionDetail.text = AF.MC.GetString(308);
                Value.text = null;
                Character.sprite = AF.item.Character[PlayerPrefs.GetInt("RMNPC")];
                Reward.text = null;
                deliver.interactable = false;
                return;
            }
            // Creates the random mission when none is stored yet, so the RMNPC, RMRequirement and
            // RMPrice reads below find values.
            if (!PlayerPrefs.HasKey("RMNPC"))
            {
                AF.MC.ResetRandomMission();
            }
        }
        else
        {
            list = AF.Sys.ReadLine("Mission", MC.MissionID);
        }
        MissionID = MC.MissionID;
        int NPC;
        if (MissionID == -1)
        {
            NPC = PlayerPrefs.GetInt("RMNPC");
            // The countdown label is shown only on the random mission row.
            Time.gameObject.SetActive(true);
        }
        else
        {
            // Column 1 of the mission row holds the giver NPC. It is also used below, swapped like
            // the sprite, as the "stuff" ID in the name.
            NPC = int.Parse(list[1]);
            Time.gameObject.SetActive(false);
        }
        // NPC 0 keeps sprite 0 only when user_data BOSS is 1; otherwise sprite 1 is shown.
        if (NPC == 0)
        {
            if (AF.User.ReadInt("user_data", "BOSS", 0) == 1)
            {
                NPC = 0;
            }
            else
            {
                NPC = 1;
            }
        } 
        Character.sprite = AF.item.Character[NPC];

        if (MissionID == -1)
        {
            Value.text = null;
        }
        else if (MC.displayNumber== true)
        {
            Value.text = MC.ExistNumber + '/' + MC.RequiredNumber;
        }
        else
        {
            Value.text = null;
        }


        if (MissionID == -1)
        {
            MissionName.text = AF.MC.GetString(298);
            string Detail = AF.MC.GetString(299) + AF.MC.GetString(306);
            string Requirement = PlayerPrefs.GetString("RMRequirement");
            // The requirement is '@'-separated: token 0 is a letter plus the gear ID, token 1 is
            // skipped and tokens from 2 on are filters. Example: "X12@Y1@A3@M2" needs gear 12 with
            // at least 3 in storage column 4 and exactly 2 in column 5.
            string[] Tokens = Requirement.Split('@');
            int GearID = int.Parse(Tokens[0].Remove(0, 1));

            // Each filter adds a phrase to the detail text, and tokens with other letters add
            // nothing; whether GearID is below AF.GearCode[7] picks between two wordings.
            for (int i = 2; i < Tokens.Length; i++)
            {
                char[] ch = Tokens[i].ToCharArray();
                if (ch[0] == 'A')
                {
                    int a = int.Parse(Tokens[i].Remove(0, 1));
                    if (GearID < AF.GearCode[7])
                    {
                        Detail += AF.MC.GetString(300) + a.ToString();
                    }
                    else
                    {
                        Detail += AF.MC.GetString(301) + a.ToString();
                    }
                }
                else if (ch[0] == 'M')
                {
                    int a = int.Parse(Tokens[i].Remove(0, 1));
                    Detail += AF.MC.GetString(4 + a) + AF.MC.GetString(302);
                }
                else if (ch[0] == 'I')
                {
                    int a = int.Parse(Tokens[i].Remove(0, 1));
                    if (GearID < AF.GearCode[7])
                    {
                        Detail += AF.MC.GetString(303) + a.ToString();
                    }
                    else
                    {
                        Detail += AF.MC.GetString(304) + a.ToString();
                    }
                }
            }
            // Language 0 gets a space before the gear name, which is shown in red through a
            // rich-text color tag.
            if (AF.LanguageSetting == 0)
            {
                Detail += " ";
            }
            Detail += "<color=#ff0000ff>" + AF.Sys.Gear[GearID][1 + AF.LanguageSetting] + "</color>";
            MissionDetail.text = Detail;

            int Available = 0;
            for (int i = 0; i < AF.User.Storage.Count; i++)
            {
                if ((int.Parse(AF.User.Storage[i][0]) == GearID))
                {
                    if (Tokens.Length == 2)
                    {
                        Available++;
                    }
                    else
                    {
                        bool conti = true;
                        for (int j = 2; j < Tokens.Length; j++)
                        {
                            char[] ch = Tokens[j].ToCharArray();
                            if (ch[0] == 'M')
                            {
                                int a = int.Parse(Tokens[j].Remove(0, 1));
                                if (int.Parse(AF.User.Storage[i][5]) != a)
                                {
                                    conti = false;
                                }
                            }
                            else if (ch[0] == 'A')
                            {
                                int a = int.Parse(Tokens[j].Remove(0, 1));
                                if (int.Parse(AF.User.Storage[i][4]) < a)
                                {
                                    conti = false;
                                }
                            }
                            else if (ch[0] == 'I')
                            {
                                int a = int.Parse(Tokens[j].Remove(0, 1));
                                if (int.Parse(AF.User.Storage[i][7]) < a)
                                {
                                    conti = false;
                                }
                            }
                        }
                        if (conti) Available++;
                    }
                }
            }
            // The random mission always needs one matching item, so it is available when the count
            // is at least 1, and the counter reads e.g. "2/1".
            if (Available < 1)
            {
                MC.Available = false;
            }
            else
            {
                MC.Available = true;
            }
            MC.displayNumber = true;
            MC.ExistNumber = Available.ToString();
            MC.RequiredNumber = (1).ToString();
            Value.text = MC.ExistNumber + '/' + MC.RequiredNumber;

        }
        else
        {
            MissionName.text = AF.Sys.ReadString("stuff", "name" + AF.Lang[AF.LanguageSetting], NPC) + ":" + list[2 + AF.LanguageSetting];
            MissionDetail.text = list[6 + AF.LanguageSetting];
        }

        

        if (MC.Available == true)
        {
            deliver.interactable = true;
        }
        else
        {
            deliver.interactable = false;
        }

        string reward;
        if (MissionID == -1)
        {
            reward = PlayerPrefs.GetString("RMPrice");
        }
        else
        {
            reward = list[14];
        }
        
        // Tokens are told apart by their first character, so each one must be non-empty.
        string[] rewards = reward.Split('@');
        string Send = null;
        bool special = false;
        bool key = false;
        bool ac = false;

        for (int i = 0; i < rewards.Length; i++)
        {
            char[] ch = rewards[i].ToCharArray();
            if (ch[0] == 'C')
            {
                if (Send != null)
                {
                    Send += ",";
                }
                int a = int.Parse(rewards[i].Remove(0, 1));
                Send +=  a.ToString()+"G";
            }
            else if (ch[0] == 'G')
            {
                if (Send != null)
                {
                    Send += ",";
                }
                string[] gears = rewards[i].Split('^');
                int G = int.Parse(gears[0].Remove(0, 1));
                int n = int.Parse(gears[1]);
                Send += AF.Sys.Gear[G][1 + AF.LanguageSetting] + " x " + n;
            }
            else if (ch[0] == 'I')
            {
                if (Send != null)
                {
                    Send += ",";
                }
                Send +=AF.MC.GetString(186);
            }
            else if (ch[0] == 'D')
            {
                if (Send != null)
                {
                    Send += ",";
                }
                Send += AF.MC.GetString(284);
            }
            else if (ch[0] == 'S')
            {
                special=true;
            }
            else if (ch[0] == 'R')
            {
                key = true;
            }
            else if (ch[0] == 'A')
            {
                ac = true;
            }
        }

        
        if (special)
        {
            if (Send != null)
            {
                Send += ",";
            }
            Send += AF.MC.GetString(180);
        }
        if (ac)
        {
            if (Send != null)
            {
                Send += ",";
            }
            Send += AF.MC.GetString(184);
        }
        if (key)
        {
            if (Send != null)
            {
                Send += ",";
            }
            Send += AF.MC.GetString(185);
        }

        // If no token adds text, Send stays null and the label ends right after the colon.
        Reward.text = AF.MC.GetString(183) + ":" + Send;

    }

    /// <summary>
    /// For the random mission, marks it finished, redraws this row, then claims the reward with ID
    /// -1 and rebuilds the current tab. For table missions, runs the action ID in column 11 and
    /// closes the panel; if parsing or running it throws, control falls through to the reward claim
    /// and rebuild instead.
    /// </summary>
    public void Deliver()
    {
        
        List<string> list = new List<string>();
        if (MissionID == -1)
        {
            PlayerPrefs.SetInt("RMFinished", 1);
            Reset(thisMC, MD);
        }
        else
        {
            list = AF.Sys.ReadLine("Mission", MissionID);
        }
        if (MissionID != -1) 
        {
            try
            {
                AF.EC.Act(int.Parse(list[11]));
                MD.Close();
                return;
            }
            catch{}
        }
        AF.MC.ReceiveMissionReword(MissionID);
        MD.Reset(MD.CurrentButtonID);
    }
}
/// <summary>
/// Plain data passed from MissionDisplay to Mission: Available drives the deliver button, and
/// ExistNumber and RequiredNumber, kept as strings, form the x/y counter when displayNumber is
/// true.
/// </summary>
public class MissionClass
{
    public int MissionID;
    public bool Available;
    public bool displayNumber;
    public string ExistNumber;
    public string RequiredNumber;
    
}
