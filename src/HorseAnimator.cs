using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The stable's horse: cycles the sprites of one animation until the next call replaces it.
/// </summary>
public class HorseAnimator : MonoBehaviour {
    public List<Sprite> Sprite_idle;
    public List<Sprite> Sprite_right;
    public List<Sprite> Sprite_left;

    /// <summary>
    /// Plays the horse's "idle", "right" or "left" animation.
    /// </summary>
    public void Horse_act(string act)
    {
        this.StopAllCoroutines();
        switch (act)
        {
            case "right":
                StartCoroutine(Animate(Sprite_right));
                break;
            case "left":
                StartCoroutine(Animate(Sprite_left));
                break;
            case "idle":
                StartCoroutine(Animate(Sprite_idle));
                break;
        }
    }

    IEnumerator Animate(List<Sprite> sprites)
    {
        SpriteRenderer SR = GetComponent<SpriteRenderer>();
        for (int i = 0; ; i = (i + 1) % sprites.Count)
        {
            SR.sprite = sprites[i];
            yield return new WaitForSeconds(0.25f);
        }
    }
}
