using UnityEngine;

/// <summary>
/// A visitor in the shop. Like the boss and the pet, it answers a click with one of its lines.
/// </summary>
public class NPCClass : MonoBehaviour {

    public void VoiceClicked()
    {
        if (AF.EC.Onevent)
        {
            return;
        }
        CharacterSpeak cs = GetComponent<CharacterSpeak>();
        cs.DestroySpeek();
        // Strings 325 to 329 are the visitors' lines; the max is exclusive.
        cs.Speak(AF.MC.GetString(Random.Range(325, 330)), 1, true);
        AF.MC.PlayAudio(AF.item.AudioShop[3].GetComponent<AudioSource>());
    }
}
