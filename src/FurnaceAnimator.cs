/*
 * Loops a furnace animation for the character held by CraftControl. For each material the gear
 * lists, the character fetches it, heats it and comes back holding the gear sprite. reset starts
 * work, which restarts itself after each pass. close hides the particle object, stops the
 * coroutines and sets the character idle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FurnaceAnimator : MonoBehaviour {
    public GameObject LeftObject;
    public GameObject RightObject;
    public GameObject Partical;
    public AudioSource ASgrab;
    public AudioSource ASheavy;
    public AudioSource ASfire;

    public void reset()
    {
        StartCoroutine(work());
    }

    public void close()
    {
        Partical.SetActive(false);
        this.StopAllCoroutines();
        // Exceptions are swallowed, so the particle is already hidden and the loop stopped even if
        // the character lookup fails.
        try
        {
            CharacterAnimator CA = base.GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
            CA.Animate_start(1, "idle");
        }
        catch { }
    }

    IEnumerator work()
    {
        Partical.SetActive(true);
        CharacterAnimator CA = base.GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
        int gearID = base.GetComponent<CraftControl>().GearID;

        for (int j = 0; j < 3;j++ )
        {
            // Columns 17, 19 and 21 hold up to three material ids. Empty columns are skipped, so a
            // gear with fewer materials makes fewer trips.
            if (!string.IsNullOrEmpty(AF.Sys.Gear[gearID][17 + j * 2]))
            {
                // One trip lasts 10 seconds, so a gear with three materials takes 30 seconds per
                // pass.
                CA.Animate_start(1, "back");
                yield return new WaitForSeconds(1);
                CA.Animate_start(1, "left");
                yield return new WaitForSeconds(2);
                LeftObject.GetComponent<Self_resize>().enabled = true;
                AF.MC.PlayAudio(ASgrab);
                // Shows the material's own sprite, parsed from the same column tested above.
                // int.Parse throws if that column is not a number.
                CA.ItemGrabWave(1, true, true, false, AF.item.GearList[int.Parse(AF.Sys.Gear[gearID][17 + j * 2])]);
                yield return new WaitForSeconds(0.5f);
                Instantiate(AF.item.Partical_Shop[1], CA.LeftleftHandWeapon.transform.GetComponentInChildren<SpriteRenderer>(true).transform.position, Quaternion.identity);
                yield return new WaitForSeconds(1.0f);
                CA.Animate_start(1, "back");
                AF.MC.PlayAudio(ASfire);
                yield return new WaitForSeconds(2);
                CA.Animate_start(1, "right");
                yield return new WaitForSeconds(1.0f);
                CA.LeftHandWeapon.GetComponentInChildren<SpriteOutline>(true).enabled = false;
                // Swaps to the gear's sprite with its outline off, then bursts a particle at that
                // hand.
                CA.ItemGrabWave(1, true, false, false, AF.item.GearList[gearID]);
                yield return new WaitForSeconds(0.5f);
                Instantiate(AF.item.Partical_Shop[1], CA.LeftHandWeapon.transform.GetComponentInChildren<SpriteRenderer>(true).transform.position, Quaternion.identity);
                yield return new WaitForSeconds(1.0f);
                AF.MC.PlayAudio(ASheavy);
                RightObject.GetComponent<Self_resize>().enabled = true;
                yield return new WaitForSeconds(1.0f);
            }
        }
        // Starts a fresh pass a frame later, so the sequence repeats until close.
        yield return null;
        // When no material column is filled, a pass is only this one-frame wait.
        StartCoroutine(work());
    }

    
}
