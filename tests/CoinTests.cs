/*
 * Drives the main menu's daily bonus and coin-by-video panels through Game. It checks the timing
 * of their animations, the coin count from ScoreManager, what the prefs file holds after a reward,
 * and the 24-hour countdown. ClaimedAgo writes a prefs text for a claim made a given span before
 * now. Game's constructor puts that text in the prefs file before the scene is built. Every
 * assertion follows a 'wait' command, so the states checked depend on those delays.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

public class CoinTests
{
    const string Menu = "Canvas/MainMenu/";
    const string Bonus = Menu + "DailyBonus/";
    const string Coins = Menu + "PanelCoins/";

    /// <summary>
    /// Formats the local time, ago before now, as the prefs lines of a saved claim, one key per
    /// field, with the keys spelt as they stand. For ago 10:15:20 at 12:00:00 the claim is
    /// 01:44:40.
    /// </summary>
    static string ClaimedAgo(TimeSpan ago)
    {
        // The countdown counts whole seconds: start early in a second so that none passes meanwhile.
        while (DateTime.Now.Millisecond > 300) Thread.Sleep(20);
        // Taken after the wait, so the claim time and the scene build that follows start within
        // the same early part of a second.
        DateTime at = DateTime.Now - ago;
        return $"year={at.Year}\nmonth={at.Month}\nday={at.Day}\nhour={at.Hour}\nminit={at.Minute}\nsecond={at.Second}";
    }

    [Fact]
    public void ClaimingTheDailyBonusAddsAndSaves100CoinsAndStartsTheCountdown()
    {
        using Game game = new Game();
        // The panel animates in. The more-coins button hides at once, but half a second after the
        // tap the claim button is still hidden.
        game.Do("tap " + Menu + "ButtonDailyCoin");
        Assert.False(game.Shown(Menu + "ButtonMoreCoins"));
        Assert.False(game.Shown(Bonus + "ButtonClaim"));
        game.Do("wait 0.5");
        Assert.True(game.Shown(Bonus + "ButtonClaim"));
        Assert.True(game.Shown(Bonus + "TextClaiming"));

        // After the claim tap the close button stays disabled while 13 coin clones fly. Midway the
        // score text counts between 1 and 99, and 3 s after the tap the 100 coins are in the score
        // and written to the prefs file.
        game.Do("wait 0.5", "tap " + Bonus + "ButtonClaim");
        Assert.False(game.Tappable(Bonus + "ButtonClose"));
        Assert.Equal(13, game.Children(Bonus + "Coins", "Coin(Clone)"));
        game.Do("wait 0.5");
        Assert.InRange(int.Parse(game.Text(Bonus + "TextScore")), 1, 99);
        game.Do("wait 2.5");
        Assert.Equal(100, game.Coins);
        Assert.Contains("Coins=100", File.ReadAllText(game.PrefsPath));
        Assert.True(game.Tappable(Bonus + "ButtonClose"));
        Assert.Equal(0, game.Children(Bonus + "Coins", "Coin(Clone)"));
        Assert.False(game.Shown(Bonus + "ButtonClaim"));
        // The countdown starts from 24 hours at the claim. About 3.5 s later it reads 23:59:5x,
        // with the last digit left open because the seconds passed depend on timing.
        Assert.StartsWith("23:59:5", game.Text(Bonus + "TextTimeRemaining"));

        game.Do("tap " + Bonus + "ButtonClose");
        Assert.False(game.Shown(Menu + "DailyBonus"));
        Assert.True(game.Shown(Menu + "ButtonMoreCoins"));
    }

    [Fact]
    public void ABonusClaimedUnderADayAgoShowsTheTimeLeftTickingDown()
    {
        using Game game = new Game(ClaimedAgo(new TimeSpan(10, 15, 20)));
        game.Do("tap " + Menu + "ButtonDailyCoin", "wait 1");
        // Claimed 10:15:20 ago, the time left is 24:00:00 − 10:15:20 = 13:44:40. After the 1 s
        // wait it shows 13:44:39, and 1.1 s later 13:44:38.
        Assert.Equal("13:44:39", game.Text(Bonus + "TextTimeRemaining"));
        Assert.False(game.Shown(Bonus + "ButtonClaim"));
        game.Do("wait 1.1");
        Assert.Equal("13:44:38", game.Text(Bonus + "TextTimeRemaining"));
    }

    [Fact]
    public void ABonusClaimedOverADayAgoIsDue()
    {
        using Game game = new Game(ClaimedAgo(new TimeSpan(24, 0, 1)));
        // 24:00:01 ago is one second past due, so the claim button shows and no countdown does.
        game.Do("tap " + Menu + "ButtonDailyCoin", "wait 0.6");
        Assert.True(game.Shown(Bonus + "ButtonClaim"));
        Assert.False(game.Shown(Bonus + "TextTimeRemaining"));
    }

    [Fact]
    public void TheDailyBonusDoesNotOpenWhilePanelBackIsShown()
    {
        using Game game = new Game();
        // An active PanelBack keeps the bonus from opening, and the menu keeps its more-coins
        // button.
        Program.Find("Canvas/PanelBack").SetActive(true);
        game.Do("tap " + Menu + "ButtonDailyCoin", "wait 1");
        Assert.False(game.Shown(Menu + "DailyBonus"));
        Assert.True(game.Shown(Menu + "ButtonMoreCoins"));
    }

    [Fact]
    public void WatchingAVideoAddsAndSaves100Coins()
    {
        using Game game = new Game();
        // The first tap opens the coin panel with the ad text and hides the daily coin button. A
        // second tap after it has opened must not add another PanelCoins, which is checked by
        // counting children with that name.
        game.Do("tap " + Menu + "ButtonMoreCoins", "wait 0.5");
        Assert.Equal("Watch video and earn 100 coins", game.Text(Coins + "PanelLoadAd/TextAds"));
        Assert.True(game.Tappable(Coins + "PanelLoadAd/ButtonAds"));
        Assert.False(game.Shown(Menu + "ButtonDailyCoin"));
        game.Do("wait 0.5", "tap " + Menu + "ButtonMoreCoins", "wait 0.6");
        Assert.Equal(1, game.Children("Canvas/MainMenu", "PanelCoins"));

        // With no ads command the video rewards within 3 s: the rewarded panel shows with 13 coin
        // clones. The coin panel closes 1.5 s later, and the 100 coins are counted and saved a
        // second after that.
        game.Do("tap " + Coins + "PanelLoadAd/ButtonAds", "wait 3");
        Assert.True(game.Shown(Coins + "PanelRewarded"));
        Assert.Equal(13, game.Children(Menu + "PanelCoins", "Coin(Clone)"));
        game.Do("wait 1.5");
        Assert.False(game.Shown(Menu + "PanelCoins"));
        Assert.True(game.Shown(Menu + "ButtonDailyCoin"));
        game.Do("wait 1");
        Assert.Equal(100, game.Coins);
        Assert.Contains("Coins=100", File.ReadAllText(game.PrefsPath));
    }

    [Fact]
    public void WithNoVideoLoadedTheAdButtonCannotBeTapped()
    {
        using Game game = new Game();
        // With 'ads none' run before the panel opens, the panel reports that no video is loaded
        // and disables its button.
        game.Do("ads none", "tap " + Menu + "ButtonMoreCoins", "wait 0.5");
        Assert.Equal("There is no video loaded at this time", game.Text(Coins + "PanelLoadAd/TextAds"));
        Assert.False(game.Tappable(Coins + "PanelLoadAd/ButtonAds"));
    }

    [Fact]
    public void AVideoClosedEarlyGivesNoCoinsAndClosesThePanel()
    {
        using Game game = new Game();
        // After 'ads skip' the video closes early: the coin panel closes and the count stays at 0.
        game.Do("ads skip", "tap " + Menu + "ButtonMoreCoins", "wait 1", "tap " + Coins + "PanelLoadAd/ButtonAds", "wait 2");
        Assert.False(game.Shown(Menu + "PanelCoins"));
        Assert.Equal(0, game.Coins);
    }
}
