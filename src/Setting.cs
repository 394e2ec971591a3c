/*
 * Drives the settings panel. Reset loads the language, resolution index and both volumes from
 * PlayerPrefs into the controls and relabels them from the Language table of Sys. ChangeLanguage
 * and ChangeResolution save their choice at once. Confirm saves all four and calls Close, which
 * refreshes the start screen through SC. When the saved resolution index differs from
 * OldResolution, Close also applies that resolution and reloads the Start scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Setting : MonoBehaviour
{
    public Dropdown language;
    public Dropdown Resolution;
    public Scrollbar Music; public Scrollbar SFX;
    public List<Text> texts;
    public MyDbpass_Sys Sys;
    public GameObject Credit;
    public StartControl SC;
    /// <summary>
    /// Six width/height rows. Length is 12, so Length / 2 is the row count. Dropdown indexes 0 to 5
    /// are these rows (for example, 3 is 1280x720), and index 6 is the extra entry added after
    /// them.
    /// </summary>
    int[,] resolutions = new int[,] { { 640, 480 }, { 800, 600 }, { 1024, 768 }, { 1280, 720 }, { 1280,960}, {1920,1080 } };
    /// <summary>
    /// Resolution index saved as of the last Reset. Close acts only when the stored index differs
    /// from it.
    /// </summary>
    int OldResolution;
    private void OnEnable()
    {
        // Shown first so it reappears on each opening unless the check below hides it. An
        // exception from that check is ignored, and Reset still runs.
        Resolution.transform.parent.gameObject.SetActive(true);
        try
        {
            if (AF.MC) { Resolution.transform.parent.gameObject.SetActive(false); }
        }
        catch { }
        Reset();
    }
    public void Reset()
    {
        // PlayerPrefs yields 0 for keys never written, so a fresh install starts at language index
        // 0 and resolution index 0.
        int lang = PlayerPrefs.GetInt("language");
        OldResolution = PlayerPrefs.GetInt("fullScreen");
        float music = PlayerPrefs.GetFloat("music");
        float sfx = PlayerPrefs.GetFloat("sfx");
        Music.value = music;
        SFX.value = sfx;
        language.value = lang;
        string result = AF.Language[lang];
        // Strings 190 to 197 label the eight texts in list order.
        texts[0].text = Sys.ReadString("Language", result, 190);
        texts[1].text = Sys.ReadString("Language", result, 191);
        texts[2].text = Sys.ReadString("Language", result, 192);
        texts[3].text = Sys.ReadString("Language", result, 193);
        texts[4].text = Sys.ReadString("Language", result, 194);
        texts[5].text = Sys.ReadString("Language", result, 195);
        texts[6].text = Sys.ReadString("Language", result, 196);
        texts[7].text = Sys.ReadString("Language", result, 197);
        // Rebuilt on each call so the final entry, string 199, is in the current language.
        Resolution.options.Clear();
        for (int i = 0; i < resolutions.Length / 2; i++)
        {
            Resolution.options.Add(new Dropdown.OptionData()
            {
                text = resolutions[i, 0].ToString() + "x" + resolutions[i, 1].ToString()
            });
        }
        Resolution.options.Add(new Dropdown.OptionData() { text = Sys.ReadString("Language", result, 199) });
        Resolution.value = OldResolution;
        Resolution.RefreshShownValue();
    }
    public void ChangeLanguage()
    {
        // Saved before Confirm, so the new language survives a Close without Confirm.
        PlayerPrefs.SetInt("language", language.value);
        int lang = PlayerPrefs.GetInt("language");
        string result = AF.Language[lang];
        texts[0].text = Sys.ReadString("Language", result, 190);
        texts[1].text = Sys.ReadString("Language", result, 191);
        texts[2].text = Sys.ReadString("Language", result, 192);
        texts[3].text = Sys.ReadString("Language", result, 193);
        texts[4].text = Sys.ReadString("Language", result, 194);
        texts[5].text = Sys.ReadString("Language", result, 195);
        texts[6].text = Sys.ReadString("Language", result, 196);
        texts[7].text = Sys.ReadString("Language", result, 197);
        Resolution.options.Clear();
        for (int i = 0; i < resolutions.Length / 2; i++)
        {
            Resolution.options.Add(new Dropdown.OptionData()
            {
                text = resolutions[i, 0].ToString() + "x" + resolutions[i, 1].ToString()
            });
        }
        Resolution.options.Add(new Dropdown.OptionData() { text = Sys.ReadString("Language", result, 199) });
        // Uses the stored index, not OldResolution, so a choice already saved by ChangeResolution
        // stays selected.
        Resolution.value = PlayerPrefs.GetInt("fullScreen");
        Resolution.RefreshShownValue();

    }
    public void Default()
    {
        // Chinese and ChineseSimplified map to 1, ChineseTraditional to 2, Japanese to 3, and
        // English and all other languages to 0. The resolution index is left as stored.
        string systemLanguage = Application.systemLanguage.ToString();
        switch (systemLanguage)
        {
            case "Chinese": PlayerPrefs.SetInt("language", 1); break;
            case "ChineseSimplified": PlayerPrefs.SetInt("language", 1); break;
            case "ChineseTraditional": PlayerPrefs.SetInt("language", 2); break;
            case "English": PlayerPrefs.SetInt("language", 0); break;
            case "Japanese": PlayerPrefs.SetInt("language", 3); break;
            default: PlayerPrefs.SetInt("language", 0); break;
        }
        PlayerPrefs.SetFloat("music", 1);
        PlayerPrefs.SetFloat("sfx", 1);
        Reset();
    }
    public void Confirm()
    {
        PlayerPrefs.SetInt("language", language.value);
        PlayerPrefs.SetInt("fullScreen",Resolution.value);
        PlayerPrefs.SetFloat("music", Music.value);
        PlayerPrefs.SetFloat("sfx", SFX.value);
        Close();
    }
    public void Close()
    {
        try
        {
            SC.ChangeButtonText();
            SC.ResetAudio();
            // Index 6, equal to the row count, is the extra entry and goes full screen at the
            // monitor's current size. Lower indexes set that row's size, windowed. Start is
            // reloaded only when the index changed.
            if(PlayerPrefs.GetInt("fullScreen") != OldResolution)
            {
                int choose = PlayerPrefs.GetInt("fullScreen");
                if(choose == resolutions.Length / 2)
                {
                    Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
                }
                else
                {
                    Screen.SetResolution(resolutions[choose, 0], resolutions[choose, 1], false);
                }
                SceneManager.LoadScene("Start");
            }
        }
        catch { }
        // Failures here are ignored too, so the panel still hides. Switching the purse UI off and
        // on makes Unity run its disable and enable handlers.
        try
        {
            AF.LanguageSetting = PlayerPrefs.GetInt("language");
            AF.UI_s.Purse_UI.SetActive(false);
            AF.UI_s.Purse_UI.SetActive(true);
            AF.AC.ResetAudio();
        }
        catch { }
        gameObject.SetActive(false);
    }
    public void CreditButton()
    {
        Credit.SetActive(true);
    }
    /// <summary>
    /// Saved at once. Close compares this key with OldResolution, so Close without Confirm still
    /// applies the new resolution.
    /// </summary>
    public void ChangeResolution()
    {
        PlayerPrefs.SetInt("fullScreen", Resolution.value);
    }
}
