/*
 * Holds the current scene for waittime seconds of scaled time, then loads the scene named "Start"
 * from a coroutine begun in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoMenu : MonoBehaviour {
    public float waittime;
    
    // Use this for initialization
    void Start () {
        StartCoroutine(Act());
    }
	
   
    IEnumerator Act()
    {
        yield return new WaitForSeconds(waittime);

        SceneManager.LoadScene("Start");
    }
}
