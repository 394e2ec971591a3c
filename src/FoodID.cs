/*
 * Gives its game object one public integer ID and nothing else.
 */
using UnityEngine;

public class FoodID : MonoBehaviour {

	
	public int ID;
}
