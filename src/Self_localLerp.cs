using UnityEngine;

public class Self_localLerp : MonoBehaviour {


	bool move = false;
	Vector3 Start;
	Vector3 End;
	float Speed;
	float moverate=0;


	//coroutine 的 smooth 設計方式(線性插完前會跑)
	void Update(){
		
		// Runs only after act, until moverate reaches 1; Lerp clamps, so the last step lands on End.
		if(move && moverate <1f)
		{
			moverate += Speed*Time.deltaTime;
			transform.localPosition = Vector3.Lerp(Start,End,moverate);
		}
	}


	//任務一：lerp a座標到b座標
	public void act(Vector3 start,Vector3 end,float speed)
	{
		Start = start;
		End = end;
		Speed = speed;
		moverate = 0;
		move = true;
	}
}
