/*
 * Moves the object around the four corners of a 64-unit square centred on the origin. SetMapMove
 * picks a random corner other than the current position. Update then steps toward it on x and y.
 * When both coordinates reach ±32, it snaps onto the target and picks the next corner.
 */
using System;
using UnityEngine;

public class MapSelfMove : MonoBehaviour
{
	/// <summary>
	/// Set by SetMapMove. It is cleared at arrival only until SetMapMove sets it again on the same
	/// frame.
	/// </summary>
	private bool MapMove;

	private Vector3 OldPosition;

	private Vector3 NewPosition;

	private void Update()
	{
		if (this.MapMove)
		{
			int stepX = 0;
			int stepY = 0;
			if (this.NewPosition.x > this.OldPosition.x)
			{
				stepX = 1;
			}
			else if (this.NewPosition.x < this.OldPosition.x)
			{
				stepX = -1;
			}
			else
			{
				stepX = 0;
			}
			if (this.NewPosition.y > this.OldPosition.y)
			{
				stepY = 1;
			}
			else if (this.NewPosition.y < this.OldPosition.y)
			{
				stepY = -1;
			}
			else
			{
				stepY = 0;
			}
			// Each axis moves by its sign alone, so a diagonal leg advances 8 units per second on
			// both x and y.
			base.transform.Translate(new Vector3(stepX, stepY, 0f) * 8f * Time.deltaTime);
			// Arrival is tested against the ±32 bounds rather than the target. The snap then
			// removes the last frame's overshoot.
			if (base.transform.position.x <= -32f || base.transform.position.x >= 32f)
			{
				if (base.transform.position.y <= -32f || base.transform.position.y >= 32f)
				{
					this.MapMove = false;
					base.transform.position = this.NewPosition;
					this.OldPosition = this.NewPosition;
					this.SetMapMove();
				}
			}
		}
	}

	private void Start()
	{
		this.SetMapMove();
	}

	public void SetMapMove()
	{
		this.OldPosition = base.transform.position;
		this.NewPosition = base.transform.position;
		// This only repeats while the draw equals the current position, which the exact snap makes
		// possible. So at most one corner in four is rejected.
		while (this.NewPosition == this.OldPosition)
		{
			int corner = UnityEngine.Random.Range(0, 4);
			switch (corner)
			{
				case 0:
					this.NewPosition = new Vector3(32f, 32f, 0f);
					break;
				case 1:
					this.NewPosition = new Vector3(-32f, 32f, 0f);
					break;
				case 2:
					this.NewPosition = new Vector3(32f, -32f, 0f);
					break;
				case 3:
					this.NewPosition = new Vector3(-32f, -32f, 0f);
					break;
			}
		}
		this.MapMove = true;
	}
}
