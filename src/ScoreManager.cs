/*
 * Keeps the coin purse in PlayerPrefs, the flags of the match mode that is being played and the
 * finishing order of its players, and shows that order on the game-complete panel when a match
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instace;
    [HideInInspector]
    public bool IsComputer, IsTwoPlayer, IsThreePlayer, IsFourPlayer;
    /// <summary>
    /// The names in finishing order; index 0 is the winner.
    /// </summary>
    [HideInInspector]
    public string[] PlayerNameArray = new string[4];

    private void Awake()
    {
        if (instace == null)
        {
            instace = this;
        }
    }

    public int GetCurrentScore()
    {
        return PlayerPrefs.GetInt("Coins", 0);
    }

    public void IncreaseCurrentScore(int coins)
    {
        PlayerPrefs.SetInt("Coins", GetCurrentScore() + coins);
    }

    public void DecreaseCurrentScore(int coins)
    {
        PlayerPrefs.SetInt("Coins", GetCurrentScore() - coins);
    }

    public void WinningScreen()
    {
        // The panel lies over the board, so destroying the match object removes it too.
        GameObject GameComplete = Instantiate(Resources.Load("GameComplete/GameComplete") as GameObject);
        GameComplete.name = "GameComplete";
        GameComplete.transform.SetParent(MainScreen.instace.GamePlayPrefab.transform);
        GameComplete.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        GameComplete.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        int PlayerCount = IsFourPlayer ? 4 : IsThreePlayer ? 3 : 2;
        for (int i = 0; i < PlayerNameArray.Length; i++)
        {
            GameObject Row = GameComplete.transform.Find("Player" + (i + 1)).gameObject;
            Row.SetActive(i < PlayerCount);
            Row.GetComponent<Text>().text = (i + 1) + ". " + PlayerNameArray[i];
        }
        SoundsManager.instance.PopUpSoundSound();
        GameComplete.transform.Find("Home").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameUIController.instace.YesQuitGame();
        });
    }
}
