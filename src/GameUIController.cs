/*
 * Handles the back key and the quit dialog for the menu and gameplay screens. On the main menu,
 * Update closes the topmost open pop-up in a fixed order, or asks to quit when none is open.
 * During play it hands the key to MainScreen. The dialog buttons either exit from the menu or end
 * the match and return to it, and both hide the dialog through SetOffQuitGame after an
 * interstitial request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameUIController : MonoBehaviour
{
    public GameObject MainMenu;
    public static GameUIController instace;
    private void Awake()
    {
        // The first instance to wake keeps the static field.
        if(instace==null)
        {
            instace = this;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // The branch order sets the priority: quit dialog, settings, coin panel, play
            // confirmation, coming-soon, then daily bonus. Only the first visible one is closed.
            if (MainMenu.activeInHierarchy)
            {
                if (MainScreen.instace.QuitGame.activeSelf)
                {
                    StartCoroutine(SetOffQuitGame("No"));
                }
                else if (MainScreen.instace.MainMenu.transform.parent.Find("SettingPanel") != null && MainScreen.instace.MainMenu.transform.parent.Find("SettingPanel").gameObject.activeSelf)
                {
                    SettingManager.instance.SettingButtonCloseAnim();
                }
                else if (MainScreen.instace.transform.Find("PanelCoins") !=null && MainScreen.instace.transform.Find("PanelCoins").gameObject.activeSelf)
                {
                    // The coin panel is destroyed rather than hidden, and the daily coin button is
                    // shown again.
                    MainScreen.instace.transform.Find("ButtonDailyCoin").gameObject.SetActive(true);
                    Destroy(MainScreen.instace.transform.Find("PanelCoins").gameObject);
                }
                else if (MainScreen.instace.ConfirmationPlay != null && MainScreen.instace.ConfirmationPlay.activeSelf)
                {
                    Destroy(MainScreen.instace.ConfirmationPlay);
                }
                else if (MainScreen.instace.ComingSoonObject != null && MainScreen.instace.ComingSoonObject.activeSelf)
                {
                    Destroy(MainScreen.instace.ComingSoonObject);
                }
                else if(MainScreen.instace.transform.Find("DailyBonus").gameObject.activeSelf)
                {
                    // Closing the bonus here also restores the more-coins button, as
                    // CloseBonusPanel does.
                    MainScreen.instace.transform.Find("ButtonMoreCoins").gameObject.SetActive(true);
                    MainScreen.instace.transform.Find("DailyBonus").gameObject.SetActive(false);
                }
                else
                {
                    MainScreen.instace.AskForConfirmation();
                }
            }
            else
            {
                MainScreen.instace.OnCloseHandling();
            }

        }

    }

    /// <summary>
    /// goAnim needs an Animation component, and a new legacy clip is built and added to it on every
    /// call.
    /// </summary>
    public void AnimationPopUpPanel(GameObject goAnim)
    {
        // Get the Animation component, required for the animation
        Animation anim = goAnim.GetComponent<Animation>();

        // Create a new AnimationCurve
        AnimationCurve curve = null;

        // Create an animation Clip
        AnimationClip clip = new AnimationClip();

        // Make it a Legacy animation
        clip.legacy = true;

            // Scale dips to 0.8 at 0.3 s, rises to 0.9 at 0.4 s and settles at 1 at 0.5 s on x and
            // y, giving a short squash before full size.
            Keyframe[] keyFrames =
         { new Keyframe (0, 1),
           new Keyframe (0.3f, 0.8f),
           new Keyframe (0.4f, 0.9f),
           new Keyframe (0.5f, 1f) };
        curve = new AnimationCurve(keyFrames);

            // Set the curve
            //  for the scale properties
            clip.SetCurve("", typeof(Transform), "localScale.x", curve);
            clip.SetCurve("", typeof(Transform), "localScale.y", curve);

        // Add the clip to the Animation component
        anim.AddClip(clip, clip.name);

        // Play the clip
        anim.Play(clip.name);

    }

    public void UIRectScaleAnimations(RectTransform rectToAnimate)
    {
        float AnimationSpeed = 0.2f;
        Vector3 scale = new Vector3(rectToAnimate.localScale.x + AnimationSpeed, rectToAnimate.localScale.y + AnimationSpeed, rectToAnimate.localScale.z + AnimationSpeed);
        // Unlike the DailyBonus version, this starts an endless tween on every call without
        // checking for a running one.
        LeanTween.scale(rectToAnimate, scale, 0.3f).setEase(LeanTweenType.easeInOutElastic).setLoopCount(-1);
    }
    public void YesQuitGame()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        // From the main menu, Yes exits the app. During play it clears every mode flag on
        // ScoreManager, destroys the match object and shows the menu.
        if(MainMenu.activeSelf==true)
        {
            Application.Quit();
        }
        else
        {
            ScoreManager.instace.IsComputer = false;
            ScoreManager.instace.IsTwoPlayer = false;
            ScoreManager.instace.IsThreePlayer = false;
            ScoreManager.instace.IsFourPlayer = false;
            Destroy(MainScreen.instace.GamePlayPrefab);
            MainMenu.SetActive(true);
            StartCoroutine(SetOffQuitGame("Yes"));
            // Resets the dialog text to the quit question for its next use.
            MainScreen.instace.QuitGame.transform.Find("Panel/Content/Text").GetComponent<UnityEngine.UI.Text>().text = "Are You Sure Want To Quit?";
        }
    }
    public void NoContinueToGame()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        if (MainMenu.activeSelf == true)
        {
            StartCoroutine(SetOffQuitGame("No"));
        }
        else
        {
            StartCoroutine(SetOffQuitGame("No"));
        }
    }
    IEnumerator SetOffQuitGame(string Status)
    {
        // The interstitial request comes before the zero-second wait, which still defers hiding to
        // a later frame. Statuses other than No and Yes hide nothing.
        AdmobManager.instance.ShowInterstitial();
        if (Status=="No")
        {
            yield return new WaitForSeconds(0.0f);
            MainScreen.instace.QuitGame.SetActive(false);
        }
        else if(Status=="Yes")
        {
            yield return new WaitForSeconds(0.0f);
            MainScreen.instace.QuitGame.SetActive(false);
        }
    }
}
