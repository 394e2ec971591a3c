/*
 * Loops a forging animation for the character held by CraftControl until close is called. reset
 * starts work, which sets heatvalue and the cold flag, hammers three times and lifts the
 * red-tinted gear, then starts itself again. Update turns the two flags into a glow that fades
 * from alpha 1 to 0 and back at 0.3 per second, about 3.3 seconds each way. close clears both
 * flags, stops the coroutines and returns the character to idle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ForgeAnimator : MonoBehaviour {
    public Vector3 Partical0;
    public Vector3 Partical1;
    public GameObject heat;
    public Sprite harmer;
    public GameObject CraftGear;
    public AudioSource Forge;
    public AudioSource Smoke;

    /// <summary>
    /// cold drains heatvalue and overheat refills it. Each flag hands over to the other at its
    /// bound, so in the cycle at most one is set.
    /// </summary>
    private bool cold;
    private bool overheat;
    private float heatvalue;

   public void reset()
    {
        StartCoroutine(work());
    }

    void Update()
    {
        if (cold == true)
        {
            heatvalue -= 0.3f * Time.deltaTime;
            if (heatvalue <= 0)
            {
                heatvalue = 0;
                cold = false;
                overheat = true;
            }
        }
        else if (overheat == true)
        {
            heatvalue += 0.3f * Time.deltaTime;
            if (heatvalue >= 1)
            {
                cold = true;
                overheat = false;
                heatvalue = 1;
            }
        }
        // After close, both flags are clear and heatvalue is 1, so the glow stays fully opaque.
        heat.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, heatvalue);
    }

    public void close()
    {
        cold = false;
        overheat = false;
        heatvalue = 1;
        this.StopAllCoroutines();
        CraftGear.SetActive(false);
        // Exceptions here are swallowed. The flags, coroutines and CraftGear are already reset
        // above, so close still ends the animation if the character lookup fails.
        try
        {
            CharacterAnimator CA = base.GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
            CA.LeftHandWeapon.GetComponentInChildren<SpriteRenderer>().color = Color.white;
            CA.Animate_start(1, "idle");
            CA.LeftleftHandWeapon.GetComponentInChildren<SpriteRenderer>(true).sortingOrder = CA.GetComponent<SpriteRenderer>().sortingOrder;
        }catch { }
    }

    IEnumerator work()
    {
        heatvalue = 1;
        cold = true;
        CharacterAnimator CA = base.GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
        int gearID = base.GetComponent<CraftControl>().GearID;
        CraftGear.GetComponent<SpriteRenderer>().sprite = AF.item.GearList[gearID];
        CraftGear.SetActive(false);
        CA.Animate_start(1, "front");
        yield return new WaitForSeconds(1.0f);   
        CA.Animate_start(1,"left");
        CraftGear.SetActive(true);
        // The sorting order is raised to 5 for the hammering and restored to the character's own
        // order afterwards.
        CA.LeftleftHandWeapon.GetComponentInChildren<SpriteRenderer>(true).sortingOrder=5;
        // Three strikes of two seconds each. A whole pass lasts about 12 seconds before it
        // restarts.
        for(int j=0;j<3;j++)
        {
            CA.ItemGrabWave(1, true, true,true,harmer);
            yield return new WaitForSeconds(1.0f);
            AF.MC.PlayAudio(Forge);
            Instantiate(AF.item.Partical_Shop[3], this.Partical0 + this.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(1.0f);
        }
        CA.LeftleftHandWeapon.GetComponentInChildren<SpriteRenderer>(true).sortingOrder = CA.GetComponent<SpriteRenderer>().sortingOrder;
        CraftGear.SetActive(false);
        CA.Animate_start(1, "front");
        yield return new WaitForSeconds(2.0f);
        CA.Animate_start(1, "right");
        yield return new WaitForSeconds(1.0f);
        CA.LeftHandWeapon.GetComponentInChildren<SpriteOutline>(true).enabled = false;
        CA.ItemGrabWave(1, true, false,true,AF.item.GearList[gearID]);
        CA.LeftHandWeapon.GetComponentInChildren<SpriteRenderer>(true).color = Color.red;
        yield return new WaitForSeconds(1.0f);
        Instantiate(AF.item.Partical_Shop[4], this.Partical1 + this.transform.position, Quaternion.identity);
        AF.MC.PlayAudio(Smoke);
        yield return new WaitForSeconds(1.0f);
        StartCoroutine(work());
    }

    
}
