// Stand-in for the Unity player's scene and prefabs: builds the objects, components and inspector
// wiring that the game's scripts look up, registers the prefabs that they load, then activates the
// scene so that Awake and Start run as in Unity. Art is a blank placeholder sprite.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scene
{
    static Sprite blank;

    /// <summary>Resets the engine, builds the scene and runs its first frame.</summary>
    public static void Build()
    {
        Engine.Reset();
        blank = new Sprite("blank");
        RegisterPrefabs();

        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        // Unity fills every inspector reference of a loaded scene before any Awake runs; keeping
        // both roots inactive until the end of Build gives the game's scripts the same order here.
        canvas.SetActive(false);
        GameObject managers = new GameObject("Managers");
        managers.SetActive(false);

        MainScreen mainScreen = Make("MainMenu", canvas).AddComponent<MainScreen>();
        Transform menu = mainScreen.transform;
        Make("TextScore", Make("ImageScoreBK", menu, typeof(Image)), typeof(Text));
        GameObject moreCoins = MakeButton("ButtonMoreCoins", menu, mainScreen, "TapOnVideoBtn", new Vector3(-200, 400));
        moreCoins.AddComponent<Animation>();
        Make("Image", moreCoins, typeof(Image));
        GameObject dailyCoin = Make("ButtonDailyCoin", menu, typeof(Image), typeof(Button), typeof(Animation));
        dailyCoin.transform.localPosition = new Vector3(200, 400);
        Make("Image", dailyCoin, typeof(Image));
        DailyBonus dailyBonus = dailyCoin.AddComponent<DailyBonus>();
        dailyCoin.GetComponent<Button>().onClick.AddPersistentListener(dailyBonus, "InitializeDailyBonus");
        BuildDailyBonus(dailyBonus, menu);
        MakeButton("Computer", menu, mainScreen, "PlayVsComputer", new Vector3(0, 150)).AddComponent<Animation>();
        MakeButton("TwoPlayer", menu, mainScreen, "ModeSelectionPanel", new Vector3(0, 50)).AddComponent<Animation>();
        MakeButton("FourPlayer", menu, mainScreen, "ComingSoon1", new Vector3(0, -50)).AddComponent<Animation>();
        MakeButton("FourPlayer (Online)", menu, mainScreen, "ComingSoon2", new Vector3(0, -150)).AddComponent<Animation>();
        MakeButton("share", menu, mainScreen, "ShareGame", new Vector3(-150, -350));
        MakeButton("rate", menu, mainScreen, "RateUs", new Vector3(0, -350));
        MakeButton("settings", menu, mainScreen, "CreateSettingPanel", new Vector3(150, -350));

        Make("PanelBack", canvas, typeof(Image)).SetActive(false);
        mainScreen.PlayerSelectionPanel = BuildPlayerSelection(canvas, mainScreen);

        GameUIController uiController = managers.AddComponent<GameUIController>();
        uiController.MainMenu = mainScreen.gameObject;
        mainScreen.QuitGame = Make("QuitGame", canvas);
        GameObject quitPanel = Make("Panel", mainScreen.QuitGame, typeof(Image));
        Make("Text", Make("Content", quitPanel), typeof(Text)).GetComponent<Text>().text = "Are You Sure Want To Quit?";
        MakeButton("Yes", quitPanel, uiController, "YesQuitGame", new Vector3(-100, -100));
        MakeButton("No", quitPanel, uiController, "NoContinueToGame", new Vector3(100, -100));
        mainScreen.QuitGame.SetActive(false);
        mainScreen.NewUpdate = Make("NewUpdate", canvas);
        GameObject updatePanel = Make("Panel", mainScreen.NewUpdate, typeof(Image));
        Make("Update", updatePanel, typeof(Image), typeof(Button));
        Make("Close", updatePanel, typeof(Image), typeof(Button));
        Make("Text", updatePanel, typeof(Text));
        mainScreen.NewUpdate.SetActive(false);
        mainScreen.ImagePrefab = Coin();

        managers.AddComponent<ScoreManager>();
        SoundsManager sounds = managers.AddComponent<SoundsManager>();
        sounds.soundSource = managers.AddComponent<AudioSource>();
        sounds.musicSource = managers.AddComponent<AudioSource>();
        sounds.musicSource.clip = new AudioClip("Music");
        sounds.buttonClickClip = new AudioClip("ButtonClick");
        sounds.popUpClip = new AudioClip("PopUp");
        sounds.coinClip = new AudioClip("Coin");
        sounds.coinCollectionClip = new AudioClip("CoinCollection");
        sounds.playerStepClip = new AudioClip("PlayerStep");
        sounds.reachDestinationClip = new AudioClip("ReachDestination");
        sounds.killClip = new AudioClip("Kill");
        sounds.diceThrowClip = new AudioClip("DiceThrow");
        managers.AddComponent<InputController>();
        managers.AddComponent<AdmobManager>();
        // This EventSystem has no input module, so in Unity it would pass on no input; here
        // Program.Tap only checks that it is enabled and then invokes the button itself.
        new GameObject("EventSystem", typeof(EventSystem));

        // The managers are activated before the canvas, so their singletons are set before
        // MainScreen wakes; Unity does not promise such an order between objects of one scene
        // unless the script execution order is set.
        managers.SetActive(true);
        canvas.SetActive(true);
        Engine.Step();
    }

    static void BuildDailyBonus(DailyBonus dailyBonus, Transform menu)
    {
        GameObject panel = Make("DailyBonus", menu);
        panel.SetActive(false);
        dailyBonus.dailyBonusPanel = panel;
        dailyBonus.dailyBonusRect = dailyBonus.transform.Find("Image").GetComponent<RectTransform>();
        Make("BlackBg", panel, typeof(Image), typeof(Animator));
        dailyBonus.text_timeRemaining = Make("TextTimeRemaining", panel, typeof(Text)).GetComponent<Text>();
        dailyBonus.text_timeRemaining.gameObject.SetActive(false);
        dailyBonus.text_Claiming = Make("TextClaiming", panel, typeof(Text)).GetComponent<Text>();
        dailyBonus.text_Claiming.text = "Claim your daily bonus of 100 coins";
        dailyBonus.text_Claiming.gameObject.SetActive(false);
        dailyBonus.button_bonusClaim = MakeButton("ButtonClaim", panel, dailyBonus, "ClaimBonus", new Vector3(0, -150)).GetComponent<Button>();
        dailyBonus.button_bonusClaim.gameObject.SetActive(false);
        dailyBonus.close_Button = MakeButton("ButtonClose", panel, dailyBonus, "CloseBonusPanel", new Vector3(250, 350)).GetComponent<Button>();
        dailyBonus.scoreText = Make("TextScore", panel, typeof(Text)).GetComponent<Text>();
        dailyBonus.magicChest = Make("Chest", panel, typeof(Image)).GetComponent<Image>();
        dailyBonus.chestOpenSprite = new Sprite("ChestOpen");
        dailyBonus.chestCloseSprite = new Sprite("ChestClosed");
        dailyBonus.rewardParentPanel = Make("Coins", panel).GetComponent<RectTransform>();
        dailyBonus.startAnimRect = Make("CoinStart", panel).GetComponent<RectTransform>();
        dailyBonus.stopAnimRect = Make("CoinStop", panel).GetComponent<RectTransform>();
        dailyBonus.stopAnimRect.localPosition = new Vector3(0, 300);
        dailyBonus.imagePrefab = Coin();
    }

    static GameObject BuildPlayerSelection(GameObject canvas, MainScreen mainScreen)
    {
        GameObject panel = Make("PlayerSelectionPanel", canvas, typeof(Image));
        panel.SetActive(false);
        GameObject parent = Make("PanelPlayerSettingParent", panel, typeof(Animator));
        string[] colours = { "Red", "Yellow", "Green", "Blue" };
        for (int players = 2; players <= 4; players++)
        {
            GameObject button = MakeButton("Button_" + players + "P", parent, mainScreen, new[] { "", "", "TwoPlayerSelection", "ThreePlayerSelection", "FourPlayerSelection" }[players], new Vector3(150 * players - 450, 300));
            button.AddComponent<Outline>().enabled = players == 2;
            GameObject setting = Make("PanelPlayer" + players + "Setting", parent);
            for (int i = 0; i < players; i++)
                Make("Text", Make("InputField" + colours[i], setting, typeof(Image)), typeof(Text)).transform.parent.localPosition = new Vector3(0, 150 - 80 * i);
            setting.SetActive(players == 2);
        }
        MakeButton("start", parent, mainScreen, "OnStartButtonPress", new Vector3(100, -300));
        MakeButton("back", parent, mainScreen, "OnBackButtonPress", new Vector3(-100, -300));
        return panel;
    }

    static void RegisterPrefabs()
    {
        BuildGameplay();

        GameObject confirmation = Prefab("GamePlay/ConfirmationPlay", typeof(Image));
        GameObject content = Make("Content", confirmation, typeof(Image), typeof(Animator));
        Make("Text", content, typeof(Text)).GetComponent<Text>().text = "100 coins to play against the computer";
        Make("Button", content, typeof(Image), typeof(Button)).SetActive(false);

        GameObject comingSoon = Prefab("Gameplay/ComingSoon", typeof(Image));
        content = Make("Content", comingSoon, typeof(Image), typeof(Animator));
        Make("Text", content, typeof(Text)).GetComponent<Text>().text = "Coming soon";
        Make("Button", content, typeof(Image), typeof(Button), typeof(Animation));

        GameObject panelCoins = Prefab("Daily Bonus/PanelCoins", typeof(Image));
        GameObject loadAd = Make("PanelLoadAd", panelCoins, typeof(Animator));
        Make("TextAds", loadAd, typeof(Text));
        Make("ButtonAds", loadAd, typeof(Image), typeof(Button)).transform.localPosition = new Vector3(0, -100);
        GameObject rewarded = Make("PanelRewarded", panelCoins, typeof(Animator));
        Make("Text", rewarded, typeof(Text)).GetComponent<Text>().text = "You earned 100 coins";
        rewarded.SetActive(false);
        Make("ImageAnimStop", panelCoins).transform.localPosition = new Vector3(-250, 360);

        GameObject settings = Prefab("GameComplete/SettingPanel", typeof(Image));
        SettingManager settingManager = settings.AddComponent<SettingManager>();
        settingManager.soundText = Make("Text", MakeButton("Sound", settings, settingManager, "SoundButton", new Vector3(0, 100)), typeof(Text)).GetComponent<Text>();
        settingManager.musicText = Make("Text", MakeButton("Music", settings, settingManager, "MusicButton", new Vector3(0, 0)), typeof(Text)).GetComponent<Text>();
        MakeButton("Close", settings, settingManager, "SettingButtonCloseAnim", new Vector3(250, 350));

        Make("Text", Prefab("GameComplete/Insufficient", typeof(Animator)), typeof(Text)).GetComponent<Text>().text = "Insufficient";
        Make("Text", Prefab("GameComplete/Motivation", typeof(Animator)), typeof(Text));

        GameObject gameComplete = Prefab("GameComplete/GameComplete", typeof(Image));
        for (int i = 1; i <= 4; i++) Make("Player" + i, gameComplete, typeof(Text)).transform.localPosition = new Vector3(0, 250 - 80 * i);
        MakeButton("Home", gameComplete, null, null, new Vector3(0, -250));

        int[] snakes = { 10, 13, 7, 10 }, ladders = { 10, 10, 7, 10 };
        for (int pattern = 1; pattern <= 4; pattern++)
        {
            Paths(Prefab("SnakeParent/SnakeParent" + pattern), "Snake", snakes[pattern - 1]);
            Paths(Prefab("LadderParent/LadderParent" + pattern), "Ladder", ladders[pattern - 1]);
        }
    }

    static void BuildGameplay()
    {
        GameObject root = Prefab("Gameplay/Gameplay", typeof(Image));
        Gameplay gameplay = root.AddComponent<Gameplay>();
        root.AddComponent<GameProcess>();
        root.AddComponent<GameBoardPoints>();

        GameObject two = Make("TwoPlayer", root);
        GameObject dices = Make("Dices", two);
        gameplay.dice = new List<Image>
        {
            MakeButton("Dice1", dices, gameplay, "GenerateRandomDiceCount", new Vector3(-250, -400)).GetComponent<Image>(),
            MakeButton("Dice2", dices, gameplay, "GenerateOtherPlayerCount", new Vector3(250, -400)).GetComponent<Image>()
        };
        Pins(two, dices, 2);
        two.SetActive(false);

        GameObject four = Make("FourPlayer", root);
        dices = Make("Dices", four);
        Vector3[] corners = { new Vector3(-250, -400), new Vector3(250, -400), new Vector3(-250, 400), new Vector3(250, 400) };
        gameplay.FourPlayerDice = Enumerable.Range(1, 4)
            .Select(i => MakeButton("MultiPlayer" + i, dices, gameplay, "GenerateMultiPlayerNo" + i, corners[i - 1]).GetComponent<Image>()).ToList();
        Pins(four, dices, 4);
        four.SetActive(false);

        Make("HelpIndicator", root, typeof(Image), typeof(HelpIndicator));
        MakeButton("back", root, gameplay, "BackBtnPress", new Vector3(-250, 480));

        gameplay.diceAnimSprites1 = Sprites("Rolling", 4);
        gameplay.diceAnimSprites2 = Sprites("Rolling", 4);
        gameplay.diceAnimSprites3 = Sprites("Rolling", 4);
        gameplay.diceAnimSprites4 = Sprites("Rolling", 4);
        gameplay.diceSprite1 = Sprites("Face", 6);
        gameplay.diceSprite2 = Sprites("Face", 6);
        gameplay.diceSprite3 = Sprites("Face", 6);
        gameplay.diceSprite4 = Sprites("Face", 6);
    }

    static void Pins(GameObject mode, GameObject dices, int players)
    {
        GameObject pins = Make("MovableObjects", mode);
        for (int i = 1; i <= players; i++)
        {
            Make("Player" + i, dices, typeof(Text)).transform.localPosition = new Vector3(i % 2 == 1 ? -150 : 150, i <= 2 ? -400 : 400);
            Make("Pin" + i, pins, typeof(Image)).transform.localPosition = new Vector3(-330, -270);
        }
    }

    // Placeholder paths: the pin's final square is set when the path ends.
    static void Paths(GameObject parent, string name, int count)
    {
        for (int i = 1; i <= count; i++) Make(name + i, parent).AddComponent<iTweenPath>().nodes = new List<Vector3> { Vector3.zero };
    }

    static List<Sprite> Sprites(string name, int count)
    {
        return Enumerable.Range(1, count).Select(i => new Sprite(name + i)).ToList();
    }

    static Image Coin()
    {
        return Prefab("Prefabs/Coin", typeof(Image)).GetComponent<Image>();
    }

    static GameObject Prefab(string path, params Type[] components)
    {
        GameObject prefab = new GameObject(path.Split('/').Last(), typeof(RectTransform));
        Resources.Register(path, prefab);
        foreach (Type type in components) prefab.AddComponent(type);
        SetBlankSprite(prefab);
        return prefab;
    }

    static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        return Make(name, parent.transform, components);
    }

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        foreach (Type type in components) go.AddComponent(type);
        SetBlankSprite(go);
        return go;
    }

    static GameObject MakeButton(string name, GameObject parent, UnityEngine.Object target, string method, Vector3 position)
    {
        return MakeButton(name, parent.transform, target, method, position);
    }

    static GameObject MakeButton(string name, Transform parent, UnityEngine.Object target, string method, Vector3 position)
    {
        GameObject button = Make(name, parent, typeof(Image), typeof(Button));
        button.transform.localPosition = position;
        if (target != null) button.GetComponent<Button>().onClick.AddPersistentListener(target, method);
        return button;
    }

    static void SetBlankSprite(GameObject go)
    {
        Image image = go.GetComponent<Image>();
        if (image != null) image.sprite = blank;
    }
}
