/*
 * Runs scripted cutscenes from table rows. Act spawns the event's characters and starts Actions,
 * which reads a semicolon-separated script in the current language. Each entry is either an
 * animation code (prefixed with '^') or a "speaker&text" dialogue line, and each waits on the
 * shared nextAct gate before it runs. Update turns mouse clicks into FinishSpeak or NextSpeak, and
 * NextSpeak reopens that gate. EndEvent removes the spawned characters, restores the UI, audio and
 * NPC, and grants any mission reward; SkipAll fades to black before calling it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public class EventControl : MonoBehaviour {
    /// <summary>
    /// Spawned in CreateCharacter's entry order; script speaker ids index this list, except 99
    /// (all) and 100 (the Boss object).
    /// </summary>
    private List<GameObject> Characters;
    /// <summary>
    /// Indexed by the position number after '@' in each character entry.
    /// </summary>
    public List<Vector3> Positions;
    /// <summary>
    /// Speakers of the current dialogue line, rebuilt by Word and used by FinishSpeak, NextSpeak
    /// and EndEvent.
    /// </summary>
    private List<CharacterSpeak> CSs;
    private bool isSpeaking;
    public bool Onevent;
    /// <summary>
    /// Gate between script entries: Actions waits while it is false and clears it before running an
    /// entry.
    /// </summary>
    private bool nextAct;
    private int eventID;
	
	void Update () {
        // Clicks do nothing outside an event.
        if (Onevent == false)
            return;

        if (Input.GetMouseButtonDown(0))
        {
            // While a line is still being spoken, the first click completes it; the next click
            // dismisses it and lets the script advance.
            if (isSpeaking == true)
            {
                FinishSpeak();
            }
            else
            {
                NextSpeak();
            }
            // Act hides the skip button, so it only appears once the player has clicked.
            AF.UI_s.transform.FindChild("SkipButton").gameObject.SetActive(true);
        }
	}

    public void Act(int EventID)
    {
        AF.AC.SetAudio("hard");
        AF.MC.CloseTutorUI();
        AF.MC.StopShowingTutor();
        // Reset first so that FinishSpeak, NextSpeak and EndEvent never touch a previous event's
        // speakers.
        CSs = new List<CharacterSpeak>();
        isSpeaking = false;
        AF.MC.Boss.GetComponent<CharacterAnimator>().Animate_start(1, "FrontIdle");
        AF.MC.Boss.GetComponent<CharacterSpeak>().DestroySpeek();
        Onevent = true;
        // Open so that the first script entry runs without a click.
        nextAct = true;
        // Must be set before CreateCharacter and Actions read this event's row.
        eventID = EventID;
        AF.UI_s.transform.FindChild("SkipButton").gameObject.SetActive(false);
        AF.UI_s.GetComponent<Animator>().SetBool("OnEvent", true);
        // Must run before Actions, because the script's speaker ids index Characters.
        CreateCharacter();
        AF.MC.NPC.DestroyNPC();
        AF.MC.NPC.Available = false;
        StartCoroutine(Actions());
    }

    private void CreateCharacter()
    {
        Characters = new List<GameObject>();
        // Format "prefab@position&prefab@position"; e.g. "3@2&5@0" spawns Char_prefab[3] at
        // Positions[2], then Char_prefab[5] at Positions[0].
        string characterField = AF.Sys.ReadString("Event", "character", eventID);
        string[] entries = Regex.Split(characterField, "&");
        int n = 0;
        foreach (string entry in entries)
        {
            string[] info = Regex.Split(entry, "@");
            int positionIndex = int.Parse(info[1]);
            int prefabIndex = int.Parse(info[0]);
            // Prefabs 0 and 1 are interchangeable: a BOSS value of 1 picks 0, any other value
            // picks 1, so "0@x" and "1@x" spawn the same prefab.
            if (prefabIndex == 1 || prefabIndex == 0)
            {
                int boss = AF.User.ReadInt("user_data", "BOSS", 0);
                if (boss == 1)
                    prefabIndex = 0;
                else
                    prefabIndex = 1;
            }
            GameObject character = Instantiate(AF.item.Char_prefab[prefabIndex], Positions[positionIndex], Quaternion.identity) as GameObject;
            Characters.Add(character);
            character.GetComponent<CharacterAnimator>().Animate_start(1, "BackIdle");
            // Passes 5, 6, 7… in entry order, giving each spawned character its own layer value.
            character.GetComponent<CharacterAnimator>().RenewSpritesLayer("players", 5 + n);
            n = n + 1;
        }
    }
    
    IEnumerator Actions()
    {
        bool eventEnd = false;
        yield return new WaitForSeconds(1);
        // The column name is "lines" followed by AF.Lang's entry for the current LanguageSetting.
        string line = AF.Sys.ReadString("Event", "lines" + AF.Lang[AF.LanguageSetting], eventID);
        string[] lines = Regex.Split(line, ";");
        for(int i=0;i<lines.Length;i++)
        {
            // A leading '^' marks an animation code; any other entry is a dialogue line.
            if (lines[i][0] == '^')
            {
                while (nextAct == false)
                {
                    yield return null;
                }
                nextAct = false;
                int actionCode = int.Parse(lines[i].TrimStart('^'));
                yield return StartCoroutine(Animator(actionCode));
                // When fade code 15 is the next-to-last entry, the event ends as soon as the fade
                // finishes. EndEvent's StopAllCoroutines then halts this coroutine at its next
                // yield, so the final entry never plays out.
                if (actionCode == 15 && i == lines.Length - 2)
                {
                    EndEvent();
                    eventEnd = true;
                }
                // Animation entries reopen the gate themselves, so the next entry follows without
                // a click; dialogue entries wait for NextSpeak.
                nextAct = true;
            }
            else
            {
                while (nextAct == false)
                {
                    yield return null;
                }
                nextAct = false;
                yield return StartCoroutine(Word(lines[i]));
            }
        }
        // One-second pause after the last entry before cleanup.
        yield return new WaitForSeconds(1);
        if (eventEnd == false)
            EndEvent();
    }


    IEnumerator Animator(int code)
    {
        // The code packs a target and an action: e.g. 305 gives Characters[3] with action 5, 9901
        // makes every character walk down, and 10015 targets the Boss with the fade.
        int CharID = code / 100;
        int AniID = code % 100;
        List<GameObject> Char = new List<GameObject>();
        // The target rules match Word: 99 selects every spawned character, 100 selects the Boss,
        // and any other value indexes Characters.
        if (CharID == 99)
            Char = Characters;
        else if (CharID == 100)
            Char.Add(AF.MC.Boss);
        else
            Char.Add(Characters[CharID]);
        switch (AniID)
        {
            // Cases 0 and 1 walk 138 units up or down at speed 0.5 and wait two seconds; only case
            // 0 restores an idle pose afterwards.
            case 0:
                foreach (var g in Char)
                {
                    g.GetComponent<Self_randommove>().speed = 0.5f;
                    g.GetComponent<Self_randommove>().Move(g.transform.position + new Vector3(0, 138, 0));
                    g.GetComponent<CharacterAnimator>().Animate_start(1, "back");
                }
                yield return new WaitForSeconds(2);
                foreach (var g in Char)
                {
                    g.GetComponent<CharacterAnimator>().Animate_start(1, "BackIdle");
                }
                break;
            case 1:
                foreach (var g in Char)
                {
                    g.GetComponent<Self_randommove>().speed = 0.5f;
                    g.GetComponent<Self_randommove>().Move(g.transform.position + new Vector3(0, -138, 0));
                    g.GetComponent<CharacterAnimator>().Animate_start(1, "front");
                }
                yield return new WaitForSeconds(2);
                break;
            case 2:
                foreach (var g in Char)
                {
                    g.GetComponent<CharacterAnimator>().Animate_start(1, "laugh");
                    // The wait sits inside the loop, so characters act one after another: laugh on
                    // three characters takes six seconds, plus the final second.
                    yield return new WaitForSeconds(2);
                }
                break;
            case 3:
                foreach (var g in Char)
                {
                    g.GetComponent<CharacterAnimator>().Animate_start(1, "surprise");
                    yield return new WaitForSeconds(0.5f);
                }
                break;
            case 4:
                foreach (var g in Char)
                {
                    g.GetComponent<CharacterAnimator>().Animate_start(0.5f, "pose");
                    yield return new WaitForSeconds(1);
                }
                break;
            case 5:
                foreach (var g in Char)
                {
                    g.GetComponent<CharacterAnimator>().Animate_start(0.5f, "BatBack");
                    yield return new WaitForSeconds(1);
                }
                break;
            case 6:
                foreach (var g in Char)
                {
                    // Three left/right swaps of 0.2 seconds each, i.e. 1.2 seconds per character.
                    for (int j = 0; j < 3; j++)
                    {
                        g.GetComponent<CharacterAnimator>().Animate_start(1, "left_bat");
                        yield return new WaitForSeconds(0.2f);
                        g.GetComponent<CharacterAnimator>().Animate_start(1, "right_bat");
                        yield return new WaitForSeconds(0.2f);
                    }
                }
                break;
            case 7:
                foreach (var g in Char)
                {
                    g.GetComponent<CharacterAnimator>().Animate_start(1, "bad");
                    yield return new WaitForSeconds(1);
                }
                break;
            // Cases 8, 9, 11 and 12 only set a pose, with no wait of their own.
            case 8:
                foreach (var g in Char)
                {
                    g.GetComponent<CharacterAnimator>().Animate_start(1, "BackIdle");
                }
                break;
            case 9:
                foreach (var g in Char)
                {
                    g.GetComponent<CharacterAnimator>().Animate_start(1, "FrontIdle");
                }
                break;
            case 10:
                foreach (var g in Char)
                {
                    g.GetComponent<CharacterAnimator>().Animate_start(1, "LeftIdle");
                    yield return new WaitForSeconds(1);
                    g.GetComponent<CharacterAnimator>().Animate_start(1, "RightIdle");
                    yield return new WaitForSeconds(1);
                }
                break;
            case 11:
                foreach (var g in Char)
                {
                    g.GetComponent<CharacterAnimator>().Animate_start(1, "LeftIdle");
                }
                break;
            case 12:
                foreach (var g in Char)
                {
                    g.GetComponent<CharacterAnimator>().Animate_start(1, "RightIdle");
                }
                break;
            case 13:
                foreach (var g in Char)
                {
                    g.GetComponent<CharacterAnimator>().Animate_start(1, "yes");
                    yield return new WaitForSeconds(1);
                }
                break;
            case 14:
                foreach (var g in Char)
                {
                    // Waves a random Food sprite for a second, then the Blood sprite.
                    g.GetComponent<CharacterAnimator>().ItemGrabWave(1, true, true, false, AF.item.Food[UnityEngine.Random.Range(0, AF.item.Food.Count)]);
                    yield return new WaitForSeconds(1);
                    g.GetComponent<CharacterAnimator>().ItemGrabWave(1, true, true, false, AF.item.Blood);
                    yield return new WaitForSeconds(1);
                }
                break;
            case 15:
                // Cases 15 and 16 set the UI "Black" flag that Skipall and Unblack also drive.
                AF.UI_s.GetComponent<Animator>().SetBool("Black", true);
                yield return new WaitForSeconds(1);
                break;
            case 16:
                AF.UI_s.GetComponent<Animator>().SetBool("Black", false);
                yield return new WaitForSeconds(1);
                break;
        }
        // Every action ends with one more second, so even an instant pose takes a second.
        yield return new WaitForSeconds(1);
    }


    IEnumerator Word(string line)
    {
        isSpeaking = true;
        // Format "speaker&text"; e.g. "100&text" makes the Boss speak, and "99&text" makes every
        // spawned character say the same line.
        string[] lines = Regex.Split(line, "&");
        int CharID = int.Parse(lines[0]);
        // Replaced on each line so that clicks act on this line's speakers only.
        CSs = new List<CharacterSpeak>();
        List<GameObject> Char = new List<GameObject>();
        if (CharID == 99)
            Char = Characters;
        else if (CharID == 100)
            Char.Add(AF.MC.Boss);
        else
            Char.Add(Characters[CharID]);
        foreach (GameObject g in Char)
        {
            CSs.Add(g.GetComponent<CharacterSpeak>());
        }
        foreach (CharacterSpeak CS in CSs)
        {
                CS.Speak(lines[1], 1, false);
        }
        // Completion is judged by the first speaker's speakover flag alone.
        while (CSs[0].speakover == false)
        {
            yield return null;
        }
        // This does not reopen nextAct; the script advances only when NextSpeak handles a click.
        isSpeaking = false;
    }

    void FinishSpeak()
    {
        // Null before the first Act.
        if (CSs == null)
            return;
        foreach (CharacterSpeak CS in CSs)
        {
            CS.EndSpeak();
        }
        // Cleared so that the next click goes to NextSpeak.
        isSpeaking = false;
    }

    void NextSpeak()
    {        
        if (CSs == null)
            return;
        foreach (CharacterSpeak CS in CSs)
        {
            CS.DestroySpeek();
            // Reopens the gate Actions is waiting on.
            nextAct = true;
        }
    }

    /// <summary>
    /// The Onevent guard makes a second call, such as a skip after a fade ending, do nothing, so
    /// the reward is granted at most once. StopAllCoroutines also stops any Skipall still running.
    /// </summary>
    public void EndEvent()
    {
        if (Onevent == false)
            return;
        // Clears the current speakers' bubbles.
        foreach (CharacterSpeak CS in CSs)
        {
            CS.DestroySpeek();
            nextAct = true;
        }
        // Each spawned character's animation coroutine and speech are stopped before the object is
        // destroyed.
        foreach (GameObject Ch in Characters)
        {
            Ch.GetComponent<CharacterAnimator>().CloseCurrentCoroutine();
            Ch.GetComponent<CharacterSpeak>().DestroySpeek();
            Destroy(Ch);
        }        
        AF.AC.SetAudio("easy");
        AF.UI_s.transform.FindChild("SkipButton").gameObject.SetActive(false);
        Onevent = false;
        AF.UI_s.GetComponent<Animator>().SetBool("OnEvent", false);
        // Halts Actions together with any Word or Animator coroutine it started.
        StopAllCoroutines();
        AF.MC.Boss.GetComponent<CharacterAnimator>().Animate_start(1, "FrontIdle");
        // The reward is given only when the event row has a mission value.
        if (AF.Sys.Exist("Event", "mission", eventID))
        {
            int missionID = AF.Sys.ReadInt("Event", "mission", eventID);
            AF.MC.ReceiveMissionReword(missionID);
        }
        AF.MC.Boss.GetComponent<CharacterAnimator>().Animate_start(1, "idle");
        AF.MC.Boss.GetComponent<CharacterSpeak>().DestroySpeek();
        // Undoes the NPC lock set in Act.
        AF.MC.NPC.Available = true;
        AF.MC.NPC.RenewBackUps();
    }

    public void SkipAll()
    {
        // Hidden even when no event is running.
        AF.UI_s.transform.FindChild("SkipButton").gameObject.SetActive(false);
        if (Onevent == false)
            return;
        StartCoroutine(Skipall());
    }

    IEnumerator Skipall()
    {
        // The teardown happens behind a half-second fade to black.
        AF.UI_s.GetComponent<Animator>().SetBool("Black", true);
        yield return new WaitForSeconds(0.5f);
        EndEvent();
        // EndEvent stops this coroutine, so the fade is cleared by a new one.
        StartCoroutine(Unblack());
    }

    /// <summary>
    /// Clears the fade half a second after EndEvent, as a coroutine started after the
    /// StopAllCoroutines call.
    /// </summary>
    IEnumerator Unblack()
    {
        yield return new WaitForSeconds(0.5f);
        AF.UI_s.GetComponent<Animator>().SetBool("Black", false);
    }
}
