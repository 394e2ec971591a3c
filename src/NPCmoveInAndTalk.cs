using UnityEngine;

public class NPCmoveInAndTalk : MonoBehaviour {
    public bool Available;

    public void DestroyNPC()
    {

    }

    public void RenewBackUps()
    {

    }
}
