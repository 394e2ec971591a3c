/*
 * act resets the sprite to unit scale and opaque white. After 0.5 s, Update grows x and y scale by
 * 1 per second and lowers alpha by 1 per second. One second later, when the scale is about 2 and
 * the alpha about 0, the object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class Self_SizeUpFade : MonoBehaviour {

	bool growing=false;

	public void act()
	{
		transform.localScale = Vector3.one;
		GetComponent<SpriteRenderer> ().color = Color.white;
		StartCoroutine (Action ());
	}

	IEnumerator Action()
	{
		yield return new WaitForSeconds (0.5f);
		growing = true;

		yield return new WaitForSeconds (1f);

		Destroy (gameObject);
	}

	void Update()
	{
		if (growing) {
			transform.localScale+= new Vector3 (1, 1, 0)*Time.deltaTime;
			GetComponent<SpriteRenderer> ().color-=new Color(0,0,0,1f)*Time.deltaTime;	
		}
	}
}
