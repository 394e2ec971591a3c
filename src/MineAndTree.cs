using UnityEngine;
using System.Collections.Generic;

public class MineAndTree : MonoBehaviour {

	public List<Sprite> Sprites;
	
	int frame;
	
	/// <summary>
	/// Each call advances one frame; frame is never reset, so calls past the last sprite go out of
	/// range.
	/// </summary>
	public void act(){
		frame++;
		GetComponent<SpriteRenderer>().sprite=Sprites[frame];
	}
}
