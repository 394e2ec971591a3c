/*
 * Shows a loading screen while a scene loads in the background. Onload sets the progress bar to
 * zero width and starts two independent coroutines. One widens the bar from the async load's
 * progress and lets the new scene activate. The other cycles the label's trailing dots and picks a
 * random sprite every half second, with no end condition of its own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;


public class Loading : MonoBehaviour {
    public Text LoadText;
    public Image bar;
    public Image Slame;
    public List<Sprite> slamesprites;
    public void Onload(string sceneName)
    {
        bar.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 14);
        StartCoroutine(animator());
        StartCoroutine(Load(sceneName));
    }
    IEnumerator Load(string sceneName)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(sceneName);
        // Activation is held back so the bar can be driven from the load's progress before the new
        // scene takes over.
        async.allowSceneActivation = false;
        while (!async.isDone)
        {
            bar.GetComponent<RectTransform>().sizeDelta = new Vector2(async.progress * 231, 14);
            // While activation is held, Unity stops progress at 0.9, so this check is what
            // releases the scene. The width is progress × 231; for example 0.9 gives about 208 of
            // the full 231.
            if (async.progress >= 0.89)
            {
                async.allowSceneActivation = true;
            }
            yield return null;

        }
        async.allowSceneActivation = true;

    }

    IEnumerator animator()
    {
        LoadText.text = "Loading";
        Slame.sprite = slamesprites[UnityEngine.Random.Range(0, slamesprites.Count)];
        yield return new WaitForSeconds(.5f);
        Slame.sprite = slamesprites[UnityEngine.Random.Range(0, slamesprites.Count)];
        LoadText.text = "Loading.";
        yield return new WaitForSeconds(.5f);
        Slame.sprite = slamesprites[UnityEngine.Random.Range(0, slamesprites.Count)];
        LoadText.text = "Loading..";
        yield return new WaitForSeconds(.5f);
        Slame.sprite = slamesprites[UnityEngine.Random.Range(0, slamesprites.Count)];
        LoadText.text = "Loading...";
        yield return new WaitForSeconds(.5f);
        // Starting a fresh copy keeps the animation cycling after this one ends. slamesprites must
        // not be empty, because Range(0, 0) returns 0 and indexing an empty list throws.
        StartCoroutine(animator());
    }
   
}
