using UnityEngine;

public class HorseAnimator : MonoBehaviour {

    /// <summary>
    /// Plays the horse's "idle", "right" or "left" animation.
    /// </summary>
    public void Horse_act(string act)
    {

    }
}
