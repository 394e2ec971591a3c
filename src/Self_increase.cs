/*
 * act spawns times copies of this object, one every 0.1 s. Each copy is placed at a random point
 * up to range units away along each axis, gets the same parent and is added to AC.Prefabs. An
 * exception during one spawn is swallowed, and the loop goes on.
 */
using UnityEngine;
using System.Collections;

public class Self_increase : MonoBehaviour {

	Vector3 spawnPosition;
	public int times;
	public int range;
	public AdvantureControl AC;

	public void act()
	{
		try{
			StartCoroutine (spawn());
		}catch{
		}
	}

	IEnumerator spawn()
	{
		for (int i = 0; i < times; i++) {
			try{
				spawnPosition = new Vector3(Random.Range(transform.position.x-range,transform.position.x+range),
					Random.Range(transform.position.y-range,transform.position.y+range)
					,Random.Range(transform.position.z-range,transform.position.z+range));
				GameObject copy = Instantiate (gameObject,spawnPosition,Quaternion.identity)as GameObject;
				copy.transform.SetParent (transform.parent);
				AC.Prefabs.Add (copy);
			}catch{
				
			}
			yield return new WaitForSeconds (0.1f);
		}
	}
}
