/*
 * act stores the start, end and speed. Each frame Update then moves the world position speed ×
 * deltaTime of the way from start to end, so speed 2 arrives in half a second.
 */
using UnityEngine;

public class Self_moveLerp : MonoBehaviour {


	bool move = false;
	Vector3 Start;
	Vector3 End;
	float Speed;
	float moverate=0;


	//coroutine 的 smooth 設計方式(線性插完前會跑)
	void Update(){

		if(move && moverate <1f)
		{
			moverate += Speed*Time.deltaTime;
			transform.position = Vector3.Lerp(Start,End,moverate);
		}
	}

	public void act(Vector3 start,Vector3 end,float speed)
	{
		Start = start;
		End = end;
		Speed = speed;
		moverate = 0;
		move = true;
	}
}
