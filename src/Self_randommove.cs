/*
 * Moves the object either in a circle around center or in a straight line to a target. The moves
 * flags choose which one runs. MoveCircle and Move each clear every flag before setting their own,
 * so only one mode is ever active.
 */
using UnityEngine;

public class Self_randommove : MonoBehaviour {

	public bool[] moves = new bool[3];

	public Transform center;
	public float degreesPerSecond = -65f;

	public float speed;
	Vector3 StartPosition;
	Vector3 TowardPosition;
	float journy;


	Vector3 offset;
	// Update is called once per frame
	void Update () {
		if (moves[0]) {
			offset = Quaternion.AngleAxis(degreesPerSecond * Time.deltaTime, Vector3.forward )* offset;
			transform.position = center.position + offset;
		}	else if(moves[1]){
			// journy reaches 1 after 1/speed seconds. Lerp clamps values past 1, so the object
			// then stays on the target.
			journy += Time.deltaTime * speed;
			transform.position = Vector3.Lerp(StartPosition, TowardPosition, journy);
		}



		
	}

	public void MoveCircle (){

		FalseAllMoves();
		
		// Taking the offset from the current position makes the circle start where the object
		// already is.
		offset = transform.position - center.position;
		moves[0] = true;
	}

	public void Move (Vector3 position){

		FalseAllMoves();

		journy = 0;
		StartPosition = transform.position;
		TowardPosition = position;
		moves[1] = true;
	}

	public void FalseAllMoves ()
	{
		for(int i=0;i<3;i++)
			moves[i] = false;
	}
}
