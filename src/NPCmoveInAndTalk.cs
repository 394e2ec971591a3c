using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Brings visitors into the shop one at a time while Available: each walks in from the door to the
/// counter, talks, waits and walks out again. BackUps holds who comes next.
/// </summary>
public class NPCmoveInAndTalk : MonoBehaviour {
    public bool Available;
    public Vector3 Door;
    public Vector3 Counter;
    public List<int> BackUps = new List<int>();
    GameObject npc;

    void Start()
    {
        RenewBackUps();
    }

    /// <summary>
    /// Removes the visitor in the shop, with its speech bubble, and stops the visits until
    /// RenewBackUps starts them again.
    /// </summary>
    public void DestroyNPC()
    {
        StopAllCoroutines();
        if (npc != null)
        {
            npc.GetComponent<CharacterSpeak>().DestroySpeek();
            Destroy(npc);
        }
        npc = null;
    }

    /// <summary>
    /// Draws the next visitors again (the random-request characters 100 to 163) and restarts the
    /// visits.
    /// </summary>
    public void RenewBackUps()
    {
        StopAllCoroutines();
        BackUps = new List<int>();
        for (int i = 0; i < 3; i++)
        {
            BackUps.Add(Random.Range(100, 164));
        }
        StartCoroutine(Visit());
    }

    IEnumerator Visit()
    {
        yield return new WaitForSeconds(Random.Range(5, 10));
        if (Available && npc == null)
        {
            int id = BackUps[0];
            BackUps.RemoveAt(0);
            BackUps.Add(Random.Range(100, 164));
            npc = Instantiate(AF.item.Char_prefab[id], Door, Quaternion.identity) as GameObject;
            npc.GetComponent<Self_randommove>().Move(Counter);
            npc.GetComponent<CharacterAnimator>().Animate_start(1, "back");
            yield return new WaitForSeconds(2);
            npc.GetComponent<CharacterAnimator>().Animate_start(1, "idle");
            npc.GetComponent<NPCClass>().VoiceClicked();
            yield return new WaitForSeconds(10);
            npc.GetComponent<CharacterSpeak>().DestroySpeek();
            npc.GetComponent<Self_randommove>().Move(Door);
            npc.GetComponent<CharacterAnimator>().Animate_start(1, "front");
            yield return new WaitForSeconds(2);
            npc.GetComponent<CharacterSpeak>().DestroySpeek();
            Destroy(npc);
            npc = null;
        }
        StartCoroutine(Visit());
    }
}
