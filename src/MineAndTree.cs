using UnityEngine;
using System.Collections.Generic;

public class MineAndTree : MonoBehaviour {

	public List<Sprite> Sprites;
	
	int i;
	
	/// <summary>
	/// Each call advances one frame; i is never reset, so calls past the last sprite go out of
	/// range.
	/// </summary>
	public void act(){
		i++;
		GetComponent<SpriteRenderer>().sprite=Sprites[i];
	}
}
