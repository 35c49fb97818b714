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
        SoundsManager.instance.PlayUIButtonClickSound();
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            PlayerPrefs.SetInt("Sound", 0);
            SoundsManager.instance.SoundOff();
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 1);
            SoundsManager.instance.SoundOn();
        }
        ShowSettings();
    }

    void MusicButton()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        if (PlayerPrefs.GetInt("Music", 1) == 1)
        {
            PlayerPrefs.SetInt("Music", 0);
            SoundsManager.instance.MusicOff();
        }
        else
        {
            PlayerPrefs.SetInt("Music", 1);
            SoundsManager.instance.MusicOn();
        }
        ShowSettings();
    }

    void ShowSettings()
    {
        soundText.text = PlayerPrefs.GetInt("Sound", 1) == 1 ? "SOUND ON" : "SOUND OFF";
        musicText.text = PlayerPrefs.GetInt("Music", 1) == 1 ? "MUSIC ON" : "MUSIC OFF";
    }
}
