/*
 * Each frame sizes this rect to Text's rect plus 10 on both axes, swallowing any exception.
 */
using UnityEngine;

public class LineLocator : MonoBehaviour {
    public GameObject Text;
    void Update () {

        try
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(Text.GetComponent<RectTransform>().sizeDelta.x + 10, Text.GetComponent<RectTransform>().sizeDelta.y + 10);
        }
        catch { }
	}
}
