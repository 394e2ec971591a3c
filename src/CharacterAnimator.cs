/*
 * Drives a character's sprite animation and hand-held items by running one coroutine at a time on
 * this behaviour. Animate_start maps an animation name to a coroutine, and ItemGrabWave starts the
 * grab sequence. Both first call CloseCurrentCoroutine, which stops every running coroutine and
 * hides the four hand objects, so a new animation replaces the old one. Each coroutine writes
 * frames into SR and waits multiples of speed times RegulatSpeed between them. The idle routine
 * restarts itself indefinitely, and its speech branch hands a line to CharacterSpeak on the same
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CharacterAnimator : MonoBehaviour {

	public StuffClass MySC;

	/// <summary>
	/// Each direction list is read at indices 0 to 2, and index 1 serves as the resting frame for
	/// the idle, one-frame and skill routines.
	/// </summary>
	public List<Sprite> Sprite_front = new List<Sprite>();
	public List<Sprite> Sprite_back = new List<Sprite>();
	public List<Sprite> Sprite_left = new List<Sprite>();
	public List<Sprite> Sprite_right = new List<Sprite>();

	public List<Sprite> Sprite_surprise = new List<Sprite>();
	public List<Sprite> Sprite_no = new List<Sprite>();
	public List<Sprite> Sprite_yes = new List<Sprite>();
	public List<Sprite> Sprite_laugh = new List<Sprite>();

	public List<Sprite> Sprite_poss = new List<Sprite>();

	public List<Sprite> Sprite_Bossbat_front = new List<Sprite> ();
	public List<Sprite> Sprite_Bossbat_left = new List<Sprite> ();
	public List<Sprite> Sprite_Bossbat_right = new List<Sprite> ();
	public List<Sprite> Sprite_Bossbat_back = new List<Sprite> ();

	public SpriteRenderer SR;
	/// <summary>
	/// Multiplies every frame delay, so one unit of waiting is speed * RegulatSpeed seconds; with
	/// speed 1 and RegulatSpeed 0.1, a unit is 0.1 s.
	/// </summary>
	public float RegulatSpeed;
	/// <summary>
	/// Holds the last coroutine started through Animate_start or ItemGrabWave;
	/// CloseCurrentCoroutine acts only when it is non-null. Self-restarted idle rounds are not
	/// stored here.
	/// </summary>
	IEnumerator coroutine;
	/// <summary>
	/// LeftHandWeapon and RightHandWeapon are used when facing right, and the Leftleft and
	/// LeftRight objects when facing left. LeftHandWeapon is also the item for the skill and magic
	/// routines.
	/// </summary>
	public GameObject LeftHandWeapon;
	public GameObject RightHandWeapon;
	public GameObject LeftleftHandWeapon;
	public GameObject LeftRightHanfWeapon;

	public List<SpriteRenderer> Sprites = new List<SpriteRenderer>();

	/// <summary>
	/// Selects the transformation pose path, and makes idle speech look up its line with the BOSS
	/// value from user data instead of this object's StuffID.
	/// </summary>
	public bool boss;

	///////CODE TBL////////
	static Dictionary<string, int> animationCodes = new Dictionary<string, int>(){
	{"left",0},
	{"right",1},
	{"front",2},
	{"back",3},
	{"surprise",4},
	{"idle",5},
	{"bad",6},
	{"yes1",7},
	{"yes2",8},
	{"yes3",9},
	{"yes4",10},
	{"laugh1",11},
	{"laugh2",12},
	{"laugh3",13},
	{"laugh4",14},
	{"laugh5",15},
	{"door",16}
	};
	//////////////////////

	public void Animate_start(float speed, string Animation)
	{
		// Stopping first matters because looping routines such as AniIE_regular and AniIE_Idle
		// would otherwise keep writing SR.sprite beside the new animation.
		CloseCurrentCoroutine();
		switch (Animation)
		{
		case "left":
			coroutine = AniIE_regular(speed,Sprite_left);
			break;

		case "right":
			coroutine = AniIE_regular(speed,Sprite_right);
			break;
			
		case "front":
			coroutine = AniIE_regular(speed,Sprite_front);
			break;
			
		case "back":
			coroutine = AniIE_regular(speed,Sprite_back);
			break;
			
		case "surprise":
			coroutine = AniIE_OneFrame(Sprite_surprise,0);
			break;
		case "bad":
			coroutine = AniIE_regular(speed,Sprite_no);
			break;

		case "yes":
			coroutine = AniIE_regular(speed,Sprite_yes);
			break;

		case "laugh":
			coroutine = AniIE_regular(speed,Sprite_laugh);
			break;
		// The skill and magic pairs always use the right-facing sprites. A start routine leaves
		// LeftHandWeapon shown, and the matching end routine puts the rest frame back.
		case "skill_start":
			coroutine = AniIE_skill_attack_start(speed,Sprite_right);
			break;
		case "skill_end":
			coroutine = AniIE_skill_attack_end(speed,Sprite_right);
			break;
		case "magic_start":
			coroutine = AniIE_skill_magic_start(speed,Sprite_right);
			break;
		case "magic_end":
			coroutine = AniIE_skill_magic_end(speed,Sprite_right);
			break;
		// Bosses play the whole Sprite_poss list once through and hold the last frame; other
		// characters cycle its first three frames like a walk.
		case "pose":
			if(boss)
			{
				coroutine = AniIE_Poss_BossTransfer(speed);
			}
			else
			{
				coroutine = AniIE_regular(speed,Sprite_poss);
			}

			break;
		case "BatBack":
			coroutine = AniIE_Poss_BossTransferBack(speed);
			break;
		case "BatLookAround":
			coroutine = AniIE_Poss_BossTransferBack(speed);
			break;
		case "idle":
			coroutine = AniIE_Idle(speed);
			break;

		case "right_still":
			coroutine = AniIE_OneFrame(Sprite_right, 1);
			break;
		case "right_hand":
			coroutine = AniIE_OneFrame(Sprite_right, 0);
			break;

		case "PetIdle":
			coroutine = AniIE_PetsIdle(speed);
			break;
		case "FrontIdle":
			coroutine = AniIE_OneFrame(Sprite_front, 1);
			break;
		case "BackIdle":
			coroutine = AniIE_OneFrame(Sprite_back, 1);
			break;
		case "LeftIdle":
			coroutine = AniIE_OneFrame(Sprite_left, 1);
			break;
		case "RightIdle":
			coroutine = AniIE_OneFrame(Sprite_right, 1);
			break;


		case "left_bat":
			coroutine = AniIE_regular(speed,Sprite_Bossbat_left);
			break;
			
		case "right_bat":
			coroutine = AniIE_regular(speed,Sprite_Bossbat_right);
			break;
			
		case "front_bat":
			coroutine = AniIE_regular(speed,Sprite_Bossbat_front);
			break;
			
		case "back_bat":
			coroutine = AniIE_regular(speed,Sprite_Bossbat_back);
			break;
		// An unknown code starts nothing; the previous animation is already stopped.
		default:
			Debug.Log("wrong animation Code:"+Animation);
			return;


		}
		StartCoroutine(coroutine);
	}


	/// <summary>
	/// Loops indefinitely in a 0, 1, 2, 1 ping-pong, one unit per frame, so the list needs at least
	/// three sprites. With a 0.1 s unit, one cycle takes 0.4 s. It stops only through
	/// CloseCurrentCoroutine.
	/// </summary>
	IEnumerator AniIE_regular(float speed, List<Sprite> Spritelist)
	{
		while(true)
		{
		for(int i = 0;i < 3;i++)
		{
			SR.sprite = Spritelist[i];
			yield return new WaitForSeconds(speed * RegulatSpeed);
		}
		SR.sprite = Spritelist[1];
		yield return new WaitForSeconds(speed* RegulatSpeed);
		}
	
	}

	/// <summary>
	/// Sets a single frame and ends after one second; the sprite stays on screen afterwards.
	/// </summary>
	IEnumerator AniIE_OneFrame(List<Sprite> Spritelist, int frame){
		SR.sprite = Spritelist [frame];
		yield return new WaitForSeconds(1);
	}

	/// <summary>
	/// Plays one 0, 1, 2, 1 pass where frame[i] scales the wait of step i, so frame needs four
	/// entries; for example, frame {1, 2, 1, 3} gives waits of 1, 2, 1 and 3 units.
	/// </summary>
	IEnumerator AniIE_special(float speed, List<Sprite> Spritelist,List<float> frame)
	{
		for(int i = 0;i < 3;i++)
		{
			SR.sprite = Spritelist[i];
			yield return new WaitForSeconds(speed* RegulatSpeed * frame[i]);
		}
		SR.sprite = Spritelist[1];
		yield return new WaitForSeconds(speed* RegulatSpeed * frame[3]);
	}





	public void ItemGrabWave(float speed, bool lefthand, bool leftside, bool wave,Sprite Item)
	{
		CloseCurrentCoroutine();
		coroutine = AniIE_GrabAndWave(speed, lefthand,leftside,wave,Item);
		StartCoroutine(coroutine);
	}

	/// <summary>
	/// Picks the sprite list and hand by facing side, then shows the rest frame and the reach frame
	/// (index 2 for the left hand, 0 for the right). It then shows the hand, holds it and hides it
	/// again: 1 + 1 + 3 + 3 units, so 0.8 s with a 0.1 s unit.
	/// </summary>
	IEnumerator AniIE_GrabAndWave(float speed, bool lefthand, bool leftside, bool wave,Sprite Item)
	{
		List<Sprite> Spritelist;
		GameObject hand;
		if(leftside)
		{
			Spritelist = Sprite_left;
			if(lefthand)
			{
				hand = LeftleftHandWeapon;
			}
			else
			{
				hand = LeftRightHanfWeapon;
			}
		}else
		{
			Spritelist = Sprite_right;
			if(lefthand)
			{
				hand = LeftHandWeapon;
			}
			else
			{
				hand = RightHandWeapon;
			}
		}


		SR.sprite = Spritelist[1];

			yield return new WaitForSeconds(speed* RegulatSpeed);

		if(lefthand)
		{
			SR.sprite = Spritelist[2];
		}else{
			SR.sprite = Spritelist[0];
		}

			yield return new WaitForSeconds(speed* RegulatSpeed);
		hand.SetActive(true);
		// A null Item keeps whatever sprite the hand already shows.
		if(Item !=null)
		{
			hand.GetComponentInChildren<SpriteRenderer>().sprite = Item;
		}
		// Resetting the Weaponwave before the hold means a wave starts from its default pose.
		hand.GetComponent<Weaponwave>().defalt();
		yield return new WaitForSeconds(speed* RegulatSpeed * 3);
		// Both branches wait the same three units, so wave decides only whether act is called, not
		// the length.
		if(wave)
		{
			hand.GetComponent<Weaponwave>().act(speed);
			yield return new WaitForSeconds(speed* RegulatSpeed *  3);
		}
		else
		{	
			yield return new WaitForSeconds(speed* RegulatSpeed *  3);
		}

		SR.sprite = Spritelist[1];
		hand.SetActive(false);
	}


	/// <summary>
	/// Ends with the weapon still visible and its act running; nothing here hides it.
	/// </summary>
	IEnumerator AniIE_skill_attack_start(float speed, List<Sprite> Spritelist)
	{
		GameObject weapon = LeftHandWeapon;

		SR.sprite = Spritelist[1];
		yield return new WaitForSeconds(speed* RegulatSpeed);
		SR.sprite = Spritelist[2];
		yield return new WaitForSeconds(speed* RegulatSpeed);
		weapon.GetComponent<Weaponwave>().defalt();
		weapon.SetActive(true);
		yield return new WaitForSeconds(speed* RegulatSpeed);
		weapon.GetComponent<Weaponwave>().act(speed);

	}

	/// <summary>
	/// Waits one unit, then restores the rest frame and hides LeftHandWeapon.
	/// </summary>
	IEnumerator AniIE_skill_attack_end(float speed, List<Sprite> Spritelist)
	{
		GameObject weapon = LeftHandWeapon;
		yield return new WaitForSeconds(speed* RegulatSpeed);
		SR.sprite = Spritelist[1];
		weapon.SetActive(false);
	}

	/// <summary>
	/// Unlike the attack start, the weapon is shown before defalt is called, and act is never
	/// called.
	/// </summary>
	IEnumerator AniIE_skill_magic_start(float speed, List<Sprite> Spritelist)
	{
		GameObject weapon = LeftHandWeapon;
		
		SR.sprite = Spritelist[1];
		yield return new WaitForSeconds(speed* RegulatSpeed);
		SR.sprite = Spritelist[2];
		yield return new WaitForSeconds(speed* RegulatSpeed);
		weapon.SetActive(true);
		weapon.GetComponent<Weaponwave>().defalt();
	}
	
	IEnumerator AniIE_skill_magic_end(float speed, List<Sprite> Spritelist)
	{
		GameObject weapon = LeftHandWeapon;
		yield return new WaitForSeconds(speed* RegulatSpeed);
		SR.sprite = Spritelist[1];
		weapon.SetActive(false);
	}

	/// <summary>
	/// Does nothing for non-bosses; for bosses it steps through every Sprite_poss entry once and
	/// stops on the last.
	/// </summary>
	IEnumerator AniIE_Poss_BossTransfer(float speed)
	{
		if(boss){
			for (int i = 0; i < Sprite_poss.Count; i++) {
				SR.sprite = Sprite_poss[i] ;
				yield return new WaitForSeconds (speed* RegulatSpeed);
			}
		}
	}

	/// <summary>
	/// Plays Sprite_poss indices 3 down to 0, so a boss needs at least four pose sprites.
	/// </summary>
	IEnumerator AniIE_Poss_BossTransferBack(float speed)
	{
		if(boss){
			for (int i = 3; i >=0; i--) {
				SR.sprite = Sprite_poss[i] ;
				yield return new WaitForSeconds (speed* RegulatSpeed);
			}
		}
	}


	/// <summary>
	/// Runs one idle round: it rests on front frame 1 for 20 to 99 units, does one of five random
	/// actions, then starts a fresh round. With a 0.1 s unit and a wait of 50, the character rests
	/// for 5 s.
	/// </summary>
	IEnumerator AniIE_Idle(float speed)
	{
		SR.sprite = Sprite_front [1];
		// Random.Range with int arguments excludes the upper bound, so wait is 20 to 99 and move
		// is 0 to 4.
		float wait = Random.Range (20, 100);
		yield return new WaitForSeconds (speed* RegulatSpeed * wait);
		int move = Random.Range (0, 5);
		switch (move)
	    {
		case 0:
			// Turns through front, left, back and right 1 to 4 times, four units per facing.
			int randontime = Random.Range(1,5);
			int delay = 4;
			for(int i = 0; i < randontime;i++){
			SR.sprite = Sprite_front [1];
			yield return new WaitForSeconds (speed* RegulatSpeed * delay);
			SR.sprite = Sprite_left [1];
			yield return new WaitForSeconds (speed* RegulatSpeed * delay);
			
			SR.sprite = Sprite_back [1];
			yield return new WaitForSeconds (speed* RegulatSpeed * delay);
			
			SR.sprite = Sprite_right [1];
			yield return new WaitForSeconds (speed* RegulatSpeed * delay);
			}
			break;
			
		case 1:
			int shakes = Random.Range(3,6);
			for(int i = 0; i < shakes;i++){
			SR.sprite = Sprite_no [0];
			yield return new WaitForSeconds (speed* RegulatSpeed * 0.5f);
			SR.sprite = Sprite_no [1];
			yield return new WaitForSeconds (speed* RegulatSpeed * 0.5f);
			SR.sprite = Sprite_no [2];
			yield return new WaitForSeconds (speed* RegulatSpeed * 0.5f);
			SR.sprite = Sprite_no [1];
			yield return new WaitForSeconds (speed* RegulatSpeed *0.5f);
			}
			// Shakes is 3 to 5, so the surprise face follows only when it is 5.
			if (shakes > 4)
			{
			SR.sprite = Sprite_surprise [0];
			yield return new WaitForSeconds (speed* RegulatSpeed * 4);
			}
			break;
			
		case 2:
			SR.sprite = Sprite_laugh [0];
			yield return new WaitForSeconds (speed* RegulatSpeed * 2);
			SR.sprite = Sprite_laugh [1];
			yield return new WaitForSeconds (speed* RegulatSpeed * 2);
			// After the two lead-in frames, frames 2 and 1 repeat 2 to 4 times at two units each.
			int laughs = Random.Range(2,5);
			for(int i = 0; i < laughs;i++)
			{
			SR.sprite = Sprite_laugh [2];
			yield return new WaitForSeconds (speed* RegulatSpeed * 2);
			SR.sprite = Sprite_laugh [1];
			yield return new WaitForSeconds (speed* RegulatSpeed * 2);
			}
			break;
			
		case 3:
			// Nods 20 to 39 times at 1.5 units per frame.
			int nods = Random.Range(20,40);
			for(int i = 0; i < nods;i++){
				SR.sprite = Sprite_yes [0];
				yield return new WaitForSeconds (speed* RegulatSpeed * 1.5f);
				SR.sprite = Sprite_yes [1];
				yield return new WaitForSeconds (speed* RegulatSpeed *1.5f);
			}
			break;

		case 4:
			// Speech happens only while AF.EC.Onevent is false; otherwise the round ends with no
			// action.
			if(!AF.EC.Onevent)
			{
			// The key is "word" plus 0, 1 or 2 plus the AF.Lang entry for AF.LanguageSetting. The
			// line shows at speed 0.5, and its bubble removes itself.
			int wordIndex = Random.Range(0,3);
				string line=null;
				if(boss){
					line = AF.Sys.ReadString("stuff","word"+wordIndex.ToString()+AF.Lang[AF.LanguageSetting], AF.User.ReadInt("user_data","BOSS", 0));
				}
				else{
					line = AF.Sys.ReadString("stuff","word"+wordIndex.ToString()+AF.Lang[AF.LanguageSetting], GetComponent<StuffDrag>().StuffID);
				}
			GetComponent<CharacterSpeak>().Speak(line,0.5f,true);
			yield return new WaitForSeconds (1);
			}
			break;
		}
		SR.sprite = Sprite_front [1];
		// The next round is a new coroutine not stored in coroutine, but StopAllCoroutines in
		// CloseCurrentCoroutine still ends it.
		StartCoroutine (AniIE_Idle (speed));
	
	} 

	/// <summary>
	/// Picks one of six patterns with Random.Range(0, 6), plays it once and ends; unlike the idle
	/// routine, it does not restart itself.
	/// </summary>
	IEnumerator AniIE_PetsIdle(float speed)
	{
		int i = Random.Range(0,6);
		if(i==0)
		{
			for (int n=0; n<50; n++)
			{
			SR.sprite = Sprite_front [1];
			yield return new WaitForSeconds (speed*RegulatSpeed);
			SR.sprite = Sprite_front [0];
			yield return new WaitForSeconds (speed*RegulatSpeed*0.5f);
			SR.sprite = Sprite_front [2];
			// Random.Range(2, 4) with ints gives 2 or 3 units.
			yield return new WaitForSeconds (speed*RegulatSpeed * Random.Range(2, 4));
			}

		}
		else if(i == 1)
		{
			for (int n=0; n<50; n++)
			{
				SR.sprite = Sprite_front [1];
				yield return new WaitForSeconds (speed*RegulatSpeed );
				SR.sprite = Sprite_left [1];
				yield return new WaitForSeconds (speed*RegulatSpeed );
				SR.sprite = Sprite_back [1];
				yield return new WaitForSeconds (speed*RegulatSpeed );
				SR.sprite = Sprite_right [1];
				yield return new WaitForSeconds (speed*RegulatSpeed );
			}
		}
		else if(i == 2)
		{
			for (int n=0; n<50; n++)
			{
				SR.sprite = Sprite_back [1];
				yield return new WaitForSeconds (speed*RegulatSpeed );
				SR.sprite = Sprite_left [1];
				yield return new WaitForSeconds (speed*RegulatSpeed );
				SR.sprite = Sprite_front [1];
				yield return new WaitForSeconds (speed*RegulatSpeed );
				SR.sprite = Sprite_right [1];
				yield return new WaitForSeconds (speed*RegulatSpeed );
			}
		}
		else if(i == 3)
		{
			// The bound is drawn again at every check, so the loop ends at the first n not below a
			// fresh draw of 10 to 14. It makes at least 10 and at most 14 passes.
			for (int n=0; n<Random.Range(10, 15); n++)
			{
				SR.sprite = Sprite_left[0];
				yield return new WaitForSeconds (speed*RegulatSpeed );
				SR.sprite = Sprite_left[2];
				yield return new WaitForSeconds (speed*RegulatSpeed );
			}
		}
		else if(i == 4)
		{
			for (int n=0; n<Random.Range(10, 15); n++)
			{
				SR.sprite = Sprite_right[0];
				yield return new WaitForSeconds (speed*RegulatSpeed );
				SR.sprite = Sprite_right[2];
				yield return new WaitForSeconds (speed*RegulatSpeed );
			}
		}
		else if(i == 5)
		{
			for (int n=0; n<Random.Range(10, 15); n++)
			{
				SR.sprite = Sprite_back [0];
				yield return new WaitForSeconds (speed*RegulatSpeed*0.5f);
				SR.sprite = Sprite_back [2];
				yield return new WaitForSeconds (speed*RegulatSpeed*0.5f);
			}
		}
	}

	/// <summary>
	/// Does nothing until a coroutine has been started once, so the hands keep their initial active
	/// state until then.
	/// </summary>
	public void CloseCurrentCoroutine()
	{
		if(coroutine!=null)
		{
			// Stops every coroutine on this behaviour, including self-restarted idle rounds.
			StopAllCoroutines ();
			// Any exception here, such as from an unassigned hand, is swallowed, and the hands
			// after the failing line stay as they were.
			try
			{
				LeftHandWeapon.GetComponentInChildren<SpriteRenderer>().color = Color.white;
			LeftHandWeapon.SetActive(false);
			RightHandWeapon.SetActive(false);
			LeftleftHandWeapon.SetActive(false);
			LeftRightHanfWeapon.SetActive(false);
			}catch{
			}
		}
	}

	/// <summary>
	/// Puts every renderer in Sprites on the given sorting layer and order, and this object's own
	/// renderer one order lower. That renderer draws beneath them when it shares their layer; its
	/// layer name is left unchanged.
	/// </summary>
	public void RenewSpritesLayer(string layername, int layerID)
	{
		foreach(SpriteRenderer s in Sprites)
		{
			s.sortingLayerName = layername;
			s.sortingOrder = layerID;
		}
		gameObject.GetComponent<SpriteRenderer>().sortingOrder = layerID -1;
	}
}
