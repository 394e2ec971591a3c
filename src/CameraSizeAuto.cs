/*
 * Fits the orthographic camera and the listed UI rects to a 480 by 320 reference area. The area
 * stays 480 wide on narrower screens and 320 high on wider ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraSizeAuto : MonoBehaviour {

    public List<GameObject> UIs;

    public void reset()
    {
        float newsize;
        Camera cam = this.gameObject.GetComponent<Camera>();
        float rate = (float)Screen.width / Screen.height;
        if(rate == 1.5f)
        {
            newsize = 160f;
            Vector2 newvec = new Vector2(480f, 320f);
            foreach(GameObject o in UIs)
            {
                o.GetComponent<RectTransform>().sizeDelta = newvec;
            }
        }else if(rate < 1.5f)
        {
            float widthScale = Screen.width / 480f;
            // Example: 1024x768 gives widthScale 2.133, a 480x360 area and an orthographic size of
            // 180, which is half the visible height.
            newsize = Screen.height / widthScale / 2;
            Vector2 newvec = new Vector2(480f, Screen.height / widthScale);
            foreach(GameObject o in UIs)
            {
                o.GetComponent<RectTransform>().sizeDelta = newvec;
            }
        }
        else
        {
            float heightScale = Screen.height / 320f;
            newsize = 160f;
            // Example: 1920x1080 gives heightScale 3.375 and a width of about 569, while the size
            // stays 160.
            Vector2 newvec = new Vector2(Screen.width / heightScale, 320f);
            foreach (GameObject o in UIs)
            {
                o.GetComponent<RectTransform>().sizeDelta = newvec;
            }
        }
        cam.orthographicSize = newsize;
    }

    void OnEnable()
    {
        reset();
    }

}
