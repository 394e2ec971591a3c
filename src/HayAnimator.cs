/*
 * Sends the character and the horse out on an adventure and later brings them back. reset cancels
 * any running coroutine and starts work. work marks CraftControl as crafting at rate 0, locks
 * dragging, moves both toward their outbound points and after two seconds calls
 * AdvantureControl.Reset. close cancels work and runs BacktoPlace, which walks both home if the
 * horse is away, then returns the character to its slot.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.Sqlite;

public class HayAnimator : MonoBehaviour {
    public Vector3 horse_defult;
    public Vector3 horse_goout;
    public Vector3 Stuff_goout;
    public AudioSource horse0;
    public AudioSource horse1;
    public GameObject horse;

    public void reset()
    {
        // Stopping first keeps a second reset from running two outbound sequences at once.
        this.StopAllCoroutines();
        StartCoroutine(work());
    }

    public void close()
    {
        this.StopAllCoroutines();
        StartCoroutine(BacktoPlace());
    }

    IEnumerator work()
    {        
        AF.MC.PlayAudio(horse0);
        this.GetComponent<CraftControl>().craft_rate = 0;
        this.GetComponent<CraftControl>().crafting = true;
        GameObject Stuff = this.GetComponent<CraftControl>().stuff;
        HorseAnimator HA = horse.GetComponent<HorseAnimator>();
        Self_randommove SR = horse.GetComponent<Self_randommove>();
        HA.Horse_act("right");
        Stuff.GetComponent<CharacterAnimator>().Animate_start(1f, "right");
        Stuff.GetComponent<StuffDrag>().Dragable = false;
        Stuff.GetComponent<Self_randommove>().speed = 1.0f;
        // The character heads to the CraftControl LP position plus Stuff_goout. The horse heads to
        // this object's position plus horse_defult plus horse_goout.
        Stuff.GetComponent<Self_randommove>().Move((this.GetComponent<CraftControl>().LP).transform.position + Stuff_goout);
        SR.speed = 1.0f;
        SR.Move(this.transform.position + horse_defult + horse_goout);
        yield return new WaitForSeconds(2);
        this.GetComponent<AdvantureControl>().Reset();
        // Only the character's mover gets FalseAllMoves here; the horse's mover is left as set.
        Stuff.GetComponent<Self_randommove>().FalseAllMoves();
    }

    IEnumerator BacktoPlace()
    {
        GameObject Stuff = this.GetComponent<CraftControl>().stuff;
        Stuff.GetComponent<SpriteOutline>().enabled = false;
        Stuff.transform.parent=null;
        Stuff.GetComponent<CharacterAnimator>().RenewSpritesLayer("players", 1);
        Stuff.GetComponent<SpriteRenderer>().color = Color.white;
        // The character is first placed at the outbound point, so the walk home starts there
        // wherever it was.
        Stuff.transform.position = Stuff_goout + this.GetComponent<CraftControl>().LP.transform.position;
        HorseAnimator HA = horse.GetComponent<HorseAnimator>();
        Self_randommove SR = horse.GetComponent<Self_randommove>();
        // Unity compares Vector3 values approximately. A horse already at home skips the walk, and
        // the character stays at the outbound point until LocateStuff.
        if (horse.transform.position != this.transform.position+horse_defult)
        {
            HA.Horse_act("left");
            Stuff.GetComponent<Self_randommove>().speed = 1.0f;
            Stuff.GetComponent<Self_randommove>().Move((this.GetComponent<CraftControl>().LP).transform.position);
            SR.speed = 1.0f;
            SR.Move(this.transform.position + horse_defult);
            Stuff.GetComponent<CharacterAnimator>().Animate_start(1f, "left");
            yield return new WaitForSeconds(1);
            AF.MC.PlayAudio(horse1);
            yield return new WaitForSeconds(1);
        }
        Stuff.GetComponent<Self_randommove>().FalseAllMoves(); 
        Stuff.GetComponent<StuffDrag>().Dragable = true;
        Stuff.GetComponent<CharacterAnimator>().Animate_start(1f, "idle");
        SR.FalseAllMoves();
        HA.Horse_act("idle");
        Stuff.GetComponent<StuffDrag>().LocateStuff(Stuff.GetComponent<StuffDrag>().Onuse);
    }
}
