/*
 * Runs the new-game intro. On start it opens the system database and the selected player's
 * database, fills UI labels from the language table and applies the music volume. SelectSex and
 * SelectPet write the player's choices, and SelectPet starts the Stage coroutine, a timed cutscene
 * of captions, character moves, speech bubbles, sounds and particles. Update carries out the
 * per-frame state that Stage sets: it drifts the background map toward a corner, brings it back to
 * the origin, and uses four flags to fade the Stuff and boss sprites in or out. The scene ends in
 * close, which Skip also calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ShowControl:MonoBehaviour{
	public List<GameObject>Boss;
	public List<GameObject>Particals;
	public List<Speak>CSs;
	public GameObject boss,Stuff,Canvas;
	public Image Image;
	public GameObject Text;
	public MyDbpass_Sys Sys;
	public MyDbpass_User User;
	string Lang;
	
	public GameObject map;
	bool MapMove;
	Vector3 OldPosition,NewPosition;
	bool Mapreset;
	
	bool fade,show;
	bool showboss,fadeboss;
	
	public List<GameObject>SexFrame;
	public InputField inputfield;
	public List<string>DBname;
	public List<GameObject> Pages;
	public List<Text>texts;
	public PetChoose PC;
	
	public AudioSource BGmusic;
	public AudioSource Button;
	public AudioSource Explore0,Explore1;
	
	public Text t;
	public GameObject Loading;
	void Start(){
		// The same stored language index selects from two arrays: Lang names the NewGameLines
		// column and lang the Language column.
		Lang=AF.Lang[PlayerPrefs.GetInt("language")];
		string lang=AF.Language[PlayerPrefs.GetInt("language")];
		Sys.ConnectDB();
		// The player slot chooses the user database name, which must be set before ConnectDB.
		User.DBnameUser=DBname[PlayerPrefs.GetInt("Player")];
		User.ConnectDB();
		// Label i reads Language row 209+i, so the order of texts must match consecutive rows.
		for(int i=0;i<texts.Count;i++)
		{
			texts[i].text=Sys.ReadString("Language",lang,(209+i));
		}
		t.text=Sys.ReadString("Language",lang,173);
		// The caption panel stays hidden until Stage shows it.
		t.transform.parent.gameObject.SetActive(false);
		ResetAudio();
	}
	
	void Update(){
		// While the map returns to the origin, this branch returns early, so the sprite fades
		// below are paused for those frames.
		if(Mapreset){
			int X=0,Y=0;
			// Each axis moves by the sign of NewPosition minus OldPosition at 4 units per second.
			// For example, going from (0,0) toward (-32,32) gives the direction (-1,1).
			if(NewPosition.x>OldPosition.x)X=1;
			else if(NewPosition.x==OldPosition.x)X=0;
			else X=-1;
			if(NewPosition.y>OldPosition.y)Y=1;
			else if(NewPosition.y==OldPosition.y)Y=0;
			else Y=-1;
			map.transform.Translate(new Vector3(X,Y,0)*4F*Time.deltaTime);
			// A fixed-speed step rarely lands exactly on zero, so the map snaps to the origin once
			// it is within 2 units on both axes.
			if(map.transform.position.x<=2F&&map.transform.position.x>=-2F&&map.transform.position.y<=2F&&map.transform.position.y>=-2F){
				map.transform.position=Vector3.zero;
				Mapreset=false;
			}
			return;
		}
		else{
			if(MapMove){
				int X=0,Y=0;
				if(NewPosition.x>OldPosition.x)X=1;
				else if(NewPosition.x==OldPosition.x)X=0;
				else X=-1;
				if(NewPosition.y>OldPosition.y)Y=1;
				else if(NewPosition.y==OldPosition.y)Y=0;
				else Y=-1;
				map.transform.Translate(new Vector3(X,Y,0)*4F*Time.deltaTime);
				// When any axis passes ±32, SetMapMove runs again with the current position as
				// OldPosition.
				if(map.transform.position.x<=-32F||map.transform.position.x>=32F||map.transform.position.y<=-32F||map.transform.position.y>=32F){
					MapMove=false;
					SetMapMove();
				}
			}
		}
		// Each fade flag changes alpha by one per second, so a full fade takes about one second.
		// At the end the colour is set to white with alpha 0 or 1, and the flag is cleared.
		if(fade){
			Stuff.GetComponent<SpriteRenderer>().color-=new Color (0,0,0,1F)*Time.deltaTime;
			if(Stuff.GetComponent<SpriteRenderer>().color.a<=0F){
				Stuff.GetComponent<SpriteRenderer>().color=new Color (1,1,1,0);
				fade=false;
			}
		}
		if(show){
			Stuff.GetComponent<SpriteRenderer>().color+=new Color (0,0,0,1F)*Time.deltaTime;
			if(Stuff.GetComponent<SpriteRenderer>().color.a>=1F){
				Stuff.GetComponent<SpriteRenderer>().color=new Color (1,1,1,1);
				show=false;
			}
		}
		// The boss flags work on the boss instance that Stage spawns, and Stage sets them only
		// after the spawn.
		if(showboss){
			boss.GetComponent<SpriteRenderer>().color+=new Color (0,0,0,1F)*Time.deltaTime;
			if(boss.GetComponent<SpriteRenderer>().color.a>=1F){
				boss.GetComponent<SpriteRenderer>().color=new Color (1,1,1,1);
				showboss=false;
			}
		}
		if(fadeboss){
			boss.GetComponent<SpriteRenderer>().color-=new Color (0,0,0,1F)*Time.deltaTime;
			if(boss.GetComponent<SpriteRenderer>().color.a<=0F){
				boss.GetComponent<SpriteRenderer>().color=new Color (1,1,1,0);
				fadeboss=false;
			}
		}
	}
	
	/// <summary>
	/// Captions 0 to 7 appear every 4 seconds while the map drifts, and ResetMap pulls the map back
	/// before caption 7. The rest of the cutscene is a fixed sequence of waits; changing a wait
	/// shifts every later step.
	/// </summary>
	IEnumerator Stage(){
		t.transform.parent.gameObject.SetActive(true);
		CreateText(0);
		Particals[0].SetActive(true);
		SetMapMove();
		yield return new WaitForSeconds(4F);
		CreateText(1);
		yield return new WaitForSeconds(4F);
		CreateText(2);
		yield return new WaitForSeconds(4F);
		CreateText(3);
		yield return new WaitForSeconds(4F);
		CreateText(4);
		yield return new WaitForSeconds(4F);
		CreateText(5);
		yield return new WaitForSeconds(4F);
		CreateText(6);
		ResetMap();
		yield return new WaitForSeconds(4F);
		CreateText(7);
		yield return new WaitForSeconds(4F);
		// Animate_start plays a named animation, and Self_randommove.Move sends the object toward
		// a target at the current speed value.
		CharacterAnimator StuffCA=Stuff.GetComponent<CharacterAnimator>();
		Self_randommove StuffSR=Stuff.GetComponent<Self_randommove>();
		StuffCA.Animate_start(1F,"back");
		StuffSR.speed=0.5F;
		StuffSR.Move(new Vector3(5,-150,0));
		yield return new WaitForSeconds(2F);
		StuffCA.Animate_start(1F,"left");
		yield return new WaitForSeconds(1F);
		StuffCA.Animate_start(1F,"right");
		yield return new WaitForSeconds(1F);
		StuffSR.speed=2F;
		StuffSR.Move(new Vector3(20,-150,0));
		yield return new WaitForSeconds(1F);
		StuffCA.Animate_start(1F,"back");
		yield return new WaitForSeconds(.5F);
		StuffCA.Animate_start(1F,"BackIdle");
		yield return new WaitForSeconds(.25F);
		CSs[0].Speaking(Sys.ReadString("NewGameLines",Lang,12),1F,true,Canvas);
		yield return new WaitForSeconds(3F);
		CSs[0].DestroySpeek();
		Stuff.GetComponent<Speak>().Speaking("...",1F,true,Canvas);
		yield return new WaitForSeconds(2F);
		Stuff.GetComponent<Speak>().DestroySpeek();
		StuffCA.Animate_start(1F,"left");
		StuffSR.Move(new Vector3(5,-150,0));
		yield return new WaitForSeconds(.5F);
		StuffCA.Animate_start(1F,"back");
		// This fades Stuff out; the next steps teleport it to a new spot and fade it back in
		// (show) to cut between scenes.
		fade=true;
		yield return new WaitForSeconds(2F);
		Stuff.transform.position=new Vector3(5,-82,0);
		StuffSR.Move(new Vector3(5,-76,0));
		show=true;
		yield return new WaitForSeconds(1F);
		StuffCA.Animate_start(1F,"BackIdle");
		CSs[0].DestroySpeek();
		Stuff.GetComponent<Speak>().Speaking("...",1F,true,Canvas);
		yield return new WaitForSeconds(2F);
		Stuff.GetComponent<Speak>().DestroySpeek();
		StuffCA.Animate_start(1F,"back");
		StuffSR.speed=1F;
		StuffSR.Move(new Vector3(5,-23,0));
		yield return new WaitForSeconds(2F);
		StuffCA.Animate_start(1F,"left");
		yield return new WaitForSeconds(1F);
		StuffCA.Animate_start(1F,"right");
		yield return new WaitForSeconds(1F);
		StuffSR.speed=2F;
		StuffSR.Move(new Vector3(20,-23,0));
		yield return new WaitForSeconds(1F);
		StuffCA.Animate_start(1F,"back");
		yield return new WaitForSeconds(.5F);
		StuffCA.Animate_start(1F,"BackIdle");
		yield return new WaitForSeconds(.25F);
		CSs[1].Speaking(Sys.ReadString("NewGameLines",Lang,13),1F,true,Canvas);
		yield return new WaitForSeconds(3F);
		CSs[1].DestroySpeek();
		Stuff.GetComponent<Speak>().Speaking("...",1F,true,Canvas);
		yield return new WaitForSeconds(2F);
		Stuff.GetComponent<Speak>().DestroySpeek();
		StuffCA.Animate_start(1F,"left");
		StuffSR.Move(new Vector3(5,-23,0));
		yield return new WaitForSeconds(.5F);
		StuffCA.Animate_start(1F,"back");
		fade=true;
		yield return new WaitForSeconds(1F);
		// Explore0 and Explore1 sounds alternate while CSs[2] shows NewGameLines rows 14 to 17,
		// one roughly every 2 seconds.
		PlayAudio(Explore0);
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(0.5f);
		Particals[3].SetActive(true);
		PlayAudio(Explore1);
		CSs[2].Speaking(Sys.ReadString("NewGameLines",Lang,14),1F,true,Canvas);
		yield return new WaitForSeconds(1F);
		PlayAudio(Explore0);
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(0.5f);
		PlayAudio(Explore1);
		CSs[2].DestroySpeek();
		CSs[2].Speaking(Sys.ReadString("NewGameLines",Lang,15),1F,true,Canvas);
		yield return new WaitForSeconds(1F);
		PlayAudio(Explore0);
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(0.5f);
		PlayAudio(Explore1);
		CSs[2].DestroySpeek();
		CSs[2].Speaking(Sys.ReadString("NewGameLines",Lang,16),1F,true,Canvas);
		yield return new WaitForSeconds(1F);
		PlayAudio(Explore0);
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(0.5f);
		PlayAudio(Explore0);
		CSs[2].DestroySpeek();
		CSs[2].Speaking(Sys.ReadString("NewGameLines",Lang,17),1F,true,Canvas);
		yield return new WaitForSeconds(1F);
		PlayAudio(Explore0);
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(0.5f);
		PlayAudio(Explore0);
		yield return new WaitForSeconds(1F);
		CSs[2].DestroySpeek();
		Particals[1].SetActive(true);
		Particals[2].SetActive(true);
		// SelectSex writes BOSS as 0 or 1, and that value indexes the Boss prefab list. The clone
		// starts fully transparent and fades in through showboss.
		int bossID=User.ReadInt("user_data","BOSS");
		boss=Instantiate(Boss[bossID],new Vector3(5,-23,0),Quaternion.identity)as GameObject;
		boss.GetComponent<SpriteRenderer>().color=new Color (1,1,1,0);
		showboss=true;
		CharacterAnimator BossCA=boss.GetComponent<CharacterAnimator>();
		Self_randommove BossSR=boss.GetComponent<Self_randommove>();
		yield return new WaitForSeconds(1F);
		BossCA.Animate_start(1F,"surprise");
		yield return new WaitForSeconds(1F);
		PlayAudio(Explore0);
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(0.5f);
		PlayAudio(Explore0);
		BossCA.Animate_start(1F,"front");
		BossSR.speed=1F;
		BossSR.Move(new Vector3(5,-76,0));
		yield return new WaitForSeconds(1F);
		PlayAudio(Explore0);
		StuffCA.Animate_start(1F,"front");
		Stuff.transform.position=new Vector3(5,-13,0);
		StuffSR.Move(new Vector3(5,-23,0));
		show=true;
		yield return new WaitForSeconds(1F);
		PlayAudio(Explore1);
		StuffCA.Animate_start(1F,"FrontIdle");
		BossCA.Animate_start(1F,"FrontIdle");
		// The boss fades out here; it is then moved below and faded in again so it can leave
		// toward -268.
		fadeboss=true;
		yield return new WaitForSeconds(1F);
		PlayAudio(Explore0);
		StuffCA.Animate_start(1F,"pose");
		yield return new WaitForSeconds(1F);
		boss.transform.position=new Vector3(5,-140,0);
		showboss=true;
		BossSR.Move(new Vector3(5,-150,0));
		yield return new WaitForSeconds(1F);
		StuffCA.Animate_start(1F,"front");
		StuffSR.Move(new Vector3(5,-76,0));
		BossCA.Animate_start(1F,"surprise");
		yield return new WaitForSeconds(1F);
		BossCA.Animate_start(1F,"front");
		BossSR.Move(new Vector3(5,-268,0));
		yield return new WaitForSeconds(1F);
		fade=true;
		CreateText(8);
		// These calls stop particle systems that were activated earlier in Stage.
		Particals[0].GetComponent<ParticleSystem>().Stop();
		yield return new WaitForSeconds(4F);
		Particals[4].SetActive(true);
		CreateText(9);
		Particals[1].GetComponent<ParticleSystem>().Stop();
		Particals[2].GetComponent<ParticleSystem>().Stop();
		Particals[3].GetComponent<ParticleSystem>().Stop();
		Particals[5].SetActive(true);
		yield return new WaitForSeconds(4F);
		CreateText(10);
		Stuff.transform.position=new Vector3(5,-140,0);
		StuffSR.Move(new Vector3(5,-150,0));
		show=true;
		StuffCA.Animate_start(1F,"FrontIdle");
		yield return new WaitForSeconds(1F);
		StuffCA.Animate_start(1F,"pose");
		yield return new WaitForSeconds(2F);
		StuffCA.Animate_start(1F,"front");
		StuffSR.Move(new Vector3(5,-268,0));
		yield return new WaitForSeconds(1F);
		CreateText(11);
		yield return new WaitForSeconds(4F);
		// The exit animation gets 4 seconds before close loads the next scene.
		Image.GetComponent<Animator>().SetBool("exit",true);
		yield return new WaitForSeconds(4F);
		close();
	}
	
	/// <summary>
	/// Each call adds a new caption object under Canvas from NewGameLines row n. Language 0 uses
	/// font size 20; other languages keep the prefab's size.
	/// </summary>
	void CreateText(int n){
		int language=PlayerPrefs.GetInt("language");
		string caption=Sys.ReadString("NewGameLines",Lang,n);
		GameObject captionObject=Instantiate(Text,Vector3.zero,Quaternion.identity)as GameObject;
		captionObject.transform.SetParent(Canvas.transform);
		captionObject.GetComponent<Text>().text=caption;
		if(language==0)captionObject.GetComponent<Text>().fontSize=20;
	}
	
	
	/// <summary>
	/// Random.Range(0,4) yields 0 to 3, and 0 takes the default case. The loop runs only while
	/// NewPosition equals the current map position, for instance when both are zero; otherwise the
	/// previous target is kept.
	/// </summary>
	void SetMapMove()
	{
		OldPosition=map.transform.position;
		while(NewPosition==OldPosition)
		{
			int n=Random.Range(0,4);
			switch (n)
			{
				default:
					NewPosition=new Vector3(32,32,0);
					break;
				case 1:
					NewPosition=new Vector3(-32,32,0);
					break;
				case 2:
					NewPosition=new Vector3(32,-32,0);
					break;
				case 3:
					NewPosition=new Vector3(-32,-32,0);
					break;
			}
		}
		MapMove=true;
	}
	
	/// <summary>
	/// With the target at the origin, Update's reset branch moves the map toward zero and stops the
	/// corner drift.
	/// </summary>
	void ResetMap()
	{
		MapMove=false;
		OldPosition=map.transform.position;
		NewPosition=Vector3.zero;
		Mapreset=true;
	}
	
	/// <summary>
	/// Closes the system database, shows the loading object, loads "AF" through it and silences the
	/// music.
	/// </summary>
	void close(){
		Sys.CloseDB();
		Loading.SetActive(true);
		Loading.GetComponent<Loading>().Onload("AF");
		BGmusic.volume=0;
	}
	
	public void SelectSex()
	{
		// Saves the boss choice from the active sex frame, then the name, zero money and a pet (so a
		// save left on the pet page still starts), and moves to the pet page.
		if(string.IsNullOrEmpty(inputfield.text))return;
		// If neither frame is active, BOSS is not written here.
		if(SexFrame[0].activeSelf)User.WriteInt("user_data","BOSS",0,0);
		else if(SexFrame[1].activeSelf)User.WriteInt("user_data","BOSS",0,1);
		User.WriteString("user_data","PlayerName",0,inputfield.text);
		User.WriteInt("user_data","money",0,0);
		User.WriteInt("user_data","Pet",0,PC.PetID);
		Pages[0].SetActive(false);
		Pages[1].SetActive(true);
	}
	
	/// <summary>
	/// Writes the final pet choice, hides the pet page, sets "enter" on the first Animator under
	/// Canvas and starts the cutscene.
	/// </summary>
	public void SelectPet()
	{
		User.WriteInt("user_data","Pet",0,PC.PetID);
        Pages[1].SetActive(false);
		Canvas.GetComponentInChildren<Animator>().SetBool("enter",true);
		StartCoroutine(Stage());
	}
	
	
	public void ResetAudio()
	{
		// PlayerPrefs.GetFloat returns 0 for a missing key, so an unset music volume plays
		// silently.
		BGmusic.volume=PlayerPrefs.GetFloat("music");
	}
	
	public void ButtonClick()
	{
		Button.volume=PlayerPrefs.GetFloat("sfx");
		Button.Play();
	}
	
	/// <summary>
	/// The volume is read on each play, so a changed sfx setting applies to the next sound.
	/// </summary>
	public void PlayAudio(AudioSource AS)
	{
		AS.volume=PlayerPrefs.GetFloat("sfx");
		AS.Play();
	}
	/// <summary>
	/// Ends the intro at once through the same path as the end of Stage.
	/// </summary>
	public void Skip()
	{
		close();
	}
}
