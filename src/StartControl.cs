/*
 * Runs the start screen. On enable it sets first-run volumes, opens the system database until
 * OnDisable, and shows a house sprite chosen by the last slot's DecorationLock. It reveals the
 * buttons after two seconds. Its text and volume methods are also called by the settings panel
 * after changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StartControl : MonoBehaviour
{
    public GameObject ButtonCanvas;
    public GameObject SlotCanvas;
    public GameObject SettingUI;
    public MyDbpass_Sys DBsys;
    public List<Text> texts;
    public Setting sets;
    public SlotChoose SC;
    public SpriteRenderer house;
    public List<Sprite> sprites;
    public GameObject loading;
    public AudioSource BGmusic; public AudioSource Button;
    private void OnEnable()
    {
        // Only the music key is checked. The sfx volume is set alongside it, so both start at full
        // volume on first run.
        if (!PlayerPrefs.HasKey("music")) { PlayerPrefs.SetFloat("music", 1); PlayerPrefs.SetFloat("sfx", 1);  }
        DBsys.ConnectDB();
        loading.SetActive(false);
        // With no "Player" saved, the index reads 0, so slot 0 is used.
        SC.DB.DBnameUser = SC.MyDBName[PlayerPrefs.GetInt("Player")];
        SC.DB.ConnectDB();
        int DecoLocked = 0;
        if (!SC.DB.Exist("user_data","DecorationLock",0))
        {
            DecoLocked = 0;
        }
        else
        {
            DecoLocked = SC.DB.ReadInt("user_data", "DecorationLock", 0);
            // Clamped to 3 so the sprite index stays within 0 to 3; for example, a value of 5
            // shows sprites[3].
            if (DecoLocked > 3)
            {
                DecoLocked = 3;
            }
        }
        SC.DB.CloseDB();
        house.sprite = sprites[DecoLocked];
        StartCoroutine(ShowButton());
        ChangeButtonText();
        ResetAudio();
    }
    IEnumerator ShowButton()
    {
        yield return new WaitForSeconds(2);
        ButtonCanvas.SetActive(true);
    }
    public void StartButton()
    {
        ButtonCanvas.SetActive(false);
        SlotCanvas.SetActive(true);
    }
    public void ExitButton()
    {
        Application.Quit();
    }
    private void OnDisable()
    {
        // Pairs with the ConnectDB call in OnEnable.
        DBsys.CloseDB();
    }
    public void Setting()
    {
        SettingUI.SetActive(true);
    }
    public void ChangeButtonText()
    {
        int language = PlayerPrefs.GetInt("language");
        string result = AF.Language[language];
        texts[0].text = DBsys.ReadString("Language", result, 200);
        texts[1].text = DBsys.ReadString("Language", result, 201);
        texts[2].text = DBsys.ReadString("Language", result, 202);
    }
    public void PlayMusic(AudioSource ac)
    {
        ac.volume = PlayerPrefs.GetFloat("music");
        ac.Play();
    }
    public void ResetAudio()
    {
        BGmusic.volume = PlayerPrefs.GetFloat("music");
    }
    public void ButtonClick()
    {
        // Button clicks use the sfx volume, while BGmusic and PlayMusic use the music volume.
        Button.volume = PlayerPrefs.GetFloat("sfx");
        Button.Play();
    }
}
