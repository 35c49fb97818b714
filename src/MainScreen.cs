/*
 * Runs the main menu of a board game built on Unity UI. It wires the update pop-up's controls,
 * restores sound and music settings from PlayerPrefs, and refreshes the coin label every frame.
 * Local two-, three- and four-player games go through a player-selection panel: the active
 * sub-panel picks the mode, a gameplay prefab is spawned from Resources, mode flags are set on
 * ScoreManager and Gameplay, and the typed names are copied to the board. Playing against the
 * computer costs 100 coins through a confirmation pop-up; with too few coins it leads to a
 * rewarded-video panel whose reward path credits 100 coins with counting and coin-flight
 * animations. BackBtnPress and OnCloseHandling close whichever overlay is on top, in a fixed
 * priority order, before asking to quit, and most transitions wait 0.5 s in a coroutine while
 * InputController blocks taps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainScreen : MonoBehaviour
{
    /// <summary>
    /// Set by the first MainScreen whose Awake runs; later instances leave it and their own
    /// update-button fields untouched. BackBtnPress reaches the menu through this field, as other
    /// scripts can.
    /// </summary>
    public static MainScreen instace;

    #region  CreationData
    /// <summary>
    /// Set to this object in Awake; hidden when a board starts and shown again by the back and
    /// close handlers.
    /// </summary>
    [HideInInspector]
    public GameObject MainMenu;
    /// <summary>
    /// Replaced on every InitializeGameplay call with the newly spawned board.
    /// </summary>
    [HideInInspector]
    public GameObject GamePlayPrefab;
    /// <summary>
    /// Created by HaveToCheckUseWantToPlay and destroyed by ShowBoardVsComputer,
    /// RewardSnakeAndLadderUser or BackBtnPress.
    /// </summary>
    [HideInInspector]
    public GameObject ConfirmationPlay;
    /// <summary>
    /// Created by ShowComingSoon and destroyed through BackBtnPress.
    /// </summary>
    [HideInInspector]
    public GameObject ComingSoonObject;
    #endregion

    /// <summary>
    /// Board layouts found inside the latest gameplay instance. The three-player mode reuses the
    /// four-player layout with its fourth seat hidden.
    /// </summary>
    [HideInInspector]
    public GameObject TwoPlayer, FourPlayer;
    /// <summary>
    /// Coin image that StartCoinAnim clones 13 times for the reward animation.
    /// </summary>
    public UnityEngine.UI.Image ImagePrefab;
    public GameObject PlayerSelectionPanel;
    /// <summary>
    /// Filled by TwoPlayerMode, ThreePlayerMode or FourPlayerMode and read by WriteTextOfPlayer, so
    /// one of those must run before the names are written.
    /// </summary>
    private string Player1Name, Player2Name, Player3Name, Player4Name;
    [HideInInspector]
    public Button closebtn, Updatebtn;
    [HideInInspector]
    public Text Updatetext;
    public GameObject QuitGame, NewUpdate;
    private string shareHeader = "Snake and Ladder : Play and recall your childhood memory.";
    private string playLink = "https://play.google.com/store/apps/details?id=com.snakes.ladders.games";
    private string appLink = "https://itunes.apple.com/us/app/snakes-and-ladders-games/id1318159202?ls=1&mt=8";
    /// <summary>
    /// PanelCoins doubles as a guard: while it refers to a live object, TapOnVideoBtn and
    /// LoadVideoPopUp create no second panel. After BackBtnPress destroys the panel, Unity's
    /// overloaded == reports the field as null, which reopens the guard.
    /// </summary>
    private GameObject SettingPanel,PanelCoins;
    /// <summary>
    /// When true at Start, the pulse animation on the more-coins button is not started. The reward
    /// coroutines and VideoSkipped reset it to false.
    /// </summary>
    public bool isVideoOngoing = false;

    private void Awake()
    {

        // Only the first instance registers itself and looks up the update pop-up's close button,
        // update button and text by child path under NewUpdate, so renaming those children breaks
        // this lookup.
        if (instace == null)
        {
            instace = this;
            MainMenu = gameObject;

            Updatebtn = NewUpdate.transform.Find("Panel/Update").GetComponent<Button>();
            closebtn = NewUpdate.transform.Find("Panel/Close").GetComponent<Button>();
            Updatetext = NewUpdate.transform.Find("Panel/Text").GetComponent<Text>();
        }
    }

    // Use this for initialization
    void Start()
    {

        if (!isVideoOngoing)
        {
            // Pulses the coin image inside the more-coins button through the shared UI controller.
            GameUIController.instace.UIRectScaleAnimations(transform.Find("ButtonMoreCoins/Image").GetComponent<RectTransform>());
        }

        InitializeSoundForGame();

    }

    // Update is called once per frame
    void Update()
    {
        // Rewrites the label from ScoreManager every frame, so score changes made elsewhere show
        // up without being pushed here.
        UpdateScoreBoard();
    }

    void UpdateScoreBoard()
    {
        transform.Find("ImageScoreBK/TextScore").gameObject.GetComponent<Text>().text = ScoreManager.instace.GetCurrentScore().ToString();
    }

    void InitializeSoundForGame()
    {
        // A default of 1 means a fresh install starts with sound on, and writing 1 back stores
        // that default explicitly. Any stored value other than 1 counts as off; the same rule
        // applies to music below.
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            PlayerPrefs.SetInt("Sound", 1);
            SoundsManager.instance.SoundOn();

        }
        else
        {
            SoundsManager.instance.SoundOff();
        }

        if (PlayerPrefs.GetInt("Music", 1) == 1)
        {
            PlayerPrefs.SetInt("Music", 1);
            SoundsManager.instance.MusicOn();
        }
        else
        {
            SoundsManager.instance.MusicOff();
        }
    }

    void InitializeGameplay()
    {

        // Each call spawns a new board from the Resources path. The clone is renamed to "Gameplay"
        // because OnCloseHandling finds it by that exact name.
        GamePlayPrefab = Instantiate(Resources.Load("Gameplay/Gameplay") as GameObject);
        GamePlayPrefab.name = "Gameplay";
        GamePlayPrefab.transform.SetParent(transform.parent);
        // Placed as the second child of the shared parent, so it draws above the first sibling and
        // below later ones, offset 30 units upward.
        GamePlayPrefab.transform.SetSiblingIndex(1);
        GamePlayPrefab.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 30, 0);
        GamePlayPrefab.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        GamePlayPrefab.SetActive(true);

        TwoPlayer = GamePlayPrefab.transform.Find("TwoPlayer").gameObject;
        FourPlayer = GamePlayPrefab.transform.Find("FourPlayer").gameObject;

    }
    /// <summary>
    /// Runs through Invoke one second after OnStartButtonPress. The ScoreManager flags are set
    /// before the board is built, and TwoPlayerMode must run before WriteTextOfPlayer(1) because it
    /// captures the names that mode writes.
    /// </summary>
    public void TwoPlayerSelect()
    {
        AdmobManager.instance.ShowInterstitial();
        // The panel is shrunk to zero as well as hidden. ShowPanel restores scale 1 when the panel
        // is opened again.
        PlayerSelectionPanel.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        PlayerSelectionPanel.SetActive(false);

        ScoreManager.instace.IsComputer = false;
        ScoreManager.instace.IsThreePlayer = false;
        ScoreManager.instace.IsFourPlayer = false;
        ScoreManager.instace.IsTwoPlayer = true;

        MainMenu.SetActive(false);
        InitializeGameplay();
        Gameplay.instace.Computer = false;
        Gameplay.instace.InitBoard();
        TwoPlayer.SetActive(true);
        FourPlayer.SetActive(false);
        TwoPlayerMode();
        WriteTextOfPlayer(1);
        Debug.LogError(ScoreManager.instace.IsTwoPlayer + string.Empty + ScoreManager.instace.IsThreePlayer + string.Empty + ScoreManager.instace.IsFourPlayer);

    }

    /// <summary>
    /// Pops the computer button, blocks input for 0.4 s, and leaves the coin check to the
    /// coroutine, which waits 0.5 s first.
    /// </summary>
    public void PlayVsComputer()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        InputController.instace.DisableInput(0.4f);
        GameUIController.instace.AnimationPopUpPanel(transform.Find("Computer").gameObject);
        StartCoroutine(HaveToCheckUseWantToPlay());
    }

    /// <summary>
    /// Mode 0 labels the two seats "YOU" and "COMPUTER". Only the TwoPlayer layout is switched on
    /// here; the player-count flags on ScoreManager are left as they were.
    /// </summary>
    private void ShowBoardVsComputer()
    {

        Destroy(ConfirmationPlay);
        AdmobManager.instance.ShowInterstitial();
        ScoreManager.instace.IsComputer = true;
        MainMenu.SetActive(false);
        InitializeGameplay();
        Gameplay.instace.InitBoard();
        TwoPlayer.SetActive(true);
        Gameplay.instace.Computer = true;
        WriteTextOfPlayer(0);
    }

    /// <summary>
    /// Charges for a game against the computer. With a score of 80 the pop-up offers a video for
    /// 100 coins; with 150 the score drops to 50, input is blocked for 2.3 s, and the board starts
    /// 0.5 s later.
    /// </summary>
    IEnumerator HaveToCheckUseWantToPlay()
    {
        yield return new WaitForSeconds(0.5f);

        ConfirmationPlay = Instantiate(Resources.Load("GamePlay/ConfirmationPlay") as GameObject);
        ConfirmationPlay.name = "ConfirmationPlay";
        ConfirmationPlay.transform.SetParent(this.transform);
        ConfirmationPlay.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        ConfirmationPlay.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        // The test is strictly less than 100, so a score of exactly 100 is enough to play.
        if (ScoreManager.instace.GetCurrentScore() < 100)
        {
            ConfirmationPlay.transform.Find("Content/Text").GetComponent<Text>().text = "You don't have sufficient coins, watch video and earn 100 coin";
            ConfirmationPlay.transform.Find("Content/Button").gameObject.SetActive(true);
            ConfirmationPlay.transform.Find("Content").GetComponent<Animator>().SetTrigger("SCREENIN");
            SoundsManager.instance.PopUpSoundSound();
            // The listener goes on a freshly spawned pop-up each time, so listeners never pile up
            // on one button.
            ConfirmationPlay.transform.Find("Content/Button").GetComponent<Button>().onClick.AddListener(() =>
            {
                StartCoroutine(LoadVideoPopUp());
            });
        }
        else
        {
            ConfirmationPlay.transform.Find("Content").GetComponent<Animator>().SetTrigger("SCREENIN");
            ScoreManager.instace.DecreaseCurrentScore(100);
            SoundsManager.instance.PopUpSoundSound();
            InputController.instace.DisableInput(2.3f);
            yield return new WaitForSeconds(0.5f);
            ShowBoardVsComputer();
        }
    }

    /// <summary>
    /// Same sequence as TwoPlayerSelect but with the four-player layout and all four names.
    /// Gameplay.FourPlayer is set after InitBoard has run.
    /// </summary>
    public void FourPlayerSelect()
    {
        AdmobManager.instance.ShowInterstitial();
        ScoreManager.instace.IsComputer = false;
        ScoreManager.instace.IsThreePlayer = false;
        ScoreManager.instace.IsTwoPlayer = false;
        ScoreManager.instace.IsFourPlayer = true;

        PlayerSelectionPanel.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        PlayerSelectionPanel.SetActive(false);


        MainMenu.SetActive(false);
        InitializeGameplay();
        Gameplay.instace.Computer = false;
        Gameplay.instace.InitBoard();
        TwoPlayer.SetActive(false);
        Gameplay.instace.FourPlayer = true;
        FourPlayer.SetActive(true);
        FourPlayerMode();
        WriteTextOfPlayer(3);

    }

    /// <summary>
    /// Builds a four-player board, then hides the fourth seat's dice label, its MultiPlayer4 object
    /// and token Pin4 to make a three-seat game.
    /// </summary>
    public void ThreePlayerSelect()
    {
        AdmobManager.instance.ShowInterstitial();
        ScoreManager.instace.IsComputer = false;
        ScoreManager.instace.IsFourPlayer = false;
        ScoreManager.instace.IsTwoPlayer = false;
        ScoreManager.instace.IsThreePlayer = true;

        PlayerSelectionPanel.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        PlayerSelectionPanel.SetActive(false);


        MainMenu.SetActive(false);
        InitializeGameplay();
        Gameplay.instace.Computer = false;
        Gameplay.instace.InitBoard();
        TwoPlayer.SetActive(false);
        Gameplay.instace.FourPlayer = false;
        Gameplay.instace.ThreePlayer = true;
        FourPlayer.SetActive(true);

        FourPlayer.transform.Find("Dices/MultiPlayer4").gameObject.SetActive(false);
        FourPlayer.transform.Find("Dices/Player4").gameObject.SetActive(false);
        FourPlayer.transform.Find("MovableObjects/Pin4").gameObject.SetActive(false);

        ThreePlayerMode();
        WriteTextOfPlayer(2);

        Debug.LogError(ScoreManager.instace.IsTwoPlayer + string.Empty + ScoreManager.instace.IsThreePlayer + string.Empty + ScoreManager.instace.IsFourPlayer);
    }

    /// <summary>
    /// The presence of the gameplay board is detected by the name "Gameplay" under the menu's
    /// parent. With a game running and the quit dialog closed, it asks for confirmation; with the
    /// dialog open, it continues the game; with no game but the selection panel open, it closes
    /// that panel. When none of these hold, nothing happens.
    /// </summary>
    public void OnCloseHandling()
    {
        if (transform.parent.Find("Gameplay") != null && !QuitGame.activeSelf)
        {
            AskForConfirmation();

        }
        else if (QuitGame.activeSelf)
        {
            GameUIController.instace.NoContinueToGame();

        }
        else if (transform.parent.Find("Gameplay") != null)
        {
            GameUIController.instace.YesQuitGame();
            MainMenu.SetActive(true);

        }
        else if (PlayerSelectionPanel.activeSelf)
        {
            PlayerSelectionPanel.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
            PlayerSelectionPanel.SetActive(false);
            MainMenu.SetActive(true);
        }
    }

    /// <summary>
    /// Only the wording differs for a game against the computer, which warns about losing 100
    /// coins; this method itself deducts nothing.
    /// </summary>
    public void AskForConfirmation()
    {

        QuitGame.SetActive(true);
        if (ScoreManager.instace.IsComputer)
        {
            QuitGame.transform.Find("Panel/Content/Text").GetComponent<Text>().text = "Are you sure you want to go back ?You will loose 100 coins.";
        }
        else
        {
            QuitGame.transform.Find("Panel/Content/Text").GetComponent<Text>().text = "Are You Sure Want To Quit?";
        }
        SoundsManager.instance.PopUpSoundSound();
    }



    /// <summary>
    /// Pops the two-player button, blocks input for 1 s, and opens the selection panel after the
    /// 0.5 s delay in ShowPanel.
    /// </summary>
    public void ModeSelectionPanel()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        GameUIController.instace.AnimationPopUpPanel(transform.Find("TwoPlayer").gameObject);
        InputController.instace.DisableInput(1);
        StartCoroutine(ShowPanel());
    }


    /// <summary>
    /// The panel is activated before its POPUP trigger is set and its scale restored to 1,
    /// reversing the shrink applied when it was closed. The main menu is hidden last.
    /// </summary>
    IEnumerator ShowPanel()
    {
        yield return new WaitForSeconds(0.5f);
        PlayerSelectionPanel.SetActive(true);
        SoundsManager.instance.PopUpSoundSound();
        PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent").GetComponent<Animator>().SetTrigger("POPUP");
        PlayerSelectionPanel.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        MainMenu.SetActive(false);
    }

    /// <summary>
    /// Closes the selection panel the same way the select methods do (scale zero, then inactive)
    /// and shows the main menu again.
    /// </summary>
    public void OnBackButtonPress()
    {
		InputController.instace.DisableInput (1f);
        SoundsManager.instance.PlayUIButtonClickSound();
        PlayerSelectionPanel.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        MainMenu.SetActive(true);
        PlayerSelectionPanel.SetActive(false);
    }

    /// <summary>
    /// The active settings sub-panel decides the mode, checked in the order 2, 3, 4; if none is
    /// active, only the close animation plays. Invoke finds its target by method name after 1 s, so
    /// renaming the select methods breaks these calls without a compile error.
    /// </summary>
    public void OnStartButtonPress()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
		InputController.instace.DisableInput ( 1f);
        PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent").GetComponent<Animator>().SetTrigger("POPUPOUT");
        if (PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer2Setting").gameObject.activeSelf)
        {
            Invoke("TwoPlayerSelect", 1f);
        }
        else if (PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer3Setting").gameObject.activeSelf)
        {
            Invoke("ThreePlayerSelect", 1f);
        }
        else if (PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer4Setting").gameObject.activeSelf)
        {
            Invoke("FourPlayerSelect", 1f);
        }
    }


    /// <summary>
    /// Private helpers that clear every sub-panel and outline, then enable one. This keeps exactly
    /// one sub-panel active, which is what OnStartButtonPress tests.
    /// </summary>
    void TwoPlayerSelection()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        DefaultStatusOfPanel();
        PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer2Setting").gameObject.SetActive(true);
        PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/Button_2P").gameObject.GetComponent<Outline>().enabled = true;
    }

    void ThreePlayerSelection()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        DefaultStatusOfPanel();
        PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer3Setting").gameObject.SetActive(true);
        PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/Button_3P").gameObject.GetComponent<Outline>().enabled = true;
    }

    void FourPlayerSelection()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        DefaultStatusOfPanel();
        PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer4Setting").gameObject.SetActive(true);
        PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/Button_4P").gameObject.GetComponent<Outline>().enabled = true;
    }


    /// <summary>
    /// Turns off all three settings sub-panels and the outline highlight on all three count
    /// buttons.
    /// </summary>
    void DefaultStatusOfPanel()
    {
        PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer2Setting").gameObject.SetActive(false);
        PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer3Setting").gameObject.SetActive(false);
        PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer4Setting").gameObject.SetActive(false);

        PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/Button_2P").gameObject.GetComponent<Outline>().enabled = false;
        PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/Button_3P").gameObject.GetComponent<Outline>().enabled = false;
        PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/Button_4P").gameObject.GetComponent<Outline>().enabled = false;
    }

    /// <summary>
    /// Reads the Text child under each input field path, not the InputField component, so the names
    /// are whatever those Text objects currently show.
    /// </summary>
    public void TwoPlayerMode()
    {

        Player1Name = PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer2Setting/InputFieldRed/Text").gameObject.GetComponent<Text>().text;
        Player2Name = PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer2Setting/InputFieldYellow/Text").gameObject.GetComponent<Text>().text;

    }

    public void ThreePlayerMode()
    {

        Player1Name = PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer3Setting/InputFieldRed/Text").gameObject.GetComponent<Text>().text;
        Player2Name = PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer3Setting/InputFieldYellow/Text").gameObject.GetComponent<Text>().text;
        Player3Name = PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer3Setting/InputFieldGreen/Text").gameObject.GetComponent<Text>().text;
    }

    public void FourPlayerMode()
    {

        Player1Name = PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer4Setting/InputFieldRed/Text").gameObject.GetComponent<Text>().text;
        Player2Name = PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer4Setting/InputFieldYellow/Text").gameObject.GetComponent<Text>().text;
        Player3Name = PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer4Setting/InputFieldGreen/Text").gameObject.GetComponent<Text>().text;
        Player4Name = PlayerSelectionPanel.transform.Find("PanelPlayerSettingParent/PanelPlayer4Setting/InputFieldBlue/Text").gameObject.GetComponent<Text>().text;
    }

    /// <summary>
    /// Mode 0 is against the computer, 1 is two players, 2 is three, and 3 is four. Modes 0 and 1
    /// write to the TwoPlayer layout, 2 and 3 to FourPlayer; any other value writes nothing.
    /// </summary>
    void WriteTextOfPlayer(int Mode)
    {


        if (Mode == 0)
        {
            TwoPlayer.transform.Find("Dices/Player1").gameObject.GetComponent<Text>().text = "YOU";
            TwoPlayer.transform.Find("Dices/Player2").gameObject.GetComponent<Text>().text = "COMPUTER";
        }
        else if (Mode == 1)
        {
            TwoPlayer.transform.Find("Dices/Player1").gameObject.GetComponent<Text>().text = Player1Name;
            TwoPlayer.transform.Find("Dices/Player2").gameObject.GetComponent<Text>().text = Player2Name;
        }
        else if (Mode == 2)
        {

            FourPlayer.transform.Find("Dices/Player1").gameObject.GetComponent<Text>().text = Player1Name;
            FourPlayer.transform.Find("Dices/Player2").gameObject.GetComponent<Text>().text = Player2Name;
            FourPlayer.transform.Find("Dices/Player3").gameObject.GetComponent<Text>().text = Player3Name;
        }
        else if (Mode == 3)
        {
            FourPlayer.transform.Find("Dices/Player1").gameObject.GetComponent<Text>().text = Player1Name;
            FourPlayer.transform.Find("Dices/Player2").gameObject.GetComponent<Text>().text = Player2Name;
            FourPlayer.transform.Find("Dices/Player3").gameObject.GetComponent<Text>().text = Player3Name;
            FourPlayer.transform.Find("Dices/Player4").gameObject.GetComponent<Text>().text = Player4Name;
        }

    }

    /// <summary>
    /// Puts the running platform's own store link first in the shared text. On any other platform,
    /// such as the editor, nothing is shared.
    /// </summary>
    public void ShareGame()
    {
        Debug.Log("Share Game");
        SoundsManager.instance.PlayUIButtonClickSound();
        if (Application.platform == RuntimePlatform.Android)
        {
            ShareBunch.GetInstance().ShareText(shareHeader + " Download for Android - " + playLink + " Download for iPhone - " + appLink);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ShareBunch.GetInstance().ShareText(shareHeader + " Download for iPhone - " + appLink + " Download for Android - " + playLink);
        }
    }

    /// <summary>
    /// Ignores the tap while a coins panel exists; otherwise it pops the button, blocks input for 1
    /// s and opens the panel after a delay.
    /// </summary>
    public void TapOnVideoBtn()
    {
        if (PanelCoins == null)
        {
            SoundsManager.instance.PlayUIButtonClickSound();
            InputController.instace.DisableInput(1);
            GameUIController.instace.AnimationPopUpPanel(transform.Find("ButtonMoreCoins").gameObject);
            StartCoroutine(LoadVideoPopUp());
        }
    }

    /// <summary>
    /// Checks PanelCoins again after the wait, because the confirmation pop-up's button also starts
    /// this coroutine without the outer guard. It hides the daily-coin button, which BackBtnPress
    /// shows again when the panel closes.
    /// </summary>
    IEnumerator LoadVideoPopUp()
    {
        yield return new WaitForSeconds(0.5f);
        if (PanelCoins == null)
        {
            SoundsManager.instance.PopUpSoundSound();
            transform.Find("ButtonDailyCoin").gameObject.SetActive(false);
            PanelCoins = Instantiate(Resources.Load("Daily Bonus/PanelCoins") as GameObject);
            PanelCoins.name = "PanelCoins";
            PanelCoins.transform.SetParent(this.transform);
            PanelCoins.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(50, 40, 0);
            PanelCoins.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

            PanelCoins.transform.Find("PanelLoadAd").gameObject.SetActive(true);
            PanelCoins.transform.Find("PanelLoadAd").gameObject.GetComponent<Animator>().SetTrigger("REWARD");

            // The listener is attached to a new panel each time the panel is created, so one tap
            // starts one video request.
            PanelCoins.transform.Find("PanelLoadAd/ButtonAds").GetComponent<Button>().onClick.AddListener(() =>
            {
                WatchVideoAd();

            });

            // The ad button is enabled only if a reward video is loaded when the panel opens.
            // VideoSkipped repeats this check later.
            if (AdmobManager.instance.IsRewardVideoAdLoaded())
            {
                Debug.Log("RewardLoaded");
                PanelCoins.transform.Find("PanelLoadAd/TextAds").GetComponent<Text>().text = "Watch video and earn 100 coins";
                PanelCoins.transform.Find("PanelLoadAd/ButtonAds").GetComponent<Button>().interactable = true;
            }
            else
            {
                PanelCoins.transform.Find("PanelLoadAd/TextAds").GetComponent<Text>().text = "There is no video loaded at this time";
                PanelCoins.transform.Find("PanelLoadAd/ButtonAds").GetComponent<Button>().interactable = false;

            }

        }

    }

    void WatchVideoAd()
    {
        AdmobManager.instance.ShowRewardVideo();
    }

    /// <summary>
    /// Switches the panel to its rewarded view and starts three coroutines at once: counting up the
    /// label, flying coins, and closing the panel after 1.5 s. Any open confirmation pop-up is
    /// destroyed, so the player has to tap the computer mode again to pay and play.
    /// </summary>
    public void RewardSnakeAndLadderUser()
    {
        PanelCoins.transform.Find("PanelLoadAd").gameObject.SetActive(false);
        PanelCoins.transform.Find("PanelRewarded").gameObject.SetActive(true);
        PanelCoins.transform.Find("PanelRewarded").gameObject.GetComponent<Animator>().SetTrigger("REWARD");
        SoundsManager.instance.PopUpSoundSound();

        StartCoroutine(ScoreIncreasEffect());
        StartCoroutine(StartCoinAnim());
        StartCoroutine(CloseVideoPanel("Default"));
        if (ConfirmationPlay != null)
        {
            Destroy(ConfirmationPlay);
        }
    }

    /// <summary>
    /// "Default" waits 1.5 s and any other value, including the empty default, waits 0.6 s.
    /// BackBtnPress then closes the coins panel first, because that panel is at the top of its
    /// priority order.
    /// </summary>
    IEnumerator CloseVideoPanel(string Name = "")
    {
        if (Name == "Default") { yield return new WaitForSeconds(1.5f); }
        else { yield return new WaitForSeconds(.6f); }

        BackBtnPress();
    }

    /// <summary>
    /// Refreshes the ad button for whatever video is now loaded, then closes the panel after 0.6 s
    /// anyway.
    /// </summary>
    public void VideoSkipped()
    {
        isVideoOngoing = false;
        if (AdmobManager.instance.IsRewardVideoAdLoaded())
        {
            PanelCoins.transform.Find("PanelLoadAd/TextAds").GetComponent<Text>().text = "Watch video and earn 100 coins";
            PanelCoins.transform.Find("PanelLoadAd/ButtonAds").GetComponent<Button>().interactable = true;
        }
        else
        {
            PanelCoins.transform.Find("PanelLoadAd/TextAds").GetComponent<Text>().text = "There is no video loaded at this time";
            PanelCoins.transform.Find("PanelLoadAd/ButtonAds").GetComponent<Button>().interactable = false;

        }
        StartCoroutine(CloseVideoPanel());

    }

    /// <summary>
    /// Counts the label up one coin per frame before crediting the score. With a score of 250 the
    /// loop runs 101 times, showing 250 through 350, then adds 100 so the stored score becomes 350.
    /// </summary>
    IEnumerator ScoreIncreasEffect()
    {
        int tempScore = ScoreManager.instace.GetCurrentScore();
        for (int i = 100; i >= 0; i--)
        {
            transform.Find("ImageScoreBK/TextScore").gameObject.GetComponent<Text>().text = tempScore.ToString();
            tempScore++;
            SoundsManager.instance.PlayCoinSound();
            yield return new WaitForEndOfFrame();
        }

        ScoreManager.instace.IncreaseCurrentScore(100);
        transform.Find("ImageScoreBK/TextScore").gameObject.GetComponent<Text>().text = ScoreManager.instace.GetCurrentScore().ToString();
        isVideoOngoing = false;
    }

    /// <summary>
    /// Spawns 13 coins at random offsets up to 60 units from the panel's pivot; SetParent with
    /// worldPositionStays false treats the spawn position as local.
    /// </summary>
    IEnumerator StartCoinAnim()
    {
        List<Image> imageClones = new List<Image>();

        for (int i = 0; i < 13; i++)
        {
            Image CoinImage = Instantiate(ImagePrefab, UnityEngine.Random.insideUnitCircle * 60, ImagePrefab.rectTransform.localRotation);
            CoinImage.rectTransform.SetParent(PanelCoins.transform, false);
            imageClones.Add(CoinImage);
        }

        // Each coin tweens for 1 s toward the ImageAnimStop marker inside PanelCoins and destroys
        // itself on arrival. Launches are at least 0.005 s apart, so the collection sound plays
        // once all coins are launched, not when they land.
        for (int i = 0; i < imageClones.Count; i++)
        {
            LeanTween.move(imageClones[i].rectTransform, transform.Find("PanelCoins/ImageAnimStop").localPosition, 1f).setDestroyOnComplete(true);
            yield return new WaitForSeconds(0.005f);
        }

        SoundsManager.instance.PlayCoinCollectionSound();
        imageClones.Clear();

        transform.Find("ImageScoreBK/TextScore").gameObject.GetComponent<Text>().text = ScoreManager.instace.GetCurrentScore().ToString();
        isVideoOngoing = false;
    }


    /// <summary>
    /// The panel is parented beside the menu under the name "SettingPanel", which BackBtnPress
    /// looks for, and both coin buttons are hidden while it opens.
    /// </summary>
    public void CreateSettingPanel()
    {
        SoundsManager.instance.PlayUIButtonClickSound();

        transform.Find("ButtonMoreCoins").gameObject.SetActive(false);
        transform.Find("ButtonDailyCoin").gameObject.SetActive(false);

        SettingPanel = Instantiate(Resources.Load("GameComplete/SettingPanel") as GameObject);
        SettingPanel.name = "SettingPanel";
        SettingPanel.transform.SetParent(this.transform.parent);
        SettingPanel.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        SettingPanel.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        SettingManager.instance.SettingButtonOpenAnim();

    }

    /// <summary>
    /// Closes one overlay per press in this order: coins panel, confirmation pop-up, coming-soon
    /// pop-up, settings panel, daily bonus. If none is open, it asks whether to quit. The coins
    /// panel is found by child name rather than through the PanelCoins field.
    /// </summary>
    public void BackBtnPress()
    {
        if (instace.transform.Find("PanelCoins") != null && instace.transform.Find("PanelCoins").gameObject.activeSelf)
        {
            transform.Find("ButtonDailyCoin").gameObject.SetActive(true);
            Destroy(instace.transform.Find("PanelCoins").gameObject);

        }
        else if (ConfirmationPlay != null && ConfirmationPlay.activeSelf)
        {
            Destroy(ConfirmationPlay);
        }
        else if (ComingSoonObject != null && ComingSoonObject.activeSelf)
        {
            Destroy(ComingSoonObject);
        }
        else if (MainMenu.transform.parent.Find("SettingPanel") != null && MainMenu.transform.parent.Find("SettingPanel").gameObject.activeSelf)
        {
            SettingManager.instance.SettingButtonCloseAnim();
        }
        else if (transform.Find("DailyBonus").gameObject.activeSelf)
        {
            transform.Find("ButtonMoreCoins").gameObject.SetActive(true);
            transform.Find("DailyBonus").gameObject.SetActive(false);
            
        }
        else
        {
            instace.AskForConfirmation();
        }
    }

    /// <summary>
    /// The four-player and online buttons both lead to the same coming-soon pop-up; only the button
    /// that pops differs.
    /// </summary>
    public void ComingSoon1()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        GameUIController.instace.AnimationPopUpPanel(transform.Find("FourPlayer").gameObject);
        InputController.instace.DisableInput(1);
        StartCoroutine(ShowComingSoon());
    }

    public void ComingSoon2()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        GameUIController.instace.AnimationPopUpPanel(transform.Find("FourPlayer (Online)").gameObject);
        InputController.instace.DisableInput(1);
        StartCoroutine(ShowComingSoon());
    }

    /// <summary>
    /// Spawns the pop-up under the menu after the button animation. Its OK button pops, then after
    /// 0.5 s calls BackBtnPress, which closes this pop-up only if no coins panel or confirmation
    /// pop-up is open ahead of it.
    /// </summary>
    IEnumerator ShowComingSoon()
    {
        yield return new WaitForSeconds(0.5f);

        ComingSoonObject = Instantiate(Resources.Load("Gameplay/ComingSoon") as GameObject);
        ComingSoonObject.name = "ComingSoon";
        ComingSoonObject.transform.SetParent(this.transform);
        ComingSoonObject.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        ComingSoonObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        SoundsManager.instance.PopUpSoundSound();
        ComingSoonObject.transform.Find("Content").GetComponent<Animator>().SetTrigger("SCREENIN");

        ComingSoonObject.transform.Find("Content/Button").GetComponent<Button>().onClick.AddListener(() =>
        {
            StartCoroutine(OK());
            InputController.instace.DisableInput(1);
        });
    }

    IEnumerator OK()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
		GameUIController.instace.AnimationPopUpPanel(ComingSoonObject.transform.Find("Content/Button").gameObject);
        yield return new WaitForSeconds(0.5f);
        BackBtnPress();
    }

    /// <summary>
    /// Opens the store page matching the running platform; on other platforms only the click sound
    /// plays.
    /// </summary>
    public void RateUs()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL(playLink);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL(appLink);
        }
    }
}
