using UnityEngine;

/// <summary>
/// Added to the AF object at start; it decides the skills of a fight.
/// </summary>
public class RollSkill : MonoBehaviour {

}
