/*
 * Lets the player drag a worker sprite between craft stations (objects with a CraftControl and an
 * LP child tagged "LP") and saves which worker each station holds. The first drag frame stops the
 * worker's current station and enables every LP collider. While dragging, LP collisions set
 * newItem to the station underneath, and leaving an LP resets it to oldItem. OnMouseUp disables
 * the colliders again and either returns the worker, moves it to an empty station or swaps it with
 * the occupant, saving each result under the station's "_user" entry in AF.User.
 */
using UnityEngine;

public class StuffDrag : MonoBehaviour {

	#region Craft裝備拖曳
    /// <summary>
    /// Per-worker drag switch; OnMouseDrag also requires AF.shop_running and AF.Dragable.
    /// </summary>
    public bool Dragable;
    public int StuffID;
    float x;
    float y;
	private bool OnDrag = false;
	/// <summary>
	/// newItem is the station under the dragged worker and oldItem the one it came from; the two
	/// are equal when no other station is touched.
	/// </summary>
	public GameObject newItem;
	public GameObject oldItem;
	public GameObject Onuse;
	
    // Update is called once per frame
	void Update()
	{
		// The cursor is read in Update (and on the first drag frame) and the position is applied in
		// OnMouseDrag.
		if (OnDrag)
		{
			x = Input.mousePosition.x;
			y = Input.mousePosition.y;
		}
	}
	
	/// <summary>
	/// Seats this worker at Shop_item, clears the previous station's saved worker, saves this
	/// StuffID for the new station and starts it working. If oldItem is still null, the new station
	/// stands in as the old one.
	/// </summary>
	public void LocateStuff(GameObject Shop_item)
	{
		GetComponent<SpriteRenderer>().sortingOrder = 1;
		CraftControl SICC = Shop_item.GetComponent<CraftControl>();
		CraftControl oldICC;
		if(oldItem!=null)
		{oldICC = oldItem.GetComponent<CraftControl>();}
		else
		{oldICC = Shop_item.GetComponent<CraftControl>();}
		
		newItem = Shop_item;
		oldItem = Shop_item;
		// Places the worker 0.5 to the right of and 3 below the station's LP.
		transform.position = SICC.LP.transform.position + new Vector3(0.5f, -3.0f, 0);
		SICC.stuff = gameObject;
		SICC.StuffID = StuffID;
		Onuse = Shop_item;
		
		// Must run before the write below: when the old and new stations are the same, the entry
		// is cleared and then rewritten, whereas the reverse order would leave it null.
		AF.User.WriteNull("shop_item", AF.ItemName[oldICC.ItemCode] + "_user", oldICC.ItemID);
		AF.User.WriteInt("shop_item", AF.ItemName[SICC.ItemCode] + "_user", SICC.ItemID, StuffID);
		SICC.StartWorking();
	}
	
	/// <summary>
	/// Swaps two workers: this one goes to MyShopitem and Other to otherShopitem. Both stations'
	/// saved workers are overwritten directly, with no clear step.
	/// </summary>
	void locateTwostuff(GameObject MyShopitem, GameObject otherShopitem, GameObject Other)
	{
		GetComponent<SpriteRenderer>().sortingOrder = 1;
		CraftControl MySICC = MyShopitem.GetComponent<CraftControl>();
		CraftControl OtherSICC = otherShopitem.GetComponent<CraftControl>();
		
		newItem = MyShopitem;
		oldItem = MyShopitem;
		Other.GetComponent<StuffDrag>().newItem = otherShopitem;
		Other.GetComponent<StuffDrag>().oldItem = otherShopitem;
		Other.GetComponent<StuffDrag>().Onuse = otherShopitem;
		Onuse = MyShopitem;
		
		transform.position = MySICC.LP.transform.position + new Vector3(0.5f, -3.0f, 0);
		Other.transform.position = OtherSICC.LP.transform.position + new Vector3(0.5f, -3.0f, 0);
		MySICC.stuff = gameObject;
		MySICC.StuffID = StuffID;
		
		OtherSICC.stuff = Other;
		OtherSICC.StuffID = Other.GetComponent<StuffDrag>().StuffID;
		
		AF.User.WriteInt("shop_item", AF.ItemName[MySICC.ItemCode] + "_user", MySICC.ItemID, StuffID);
		AF.User.WriteInt("shop_item", AF.ItemName[OtherSICC.ItemCode] + "_user", OtherSICC.ItemID, Other.GetComponent<StuffDrag>().StuffID);
		MySICC.StartWorking();
		OtherSICC.StartWorking();
	}
	
	void OnMouseDrag()
	{
		if (!AF.shop_running || !AF.Dragable || !Dragable)
			return;
		if(!OnDrag)
		{
			OnDrag = true;
			x = Input.mousePosition.x;
			y = Input.mousePosition.y;
			GameObject CopyshockW;
			// Spawns the Shock effect 35 units above the worker, plays its sound and parents it to
			// the worker so it follows the drag.
			CopyshockW = Instantiate(AF.item.Shock, transform.position + new Vector3(0, 35, 0), Quaternion.identity)as GameObject;
			GetComponent<SpriteRenderer>().sortingOrder = 5;
			AF.MC.PlayAudio(CopyshockW.GetComponent<AudioSource>());
			CopyshockW.transform.parent = gameObject.transform;
			
			// Needs oldItem set by an earlier LocateStuff or locateTwostuff; the worker's station
			// stops while the worker is carried.
			oldItem.GetComponent<CraftControl>().StopWorking();
			
			// LP colliders are enabled only during a drag, which is what lets OnCollisionStay2D
			// find a target station.
			GameObject[] LPs = GameObject.FindGameObjectsWithTag("LP");
			foreach (GameObject LP in LPs)
			{LP.GetComponent<BoxCollider2D>().enabled = true;}
			
			GetComponent<CharacterAnimator>().Animate_start(1f, "surprise");
		}
		// A depth of 10 puts the converted point 10 units in front of the camera.
		this.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(x,y,10));
	}
	void OnMouseUp()
	{
		if (!OnDrag)
			return;
		OnDrag = false;
		GameObject[] LPs = GameObject.FindGameObjectsWithTag("LP");
		foreach (GameObject LP in LPs)
		{LP.GetComponent<BoxCollider2D>().enabled = false;}
		
		// Dropped where it started: the worker goes back to the same station, which is saved
		// again.
		if (oldItem == newItem)
		{
			transform.position = newItem.GetComponent<CraftControl>().LP.transform.position;
			LocateStuff(newItem);
			return;
		}
				
		if(newItem.GetComponent<CraftControl>().stuff!=null)//如果是空的 原來就不用動如果不是空的
		{
			// A station with ItemCode 4 that is crafting refuses the swap, and the worker goes
			// back to its old station.
			if(newItem.GetComponent<CraftControl>().ItemCode==4&&newItem.GetComponent<CraftControl>().crafting)
			{
				transform.position = oldItem.GetComponent<CraftControl>().LP.transform.position;
				LocateStuff(oldItem);
				return;};
			GameObject OtherStuff = newItem.GetComponent<CraftControl>().stuff;
			locateTwostuff( newItem,  oldItem,  OtherStuff);
		}
		else
		{
			// The target is empty, so the old station forgets this worker before it moves.
			oldItem.GetComponent<CraftControl>().stuff = null;
			LocateStuff(newItem);

		}
	}
	
	void OnCollisionStay2D(Collision2D other)
	{
		if (other.gameObject.tag == "LP")
		{
			newItem = other.transform.parent.gameObject;
		}
	}
	void OnCollisionExit2D(Collision2D other)
	{
		if (other.gameObject.tag == "LP")
		{
			newItem = oldItem;
		}
	}
	#endregion
}
