/*
 * Shows one of eight pet sprites; on enable it picks one at random, and SetPet steps through them,
 * wrapping from below 0 to 7 and from above 7 to 0.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PetChoose:MonoBehaviour{
	public int PetID;
	public List<Sprite> PetSprites;
	public Image Pet;
	
	public void OnEnable()
	{
		SetRandomPet();
	}
	
	public void SetPet(int value)
	{
		PetID+=value;
		if(PetID<0)
		{
			PetID=7;
		}
		else if(PetID>7)
		{
			PetID=0;
		}
		Pet.sprite=PetSprites[PetID];
	}
	
	public void SetRandomPet()
	{
		int preID=PetID;
		// Rerolls until the ID differs from the previous one, so two random picks in a row never
		// repeat.
		while(PetID==preID)
			PetID=Random.Range(0,8);
		Pet.sprite=PetSprites[PetID];
	}
}
