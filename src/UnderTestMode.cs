using UnityEngine;

/// <summary>
/// Empty component: it adds no behaviour to its GameObject.
/// </summary>
public class UnderTestMode : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
