/*
 * Puts the sprite on the given sorting layer, one order above LayerOrder.
 */
using UnityEngine;

public class AutoSorting : MonoBehaviour {

	public SpriteRenderer MySprite;

	public void active(int LayerID,int LayerOrder){

		MySprite.sortingLayerID = LayerID;
		MySprite.sortingOrder = LayerOrder + 1;
	}

}
