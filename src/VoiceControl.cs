/*
 * Passes a click on to the linked NPCClass by calling its VoiceClicked.
 */
using UnityEngine;

public class VoiceControl : MonoBehaviour {

    public NPCClass nc;
    public void Click()
    {
        nc.VoiceClicked();
    }

}
