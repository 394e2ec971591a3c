using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Pause menu: enabling it freezes game time.
/// </summary>
public class Purse : MonoBehaviour
{
    public GameObject SettingUI;
    void OnEnable()
    {
        Time.timeScale = 0;
    }

    /// <summary>
    /// However the menu closes (Resume or a right click), game time runs again.
    /// </summary>
    void OnDisable()
    {
        Time.timeScale = 1;
    }
    public void Resume()
    {
        Time.timeScale = 1;
        gameObject.SetActive(false);
    }
    public void Setting()
    {
        SettingUI.SetActive(true);
    }
    /// <summary>
    /// Time scale is restored before leaving so the next scene does not start frozen.
    /// </summary>
    public void Quit()
    {
        Time.timeScale = 1;
        AF.Sys.CloseDB();
        AF.User.CloseDB();
        SceneManager.LoadScene("Start");
    }
    public void Exit()
    {
        Application.Quit();
    }

}
