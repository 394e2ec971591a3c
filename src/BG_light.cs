/*
 * Makes a sprite breathe by easing its scale between 90% and 100% of its starting scale, while its
 * alpha drifts toward random targets within 0.1 of the starting alpha. Each finished step calls
 * ResetSize or ResetColor to set the next target, so both loops keep running once Start has begun
 * them.
 */
using UnityEngine;

public class BG_light : MonoBehaviour {
    
    private Vector3 OriginalScale;
    private float sizeRate;
    private Vector3 OldScale;
    private Vector3 NewScale;
    private bool act;
    private bool colorAct;

    private float OriginA;
    private float newa;
    private SpriteRenderer SR;

    private bool Upsize;

    void Start () {

        OriginalScale = transform.localScale;
        SR = GetComponent<SpriteRenderer>();
        OriginA = SR.color.a;
        newa = OriginA;

        sizeRate = 0;
        act = false;
        colorAct = false;
        NewScale = OriginalScale;
        Upsize = false;

        ResetSize();
        ResetColor();
	}

    void ResetSize()
    {
        OldScale = NewScale;

        // Targets alternate, starting with the 0.9 shrink, and OldScale takes the previous target
        // so each swing starts where the last one ended.
        if(!Upsize)
        {
            NewScale = OriginalScale * 0.9f;
            Upsize = true;
        }
        else
        {
            NewScale = OriginalScale * 1f;
            Upsize = false;
        }

        
        act = true;
    }

    void ResetColor()
    {
        newa = OriginA + Random.Range(-0.1f, 0.1f);
        colorAct = true;
    }  
	
	void Update () {
	
        if(act)
        {
            // The rate grows by 4 per second, so each swing lasts 0.25 seconds and a full pulse
            // lasts 0.5 seconds.
            sizeRate = sizeRate + (0.25f / 0.0625f) * Time.deltaTime;
            transform.localScale = Vector3.Lerp(OldScale, NewScale, sizeRate);

            if(sizeRate >= 1)
            {
                act = false;
                sizeRate = 0;
                ResetSize();
            }
        }

        if (colorAct)
        {
            if (newa > SR.color.a)
            {
                // Alpha moves 0.01 per second, so reaching a target 0.05 away takes about 5
                // seconds.
                SR.color = SR.color + new Color(0, 0, 0, 0.01f * Time.deltaTime);

                if (SR.color.a >= newa)
                {
                    colorAct = false;
                    ResetColor();
                }
            }
            else
            {
                SR.color = SR.color - new Color(0, 0, 0, 0.01f * Time.deltaTime);

                if (SR.color.a <= newa)
                {
                    colorAct = false;
                    ResetColor();
                }
            }

            
        }
    }
}
