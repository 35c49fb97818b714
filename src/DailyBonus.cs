/*
 * Runs the once-a-day coin reward panel. The last claim time is stored in PlayerPrefs as six
 * integers. On wake, and each time the panel opens, the elapsed time decides between showing the
 * claim button and starting a countdown that Update ticks about once a second. Claiming saves the
 * current time, locks the close button and runs a score count-up and a coin flight side by side.
 * Each of these re-enables closing and re-checks eligibility, which restarts the countdown from
 * the new timestamp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;


public class DailyBonus : MonoBehaviour
{
    public Text text_timeRemaining, text_Claiming;
    public Button button_bonusClaim, close_Button;
    public GameObject dailyBonusPanel;
    public RectTransform dailyBonusRect;
    [Header("Bonus Effect Elements")]
    public Text scoreText;
    public Image imagePrefab;
    public RectTransform startAnimRect, rewardParentPanel, stopAnimRect;
    public Image magicChest;
    public Sprite chestOpenSprite, chestCloseSprite;
    /// <summary>
    /// SetTimeCounter sets this, and CloseBonusPanel and the countdown's end clear it; Update only
    /// ticks while it is true.
    /// </summary>
    private bool showTimeCounter;
    private float deltaTimer;
    /// <summary>
    /// These are shown as h:m:s, and SetTimeCounter overwrites the defaults before the counter
    /// runs.
    /// </summary>
    private int hourRemain = 24, minitRemain = 59, secondRemain = 59;

    void Awake()
    {
        // No stored year means no claim has been saved yet, so the reward is offered at once.
        if (PlayerPrefs.HasKey("year"))
        {
            CheckIfEligibleForBonus();
        }
        else
        {
            EligibleForBonus();
        }
    }

    void Update()
    {
        if (showTimeCounter)
        {
            // deltaTimer adds up frame time and is reset after each tick, so one step happens once
            // more than a second has passed. The text shows the values before they are
            // decremented.
            if (deltaTimer > 1)
            {
                text_timeRemaining.text = hourRemain + ":" + minitRemain + ":" + secondRemain;
                // Seconds wrap to 59 and take a minute, and minutes wrap and take an hour; for
                // example 2:0:0 becomes 1:59:59.
                if (secondRemain == 0)
                {
                    if (minitRemain == 0)
                    {
                        if (hourRemain == 0)
                        {
                            showTimeCounter = false;
                            EligibleForBonus();
                        }
                        else
                        {
                            hourRemain--;
                        }
                        minitRemain = 59;
                    }
                    else
                    {
                        minitRemain--;
                    }
                    secondRemain = 59;
                }
                else
                {
                    secondRemain--;
                }
                deltaTimer = 0;
            }
            deltaTimer += Time.deltaTime;
        }
    }


    void EligibleForBonus()
    {
        Debug.Log("Welcome back, here's a prize for you!");
        // Starts the endless pulse on the panel, which ClaimBonus later pauses.
        UIRectScaleAnimations(dailyBonusRect);
        magicChest.sprite = chestOpenSprite;
        text_Claiming.gameObject.SetActive(true);
        button_bonusClaim.gameObject.SetActive(true);
        text_timeRemaining.gameObject.SetActive(false);
    }

    void CheckIfEligibleForBonus()
    {
        DateTime currentDate = System.DateTime.Now;
        TimeSpan difference = currentDate.Subtract(Convert.ToDateTime(GetPreviousBonusDate()));
        double getTime = difference.TotalHours;
        if (getTime > 24)
        {
            EligibleForBonus();
        }
        else
        {
            // The remaining time is the window minus each elapsed part. For example, a claim 10h
            // 15m 20s ago gives 23-10, 59-15 and 59-20, a countdown of 13:44:39.
            SetTimeCounter(23 - difference.Hours, 59 - difference.Minutes, 59 - difference.Seconds);
        }
    }

    void SetPreviousBonusDate()
    {
        int year, month, day, hour, minit, second;
        DateTime currentDate = System.DateTime.Now;

        year = currentDate.Year;
        month = currentDate.Month;
        day = currentDate.Day;
        hour = currentDate.Hour;
        minit = currentDate.Minute;
        second = currentDate.Second;

        // Each part is saved as its own int under these keys, and GetPreviousBonusDate reads them
        // back. The year key alone marks that a claim exists.
        PlayerPrefs.SetInt("year", year);
        PlayerPrefs.SetInt("month", month);
        PlayerPrefs.SetInt("day", day);
        PlayerPrefs.SetInt("hour", hour);
        PlayerPrefs.SetInt("minit", minit);
        PlayerPrefs.SetInt("second", second);
    }

    DateTime GetPreviousBonusDate()
    {
        int year = PlayerPrefs.GetInt("year");
        int month = PlayerPrefs.GetInt("month");
        int day = PlayerPrefs.GetInt("day");
        int hour = PlayerPrefs.GetInt("hour");
        int minit = PlayerPrefs.GetInt("minit");
        int second = PlayerPrefs.GetInt("second");

        DateTime PreviousRecordedDate = new DateTime(year, month, day, hour, minit, second);

        return PreviousRecordedDate;
    }

    void SetTimeCounter(int hourLast, int minitLast, int secondLast)
    {
        hourRemain = hourLast;
        minitRemain = minitLast;
        secondRemain = secondLast;
        showTimeCounter = true;
        text_timeRemaining.gameObject.SetActive(true);
    }

    public void ClaimBonus()
    {
        SetPreviousBonusDate();
        // Close stays disabled until one of the two coroutines below finishes and enables it
        // again.
        close_Button.interactable =false;
        button_bonusClaim.gameObject.SetActive(false);
        text_Claiming.gameObject.SetActive(false);
        Debug.Log("Congats you got 100 coins");
        StartCoroutine (ScoreIncreasEffect());
        StartCoroutine(StartCoinAnim());
        LeanTween.pause(dailyBonusRect.gameObject);
    }

    public void CloseBonusPanel()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        MainScreen.instace.transform.Find("ButtonMoreCoins").gameObject.SetActive(true);
        showTimeCounter = false;
        dailyBonusPanel.SetActive(false);
    }

    public void InitializeDailyBonus()
    {
        // The panel only opens when it is hidden and the PanelBack object under its grandparent is
        // not showing.
        if (!dailyBonusPanel.activeSelf && !dailyBonusPanel.transform.parent.parent.Find("PanelBack").gameObject.activeSelf)
        {
            MainScreen.instace.transform.Find("ButtonMoreCoins").gameObject.SetActive(false);
            SoundsManager.instance.PlayUIButtonClickSound();
            GameUIController.instace.AnimationPopUpPanel(dailyBonusRect.parent.gameObject);
            InputController.instace.DisableInput(1);
            // The panel itself appears after 0.5 seconds, while the pop-up scale animation plays
            // on its parent.
            StartCoroutine(ShowRewardPopUp());
        }
    }

    IEnumerator ShowRewardPopUp()
    {
        yield return new WaitForSeconds(0.5f);
        SoundsManager.instance.PopUpSoundSound();
        dailyBonusPanel.SetActive(true);
        dailyBonusPanel.transform.Find("BlackBg").GetComponent<Animator>().SetTrigger("DAILYBONUS");
        // The claim controls are hidden first; the eligibility check below shows them again only
        // if the reward is due.
        button_bonusClaim.gameObject.SetActive(false);
        text_Claiming.gameObject.SetActive(false);
        if (PlayerPrefs.HasKey("year"))
        {
            CheckIfEligibleForBonus();
        }
        else
        {
            EligibleForBonus();
        }
    }

    IEnumerator StartCoinAnim()
    {
        List<Image> imageClones = new List<Image>();
        int count = 13;
        for (int i=0; i < count; i++)
        {
            // SetParent keeps local values, so this random point within radius 60 becomes the
            // clone's local position.
            Image cloneIMG = Instantiate(imagePrefab, UnityEngine.Random.insideUnitCircle * 60, imagePrefab.rectTransform.localRotation);
            cloneIMG.rectTransform.SetParent(rewardParentPanel, false);
            imageClones.Add(cloneIMG);
        }
        for(int i=0;i < imageClones.Count;i++)
        {
            // Each coin flies to stopAnimRect for one second and destroys itself when it arrives.
            // The short wait staggers their starts.
            LeanTween.move(imageClones[i].rectTransform, stopAnimRect.localPosition, 1.0f)
               .setDestroyOnComplete(true);
            yield return new WaitForSeconds(0.005f);
        }
        // This plays as soon as the last flight starts, not when the coins land.
        SoundsManager.instance.PlayCoinCollectionSound();
        imageClones.Clear();
        CheckIfEligibleForBonus();
        scoreText.text = ScoreManager.instace.GetCurrentScore().ToString();
        magicChest.sprite = chestCloseSprite;
        close_Button.interactable = true;

    }
    IEnumerator ScoreIncreasEffect()
    {
        int Coin = 100;
        int tempScore = ScoreManager.instace.GetCurrentScore();

        // Coin runs from 100 down to 0, so the loop shows 101 values, one per frame. For example,
        // a score of 500 counts from 500 to 600 before the real 100 coins are added.
        for (int i = tempScore; Coin>=0; i++)
        {
            scoreText.text = i.ToString();
            Coin--;
            SoundsManager.instance.PlayCoinSound();

            yield return new WaitForEndOfFrame();
        }
        ScoreManager.instace.IncreaseCurrentScore(100);
        CheckIfEligibleForBonus();
        close_Button.interactable = true;
    }
    public void UIRectScaleAnimations(RectTransform rectToAnimate)
    {
        float AnimationSpeed = 0.2f;
        Vector3 scale = new Vector3(rectToAnimate.localScale.x + AnimationSpeed, rectToAnimate.localScale.y + AnimationSpeed, rectToAnimate.localScale.z + AnimationSpeed);
        // The target is the current scale plus 0.2 on each axis (1 becomes 1.2), looped forever
        // with a back-style ease.
        if (!LeanTween.isTweening(rectToAnimate))
        {//if rectToAnimate is not animating, then start animation.
            LeanTween.scale(rectToAnimate, scale, 0.3f).setEase(LeanTweenType.easeInOutBack).setLoopCount(-1);
        }
    }
}
