/*
 * Loops a magic crafting animation for the character held by CraftControl. A crystal drifts and
 * fires two particle effects, then trades places with the gear, then circles faster while the
 * gear's outline flashes random colours. reset starts work, which restarts itself after about 25
 * seconds. close stops it, hides the particles and gear, and puts the crystal back at MagicDefult.
 */
using UnityEngine;
using System.Collections;

public class MagicAnimator : MonoBehaviour {
    public GameObject Partical0;
    public GameObject Partical1;
    public GameObject Crystal;
    public Transform RotateCenter;
    public Transform MagicDefult;
    public GameObject Gear;
    public AudioSource ASdrak;
    public AudioSource ASice;
    public AudioSource ASLongDark;
    public AudioSource ASFire;

    public void reset()
    {
        StartCoroutine(work());
    }

    public void close()
    {
        this.StopAllCoroutines();
        Partical0.SetActive(false);
        Partical1.SetActive(false);
        Gear.SetActive(false);
        Crystal.GetComponent<Self_randommove>().FalseAllMoves();
        // Placing the crystal directly at MagicDefult lets the next reset start from the same
        // spot.
        Crystal.transform.position = MagicDefult.position;

        // Exceptions are swallowed; everything above is already reset if the character lookup
        // fails.
        try
        {
            CharacterAnimator CA = base.GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
            CA.LeftHandWeapon.GetComponentInChildren<SpriteRenderer>().color = Color.white;
            CA.Animate_start(1, "idle");
        }
        catch { }
    }
    IEnumerator work()
    {
        Gear.SetActive(false);
        Partical0.SetActive(false);
        Partical1.SetActive(false);
        Self_randommove crystalMove = Crystal.GetComponent<Self_randommove>();
        CharacterAnimator CA = base.GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
        CA.Animate_start(1, "front");
        yield return new WaitForSeconds(1.0f);
        crystalMove.speed = 0.2f;
        crystalMove.Move(RotateCenter.position);
        CA.Animate_start(2, "front");
        AF.MC.PlayAudio(ASdrak);
        yield return new WaitForSeconds(4);
        CA.Animate_start(0.8f, "front");
        crystalMove.speed = 1f;
        // The points used from here on are RotateCenter and the spots 16 units left and right of
        // it along x.
        crystalMove.Move(RotateCenter.position - new Vector3(16, 0, 0));
        yield return new WaitForSeconds(1);
        AF.MC.PlayAudio(ASFire);
        Partical0.SetActive(true);
        crystalMove.speed = 1f;
        crystalMove.Move(RotateCenter.position + new Vector3(16, 0, 0));
        yield return new WaitForSeconds(1);
        AF.MC.PlayAudio(ASFire);
        Partical1.SetActive(true);
        yield return new WaitForSeconds(2);
        Gear.SetActive(true);
        AF.MC.PlayAudio(ASice);
        // The sprite index comes from column 0 of the user's Temp row for this GearID, not from
        // GearID itself.
        Gear.GetComponent<SpriteRenderer>().sprite = AF.item.GearList[int.Parse(AF.User.Temp[base.GetComponent<CraftControl>().GearID][0])];
        Gear.GetComponent<SpriteOutline>().enabled = false;
        Self_randommove gearMove = Gear.GetComponent<Self_randommove>();
        gearMove.FalseAllMoves();
        // The gear appears on the left point, opposite the crystal. The two then trade sides
        // twice, two seconds apart, before the gear moves to the centre.
        Gear.transform.position = RotateCenter.position - new Vector3(16, 0, 0);
        Instantiate(AF.item.Partical_Shop[1], Gear.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(2);
        crystalMove.speed = 1;
        crystalMove.Move(RotateCenter.position - new Vector3(16, 0, 0));
        gearMove.speed = 1;        
        gearMove.Move(RotateCenter.position + new Vector3(16, 0, 0));
        yield return new WaitForSeconds(2);
        crystalMove.speed = 1;
        crystalMove.Move(RotateCenter.position + new Vector3(16, 0, 0));
        gearMove.speed = 1;
        gearMove.Move(RotateCenter.position - new Vector3(16, 0, 0));
        yield return new WaitForSeconds(2);
        // Circling speeds up in three stages: -65, -130 and -260 degrees per second. Meanwhile
        // Animate_start's first argument drops from 0.8 to 0.5 to 0.25, and the colour flashes go
        // from one second apart to half a second apart.
        crystalMove.degreesPerSecond = -65;
        crystalMove.MoveCircle();
        gearMove.speed = 1;
        gearMove.Move(RotateCenter.position);
        yield return new WaitForSeconds(1);
        AF.MC.PlayAudio(ASLongDark);
        Gear.GetComponent<SpriteOutline>().enabled = true;
        Gear.GetComponent<SpriteOutline>().color = RandomColor();
        yield return new WaitForSeconds(1);
        Gear.GetComponent<SpriteOutline>().color = RandomColor();
        yield return new WaitForSeconds(1);
        Gear.GetComponent<SpriteOutline>().color = RandomColor();
        yield return new WaitForSeconds(1);
        Gear.GetComponent<SpriteOutline>().color = RandomColor();

        CA.Animate_start(0.5f,"front");
        crystalMove.degreesPerSecond = -130;
        crystalMove.MoveCircle();
        AF.MC.PlayAudio(ASLongDark);

        yield return new WaitForSeconds(0.5f);
        Gear.GetComponent<SpriteOutline>().color = RandomColor();
        yield return new WaitForSeconds(0.5f);
        Gear.GetComponent<SpriteOutline>().color = RandomColor();
        yield return new WaitForSeconds(0.5f);
        Gear.GetComponent<SpriteOutline>().color = RandomColor();
        yield return new WaitForSeconds(0.5f);
        Gear.GetComponent<SpriteOutline>().color = RandomColor();

        CA.Animate_start(0.25f, "front");
        crystalMove.degreesPerSecond = -260;
        crystalMove.MoveCircle();
        AF.MC.PlayAudio(ASLongDark);

        yield return new WaitForSeconds(0.5f);
        Gear.GetComponent<SpriteOutline>().color = RandomColor();
        yield return new WaitForSeconds(0.5f);
        Gear.GetComponent<SpriteOutline>().color = RandomColor();
        yield return new WaitForSeconds(0.5f);
        Gear.GetComponent<SpriteOutline>().color = RandomColor();
        yield return new WaitForSeconds(0.5f);
        Gear.GetComponent<SpriteOutline>().color = RandomColor();

        // The gear vanishes in a particle burst and the crystal heads home. Two seconds later a
        // new pass starts.
        Instantiate(AF.item.Partical_Shop[1], Gear.transform.position, Quaternion.identity);
        Gear.SetActive(false);
        crystalMove.speed = 1f;
        crystalMove.Move(MagicDefult.position);
        CA.Animate_start(1, "front");
        Partical0.SetActive(false);
        Partical1.SetActive(false);
            
        yield return new WaitForSeconds(2);
        StartCoroutine(work());
    }

    /// <summary>
    /// Picks any MagicColor entry with equal chance, since Random.Range with ints excludes the
    /// upper bound, and divides its components by 255.
    /// </summary>
    private Color RandomColor()
    {
        int i = Random.Range(0, AF.MagicColor.Length);
        return AF.MagicColor[i] / 255;
    }
}
