/*
 * Runs an endless crafting loop on the character held in the sibling CraftControl's stuff. reset
 * starts a coroutine that turns the character back, waves gear GearID three times with the work
 * sound a second apart, turns it front, spawns Partical_Shop[3] here and then starts itself again,
 * six seconds per cycle in all. close stops the loop and returns the character to idle.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Loops the handwork sequence: the worker turns to the table, works the gear three times, then
/// holds it up.
/// </summary>
public class CraftTableAnimator : MonoBehaviour {
    public AudioSource ASwork;

    public void reset()
    {
        StartCoroutine(work());
    }

    public void close()
    {
        // Stop first, or the running loop would overwrite idle on its next step.
        this.StopAllCoroutines();
        try
        {
            CharacterAnimator CA = base.GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
            CA.Animate_start(1, "idle");
        }
        catch { }
    }

    IEnumerator work()
    {
        CharacterAnimator CA = base.GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
        int gearID = base.GetComponent<CraftControl>().GearID;
        CA.Animate_start(1, "back");
        yield return new WaitForSeconds(1.0f);
        for (int j = 0; j < 3; j++)
        {
            CA.ItemGrabWave(1, true, true, true, AF.item.GearList[gearID]);
            AF.MC.PlayAudio(ASwork);
            yield return new WaitForSeconds(1.0f);
        }
        CA.Animate_start(1, "front");
        yield return new WaitForSeconds(1.0f);
        Instantiate(AF.item.Partical_Shop[3], this.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(1.0f);
        StartCoroutine(work());
    }
}
