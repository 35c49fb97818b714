/*
 * Runs the settings panel that MainScreen.CreateSettingPanel makes. It pops in when opened; its
 * buttons switch sound and music and keep the choice in PlayerPrefs, which MainScreen reads at
 * launch; closing pops it out, destroys it and shows the menu's coin buttons again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingManager : MonoBehaviour
{
    public static SettingManager instance;
    public Text soundText, musicText;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void SettingButtonOpenAnim()
    {
        ShowSettings();
        GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
        LeanTween.scale(GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.3f).setEase(LeanTweenType.easeInOutBack);
    }

    public void SettingButtonCloseAnim()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        MainScreen.instace.transform.Find("ButtonMoreCoins").gameObject.SetActive(true);
        MainScreen.instace.transform.Find("ButtonDailyCoin").gameObject.SetActive(true);
        LeanTween.scale(GetComponent<RectTransform>(), new Vector3(0, 0, 0), 0.3f).setEase(LeanTweenType.easeInOutBack).setDestroyOnComplete(true);
    }

    void SoundButton()
    {
        if (SwitchSetting("Sound"))
        {
            SoundsManager.instance.SoundOn();
        }
        else
        {
            SoundsManager.instance.SoundOff();
        }
    }

    void MusicButton()
    {
        if (SwitchSetting("Music"))
        {
            SoundsManager.instance.MusicOn();
        }
        else
        {
            SoundsManager.instance.MusicOff();
        }
    }

    /// <summary>
    /// Flips the saved setting between 1 (on) and 0 (off) and tells whether it is now on.
    /// </summary>
    bool SwitchSetting(string key)
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 1) == 1 ? 0 : 1);
        ShowSettings();
        return PlayerPrefs.GetInt(key) == 1;
    }

    void ShowSettings()
    {
        soundText.text = PlayerPrefs.GetInt("Sound", 1) == 1 ? "SOUND ON" : "SOUND OFF";
        musicText.text = PlayerPrefs.GetInt("Music", 1) == 1 ? "MUSIC ON" : "MUSIC OFF";
    }
}
