using UnityEngine;

public class NPCClass : MonoBehaviour {

    public void VoiceClicked()
    {

    }
}
