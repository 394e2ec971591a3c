using System.Collections.Generic;
using UnityEngine;

public class AdvantureControl : MonoBehaviour {
    public int stuffID;
    public int AdvID;
    public int JP;
    public bool pullout;
    public List<int> Inventory = new List<int>();
    public List<GameObject> Prefabs = new List<GameObject>();

    public void Reset()
    {

    }

    public void close()
    {

    }
}
