/*
 * Switches background music between shop and adventure tracks and plays positional UI sound
 * effects. SetAudio records which track to use, and ResetAudio pauses every track before starting
 * the chosen one from the list that AF.OnAdvanturePage selects. ResetAdvantureAudio derives the
 * adventure track from the boss entries of the adventure UI.
 */
using UnityEngine;
using System.Collections.Generic;
public class AudioControl : MonoBehaviour {

    public List<AudioSource> ASs;
    public List<AudioSource> BGs;
    public List<AudioSource> AdvBGs;

    public int AdvAudioChoice;
    public int ShopAudioChoice;
                
    public void ButtonClick(Vector3 Position)
    {
        ASs[0].gameObject.transform.position = Position;
        AF.MC.PlayAudio(ASs[0]);
    }

    public void TabSwitch(Vector3 Position)
    {
        ASs[1].gameObject.transform.position = Position;
        AF.MC.PlayAudio(ASs[1]);
    }
        
    void OnEnable()
    {
        ShopAudioChoice = 0;
        SetAudio("AdvNormal");
        ResetAudio();

    }

    static Dictionary<string, int> dn;

    public void ResetAudio()
    {

        CloseAllMusic();
        if (AF.OnAdvanturePage)
        {
            // Volume is half the stored "music" preference, so a saved 1.0 plays at 0.5.
            AdvBGs[AdvAudioChoice].volume = PlayerPrefs.GetFloat("music") / 2;
            AdvBGs[AdvAudioChoice].Play();
        }
        else
        {
            BGs[ShopAudioChoice].volume = PlayerPrefs.GetFloat("music") / 2;
            BGs[ShopAudioChoice].Play();
        }     
    }
    
    public void SetAudio(string s)
    {
        switch(s)
        {
            case "easy":
                ShopAudioChoice = 0;
                break;
            case "hard":
                ShopAudioChoice = 1;
                break;
            case "AdvNormal":
                // Random.Range with ints excludes the upper bound, so this picks track 0 or 1.
                AdvAudioChoice = Random.Range(0, 2);
                break;
            case "AdvBoss":
                AdvAudioChoice = 2;
                break;
            case "AdvHiddenBoss":
                AdvAudioChoice = 3;
                break;
        }
        // Unknown strings change nothing but still restart the current track.
        ResetAudio();
    }
                  
    public void CloseAllMusic()
    {
        foreach(AudioSource a in this.BGs)
        {
            a.Pause();
        }
        foreach (AudioSource a in this.AdvBGs)
        {
            a.Pause();
        }
    }

    public void ResetAdvantureAudio()//檢測有無魔王在副本中
    {
        // Only the first positive entry decides: for {0, 5, 78} the 5 selects the boss track and
        // the 78 is never reached.
        foreach(int a in AF.UI_s.Adv_UI.GetComponent<UI_advanture>().boss)
        {
            if(a==78 || a == 178)
            {
                SetAudio("AdvHiddenBoss");
                return;
            }else if(a>0)
            {
                if (AdvAudioChoice == 4) { }
                else {
                    SetAudio("AdvBoss");
                }               
                return;
            }
        }
        // With no boss present, a normal track that is already playing (choice 0 or 1) is kept
        // rather than re-rolled.
        if (AdvAudioChoice < 2) { }
        else {
            SetAudio("AdvNormal");
        }
        
        return;
    }

}
