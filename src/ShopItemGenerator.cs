/*
 * Rebuilds the shop's placed stations from saved user data. Reset clears the objects spawned
 * earlier and every Player-tagged object, then pairs each category's prefab list with its position
 * list by index. It spawns each category, then the boss, and asks AF.MC to check the chests. Slot
 * categories go through CreateItem(code, slot, upgrade), which reads the saved prefab index,
 * replaces the slot's object and wires the matching shop button. For codes 0–4 it also places the
 * character saved for that slot. CreateStuffInShop and RedrewStuffFromShop find stations by tag
 * and CraftControl IDs to add or remove a character's stuff.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopItemGenerator : MonoBehaviour {
	public string TablenameUser;
	public string TablenameSys;
	public List<GameObject> furnace;
	public List<GameObject> forge;
	public List<GameObject> magic;
	public List<GameObject> handwork;
	public List<GameObject> horse;
	public List<GameObject> chest;
	public List<GameObject> others;
	public List<Vector3> furnace_position;
	public List<Vector3> forge_position;
	public List<Vector3> handwork_position;
	public List<Vector3> magic_position;
	public List<Vector3> horse_position;
	public List<Vector3> chest_position;
	public List<Vector3> Others_position;
	/// <summary>
	/// Parallel lists indexed by category code, built by Reset; ExistItems[code][slot] holds the
	/// object spawned for that slot, so Reset must run before either CreateItem overload.
	/// </summary>
	List<List<Vector3>> AllPositions;
	List<List<GameObject>> AllItems;
	List<List<GameObject>> ExistItems;

	public void Reset()
	{
		if (ExistItems != null){
			foreach (List<GameObject> item in ExistItems)
			{
				if (item != null)
				foreach(GameObject g in item)
				{
					Destroy(g);
				}
			}
		}
		// Characters are re-instantiated by CreateItem for every saved slot, so the old ones are
		// removed first to avoid duplicates.
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		foreach (GameObject player in players)
		{
			Destroy(player);
		}
		AllPositions = new List<List<Vector3>>();
		AllItems = new List<List<GameObject>>();
		ExistItems = new List<List<GameObject>>();

		// The order of these Adds defines the category codes: 0 furnace, 1 forge, 2 handwork, 3
		// magic, 4 horse, 5 chest, 6 others; both lists must be added in the same order.
		AllPositions.Add(furnace_position);
		AllPositions.Add(forge_position);
		AllPositions.Add(handwork_position);
		AllPositions.Add(magic_position);
		AllPositions.Add(horse_position);
		AllPositions.Add(chest_position);
		AllPositions.Add(Others_position);

		AllItems.Add(furnace);
		AllItems.Add(forge);
		AllItems.Add(handwork);
		AllItems.Add(magic);
		AllItems.Add(horse);
		AllItems.Add(chest);
		AllItems.Add(others);
		
		for (int i =0; i < AllItems.Count ; ++i)
		{
			// The empty list for category i must exist before CreateItem(i) indexes ExistItems[i].
			ExistItems.Add(new List<GameObject>());
			CreateItem(i);
		}
	
		createBoss();
		AF.MC.CheckChestIsFull();
	}
	void CreateItem(int i)
	{
		// Category 6 is not slot-based: each prefab in list order goes to the next unused
		// position.
		if (i == 6)
		{
			int nextPosition = 0;
			for (int j=0; j<AllItems[i].Count; ++j)
			{
				// While the tutorial value is below 2, prefab 2 is skipped and nextPosition does
				// not advance, so with prefabs 0, 1 and 3 they land on positions 0, 1 and 2.
				if (j==2 && (AF.User.ReadInt("user_data","tutorial",0) < 2))
				{
					continue;
				}
				GameObject currentItem = Instantiate(AllItems[i][j],AllPositions[i][nextPosition], Quaternion.identity) as GameObject;
				currentItem.transform.parent = gameObject.transform;
				ExistItems[i].Add(currentItem);
				nextPosition++;
			}
		return;
		}
		// Each category holds at most four slots (0..3), matching the ItemCode*4+itemID button
		// index; a missing slot is skipped, since chests may be bought into any slot.
		for (int j=0 ; j<=3 ; ++j)
		{
			if (!AF.User.Exist(TablenameUser,AF.ItemName[i],j))
			{
				continue;
			}
			CreateItem(i,j,false);
		}
		return;
	}
	/// <summary>
	/// Upgrade true moves an already placed character onto the new object; false spawns the saved
	/// character.
	/// </summary>
	public void CreateItem(int ItemCode , int itemID, bool Upgrade)
	{
		// The saved value picks the prefab and itemID picks the position: a saved 2 for furnace
		// slot 1 instantiates furnace[2] at furnace_position[1].
		GameObject currentItem = Instantiate(AllItems[ItemCode][AF.User.ReadInt(TablenameUser,AF.ItemName[ItemCode],itemID)],AllPositions[ItemCode][itemID], Quaternion.identity) as GameObject;
		// The list is padded to the slot first, so index itemID is always this slot's object
		// (null while the slot was empty), whatever order the slots are bought in.
		while (ExistItems[ItemCode].Count <= itemID) ExistItems[ItemCode].Add(null);
		try
		{
			// Destroying the slot's previous object lets an upgrade replace it in place.
			Destroy(ExistItems[ItemCode][itemID]);
			ExistItems[ItemCode][itemID] = currentItem;
		}
		catch
		{
			ExistItems[ItemCode].Add(currentItem);
		}
		// A station has a CraftControl; for a chest GetComponent returns null and the ItemID
		// access throws, so the catch wires the button's ChestOnclick instead. The button index is
		// ItemCode*4+itemID, so chest code 5, slot 2 uses button 22.
		try
		{
		currentItem.GetComponent<CraftControl>().ItemID = itemID;
		AF.UI_s.ShopItemButtons[ItemCode*4+itemID].GetComponent<ShopItemButton>().CC = currentItem.GetComponent<CraftControl>();
		currentItem.GetComponent<CraftControl>().CheckAuto();
		}
		catch
		{
		AF.UI_s.ShopItemButtons[ItemCode*4+itemID].GetComponent<ShopItemButton>().CoC = currentItem.GetComponent<ChestOnclick>();
		}
		// The shop button is moved onto the slot's world position.
		AF.UI_s.ShopItemButtons[ItemCode*4+itemID].transform.position = AllPositions[ItemCode][itemID];
		currentItem.transform.parent = gameObject.transform;
		if (ItemCode == 5) AF.MC.CheckChestIsFull();		
			// Only codes 0–4 carry a character, saved under the category name plus "_user" at row
			// itemID.
			if (ItemCode <=4)
			{
				if (Upgrade)
				{
					// The old object was destroyed, so the character whose StuffID matches the
					// saved value is re-attached through Onuse and LocateStuff.
					if (AF.User.Exist(TablenameUser,AF.ItemName[ItemCode]+"_user",itemID))
					{
						GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
						int equiped = AF.User.ReadInt(TablenameUser,AF.ItemName[ItemCode]+"_user",itemID);
						foreach (GameObject player in players)
						{
							if (player.GetComponent<StuffDrag>().StuffID == equiped) 
							{
								player.GetComponent<StuffDrag>().Onuse = currentItem;
								player.GetComponent<StuffDrag>().LocateStuff(currentItem);
							}
						}
					}
				}
				else
				{
					// With no saved character for this slot there is nothing more to place.
					if (!AF.User.Exist(TablenameUser,AF.ItemName[ItemCode]+"_user",itemID)) return;
					int equipedStuff = AF.User.ReadInt(TablenameUser,AF.ItemName[ItemCode]+"_user",itemID);
					GameObject Character = Instantiate(AF.item.Char_prefab[equipedStuff], currentItem.transform.position, Quaternion.identity) as GameObject;
					Character.GetComponent<StuffDrag>().StuffID = equipedStuff;
					Character.GetComponent<StuffDrag>().Onuse = currentItem;
					Character.GetComponent<StuffDrag>().LocateStuff(currentItem);
				}
			}
	}
	/// <summary>
	/// The previous boss is destroyed first, then the saved BOSS index (default 0) picks the
	/// prefab, placed 18 units below Others_position[0] and started in its idle animation.
	/// </summary>
	void createBoss()
	{
		if (AF.MC.Boss != null){
			Destroy(AF.MC.Boss);
		}
		int boss_stuff = AF.User.ReadInt ("user_data","BOSS",0);
		GameObject Boss_object = Instantiate(AF.item.Char_prefab[boss_stuff],Others_position[0] + new Vector3(0,-18,0), Quaternion.identity) as GameObject;
		AF.MC.Boss = Boss_object;
		AF.MC.Boss.GetComponent<CharacterAnimator>().Animate_start(1f,"idle");
	}
	/// <summary>
	/// Argument order is itemID, then ItemCode. Horse stations (code 4) are tagged "hay" and
	/// matched by ItemID alone; the others are tagged "CraftItem" and need both IDs to match. When
	/// no station matches, the character is placed on the new empty object.
	/// </summary>
	public void CreateStuffInShop(int itemID, int ItemCode)
	{
		GameObject Stuffholder = new GameObject() ;
		GameObject EmptyHolder = Stuffholder;
		if (ItemCode == 4)
		{
			GameObject[] stations = GameObject.FindGameObjectsWithTag("hay");
			foreach (GameObject station in stations)
			{
				if (station.GetComponent<CraftControl>().ItemID == itemID)
				{
					Stuffholder = station;
				}
			}
		}
		else 
		{
			GameObject[] stations = GameObject.FindGameObjectsWithTag("CraftItem");
			foreach (GameObject station in stations)
			{
				if (station.GetComponent<CraftControl>().ItemID == itemID && station.GetComponent<CraftControl>().ItemCode == ItemCode)
				{
					Stuffholder = station;
				}
			}
		}

		// Reference comparison: the empty object is destroyed only when a station replaced it.
		if (Stuffholder != EmptyHolder) Destroy(EmptyHolder);
		int equipedStuff = AF.User.ReadInt(TablenameUser,AF.ItemName[ItemCode]+"_user",itemID);
		GameObject Character = Instantiate(AF.item.Char_prefab[equipedStuff], Stuffholder.transform.position, Quaternion.identity) as GameObject;
		Character.GetComponent<StuffDrag>().StuffID = equipedStuff;
		Character.GetComponent<StuffDrag>().Onuse = Stuffholder;
		Character.GetComponent<StuffDrag>().LocateStuff(Stuffholder);
	}
	/// <summary>
	/// Horse stations only lose their stuff object; crafting stations also stop working and have
	/// their stuff reference cleared.
	/// </summary>
	public void RedrewStuffFromShop(int stuffID, int itemID, int Itemcode)
	{
		if (Itemcode == 4)
		{
			GameObject[] stations = GameObject.FindGameObjectsWithTag("hay");
			foreach (GameObject station in stations)
			{
				if (station.GetComponent<CraftControl>().ItemID == itemID)
				{
					Destroy(station.GetComponent<CraftControl>().stuff);
				}
			}
		}
		else 
		{
			GameObject[] stations = GameObject.FindGameObjectsWithTag("CraftItem");
			foreach (GameObject station in stations)
			{
				if (station.GetComponent<CraftControl>().ItemID == itemID && station.GetComponent<CraftControl>().ItemCode == Itemcode)
				{
					station.GetComponent<CraftControl>().StopWorking();
					Destroy(station.GetComponent<CraftControl>().stuff);
					station.GetComponent<CraftControl>().stuff = null;
				}
			}
		}
											
	}
}
