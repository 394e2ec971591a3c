using UnityEngine;

public class CraftTabOnclick : MonoBehaviour {
    public int GearCode;

}
