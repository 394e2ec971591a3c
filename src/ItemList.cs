/*
 * Holds inspector-assigned sprites, prefabs and lists that other code reads by index, with no
 * logic of its own. EventControl picks Char_prefab by a prefab number from event rows, shows a
 * random Food sprite, then Blood. Each list's order therefore defines the numbers stored
 * elsewhere, so reordering entries changes which asset a stored index selects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemList : MonoBehaviour
{
    public Sprite sprite_unknow;
    public Sprite spriteMoney;
    public List<Sprite> Walls;
    public List<Sprite> Floor0;
    public List<Sprite> Floor1;
    public List<Sprite> Floor2;
    public List<Sprite> Rug;
    public List<Sprite> fence0;
    public List<Sprite> fence1;
    public List<Sprite> GearList;
    public List<Sprite> Character;
    /// <summary>
    /// Indexes 0 and 1 are swapped by EventControl according to the user's BOSS value.
    /// </summary>
    public List<GameObject> Char_prefab;
    public List<GameObject> Pets_prefab;
    public List<Sprite> GearCode;
    public List<Sprite> Raise;
    public List<Sprite> Skills;
    public List<Sprite> Status;
    public List<Sprite> Enemys;
    public List<GameObject> Enemy_prefab;
    public List<Sprite> Advanture_dis;
    public List<GameObject> Mine;
    public List<GameObject> Tree;
    public List<GameObject> Chest;
    /// <summary>
    /// Any entry may be chosen at random.
    /// </summary>
    public List<Sprite> Food;
    public GameObject Food_prefab;
    public List<GameObject> BGs;
    public List<GameObject> Partical_Shop;
    public List<GameObject> Partical_Advanture;
    public List<Sprite> AdvantureBG;
    public GameObject Shock;
    public GameObject Hit;
    public GameObject Miss;
    public GameObject Damage;
    public GameObject Status_prefab;
    public Sprite Sprite_null;
    public Sprite Blood;
    public GameObject AttributeAdd;
    public GameObject CoinPartical;
    public List<GameObject> AudioShop;
    public List<GameObject> AudioAdvanture;
    public List<GameObject> ParticalAdvantureBG;

    public int[] gearCraftItem;
}
