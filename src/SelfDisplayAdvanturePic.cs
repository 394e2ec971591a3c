/*
 * Shows an adventure's picture: when the player's Advanture table has ID AdvCode * 4, a random
 * sprite from BGs pans back and forth; otherwise the Lock sprite sits centered. Update moves t
 * between 0 and 1 and lerps the image's local x from 96 to -94 at y -8.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelfDisplayAdvanturePic : MonoBehaviour

{
    public Image MyImage;
    public List<Sprite> BGs = new List<Sprite>();
    bool act = false;
    bool right = false;
    float t = 0;
    public int AdvCode;
    public Sprite Lock;
    // Use this for initialization
    void OnEnable()
    {
        if (AF.User.IDExist("Advanture", AdvCode * 4))
        {
            MyImage.sprite = BGs[Random.Range(0, BGs.Count)];
            act = true;
            right = true;
            t = 0;
        }
        else
        {
            MyImage.sprite = Lock;
            MyImage.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (act)
        {
            if (right)
            {
                // Within 0.2 of either end t moves at 0.05 per second and in between at 0.1, so
                // one sweep takes 8 + 6 = 14 seconds.
                if(t>=0.8f || t<=0.2f)
                { 
                    t += 0.05f * Time.deltaTime;
                }
                else
                {
                    t += 0.1f * Time.deltaTime;
                }
                if (t >= 1)
                {
                    t = 1;
                    right = false;
                }
            }
            else
            {
                if(t<=0.2f || t>=0.8f )
                {
                    t -= 0.05f*Time.deltaTime;
                }
                else
                {
                    t -= 0.1f * Time.deltaTime;
                }
                if (t <= 0)
                {
                    t = 0;
                    right = true;
                }
            }
            
            MyImage.GetComponent<RectTransform>().localPosition = Vector3.Lerp(new Vector3(96,-8,0), new Vector3(-94, -8, 0), t);
        }
    }
}
