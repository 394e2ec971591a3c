using UnityEngine;

public class CraftTableAnimator : MonoBehaviour {

    public void reset()
    {

    }

    public void close()
    {

    }
}
