/*
 * Checks the main menu through Game: the players panel and the board it starts, going back, the
 * settings toggles and their saving, coming soon, share and rate output per platform, and which
 * dialog Escape closes. openers pairs each dialog's name with the command that opens it and its
 * root path. The Escape test takes the array's order as the order in which the game closes
 * dialogs.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    const string Menu = "Canvas/MainMenu/";
    const string Panel = Game.Panel;

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void ThePlayersPanelShowsOnlyTheChosenCountAndStartsThatMatchASecondLater(int players)
    {
        using Game game = new Game();
        game.Do("tap " + Menu + "TwoPlayer", "wait 0.5");
        Assert.True(game.Shown("Canvas/PlayerSelectionPanel"));
        Assert.False(game.Shown("Canvas/MainMenu"));
        // Choosing a count shows only that count's setting panel and outlines only its button.
        game.Do("wait 0.5", "tap " + Panel + "Button_" + players + "P");
        for (int count = 2; count <= 4; count++)
        {
            Assert.Equal(count == players, game.Shown(Panel + "PanelPlayer" + count + "Setting"));
            Assert.Equal(count == players, Program.Find(Panel + "Button_" + count + "P").GetComponent<Outline>().enabled);
        }
        // The match starts about a second after the start tap: it is still absent at 0.9 s and
        // shown by 1.1 s. Two players use the TwoPlayer board and three or four use FourPlayer,
        // with Pin4 shown only for four.
        game.Do("tap " + Panel + "start", "wait 0.9");
        Assert.False(game.Shown("Canvas/Gameplay"));
        game.Do("wait 0.2");
        Assert.Equal(players == 2, game.Shown("Canvas/Gameplay/TwoPlayer"));
        Assert.Equal(players > 2, game.Shown("Canvas/Gameplay/FourPlayer"));
        Assert.Equal(players == 4, game.Shown("Canvas/Gameplay/FourPlayer/MovableObjects/Pin4"));
    }

    [Theory]
    [InlineData("tap " + Panel + "back")]
    [InlineData("key Escape")]
    public void ThePlayersPanelGoesBackToTheMenu(string back)
    {
        using Game game = new Game();
        // Both the panel's back button and Escape return to the menu once the panel has opened.
        game.Do("tap " + Menu + "TwoPlayer", "wait 1", back);
        Assert.False(game.Shown("Canvas/PlayerSelectionPanel"));
        Assert.True(game.Shown("Canvas/MainMenu"));
    }

    [Fact]
    public void SettingsSwitchSoundAndMusicAndKeepTheChoiceForTheNextLaunch()
    {
        // Two launches share the prefs text. The first turns sound and music off and copies the
        // file; the second starts from that copy and turns both back on.
        string prefs;
        using (Game game = new Game())
        {
            game.Do("tap " + Menu + "settings", "wait 0.5");
            Assert.True(game.Shown("Canvas/SettingPanel"));
            Assert.False(game.Shown(Menu + "ButtonMoreCoins"));
            Assert.False(game.Shown(Menu + "ButtonDailyCoin"));
            game.Do("tap Canvas/SettingPanel/Sound", "tap Canvas/SettingPanel/Music");
            // With sound off the close tap prints no [sound] line. Find returning null shows the
            // panel is removed, not only hidden.
            Assert.DoesNotContain("[sound]", game.Do("tap Canvas/SettingPanel/Close", "wait 0.5"));
            Assert.False(SoundsManager.instance.musicSource.isPlaying);
            Assert.Null(Program.Find("Canvas/SettingPanel"));
            Assert.True(game.Shown(Menu + "ButtonMoreCoins"));
            Assert.True(game.Shown(Menu + "ButtonDailyCoin"));
            game.Do("tap " + Menu + "settings", "wait 0.5");
            Assert.Equal("MUSIC OFF", game.Text("Canvas/SettingPanel/Music/Text"));
            prefs = File.ReadAllText(game.PrefsPath);
        }
        using (Game game = new Game(prefs))
        {
            Assert.False(SoundsManager.instance.musicSource.isPlaying);
            game.Do("tap " + Menu + "settings", "wait 0.5");
            Assert.Equal("SOUND OFF", game.Text("Canvas/SettingPanel/Sound/Text"));
            game.Do("tap Canvas/SettingPanel/Sound");
            // Sound is turned on before the music tap, so that tap prints the click, and the music
            // restarts.
            string output = game.Do("tap Canvas/SettingPanel/Music");
            Assert.Contains("[sound] ButtonClick", output);
            Assert.Contains("[music] Music", output);
            Assert.Contains("Sound=1", File.ReadAllText(game.PrefsPath));
            Assert.Contains("Music=1", File.ReadAllText(game.PrefsPath));
        }
    }

    [Theory]
    [InlineData("FourPlayer")]
    [InlineData("FourPlayer (Online)")]
    public void ComingSoonShowsAndItsButtonClosesIt(string button)
    {
        using Game game = new Game();
        game.Do("tap " + Menu + button, "wait 0.5");
        Assert.Equal("Coming soon", game.Text(Menu + "ComingSoon/Content/Text"));
        game.Do("wait 0.5", "tap " + Menu + "ComingSoon/Content/Button", "wait 0.5");
        Assert.Null(Program.Find(Menu + "ComingSoon"));
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, "Download for Android - https://play.google.com/store/apps/details?id=com.snakes.ladders.games Download for iPhone")]
    [InlineData(RuntimePlatform.IPhonePlayer, "Download for iPhone - https://itunes.apple.com/us/app/snakes-and-ladders-games/id1318159202?ls=1&mt=8 Download for Android")]
    [InlineData(RuntimePlatform.LinuxPlayer, null)]
    public void ShareGivesThisPlatformsLinkFirst(RuntimePlatform platform, string shared)
    {
        using Game game = new Game();
        // Application.platform picks which store link the share text puts first. A platform other
        // than these two gives no share output at all.
        Application.platform = platform;
        string output = game.Do("tap " + Menu + "share");
        if (shared == null) Assert.DoesNotContain("[share]", output);
        else Assert.Contains(shared, output);
    }

    [Theory]
    [InlineData("android", "OpenURL https://play.google.com/store/apps/details?id=com.snakes.ladders.games")]
    [InlineData("iphone", "OpenURL https://itunes.apple.com/us/app/snakes-and-ladders-games/id1318159202?ls=1&mt=8")]
    public void RateOpensThePlatformsStore(string platform, string opened)
    {
        using Game game = new Game();
        // The 'platform' command comes before the rate tap, and the output carries the OpenURL
        // line for that store.
        Assert.Contains(opened, game.Do("platform " + platform, "tap " + Menu + "rate"));
    }

    /// <summary>
    /// Each row holds a name, the command that opens it, and the path of its root. Row order is the
    /// order in which Escape is expected to look for an open dialog, from the quit dialog first to
    /// the daily bonus last.
    /// </summary>
    static readonly string[][] openers =
    {
        new[] { "quit dialog", "key Escape", "Canvas/QuitGame" },
        new[] { "settings", "tap " + Menu + "settings", "Canvas/SettingPanel" },
        new[] { "coin panel", "tap " + Menu + "ButtonMoreCoins", Menu + "PanelCoins" },
        new[] { "confirmation", "tap " + Menu + "Computer", Menu + "ConfirmationPlay" },
        new[] { "coming soon", "tap " + Menu + "FourPlayer", Menu + "ComingSoon" },
        new[] { "daily bonus", "tap " + Menu + "ButtonDailyCoin", Menu + "DailyBonus" },
    };

    [Theory]
    [InlineData("quit dialog", "daily bonus")]
    [InlineData("coming soon", "settings")]
    [InlineData("confirmation", "coin panel")]
    [InlineData("coming soon", "confirmation")]
    [InlineData("daily bonus", "coming soon")]
    [InlineData("daily bonus")]
    public void EscapeOnTheMenuClosesOnlyTheFirstOpenOneInTheCodesOrder(params string[] opened)
    {
        using Game game = new Game();
        // Each opener waits 1.2 s, so its dialog is fully open before the next command or Escape.
        foreach (string name in opened) game.Do(Opener(name)[1], "wait 1.2");
        // first is the earliest row in openers whose name was opened, not the first one opened.
        // For coming soon then settings, it is settings, because settings comes earlier in the
        // array.
        string[] first = System.Array.Find(openers, o => System.Array.IndexOf(opened, o[0]) >= 0);
        game.Do("key Escape", "wait 0.5");
        // Only that dialog closes and every other opened one stays shown. Closing the daily bonus
        // also brings back the more-coins button.
        foreach (string name in opened) Assert.Equal(name != first[0], game.Shown(Opener(name)[2]));
        if (first[0] == "daily bonus") Assert.True(game.Shown(Menu + "ButtonMoreCoins"));
    }

    static string[] Opener(string name) { return System.Array.Find(openers, o => o[0] == name); }

    [Fact]
    public void EscapeOnTheBareMenuAsksToQuitNoHidesItAndYesQuits()
    {
        using Game game = new Game();
        // On a bare menu Escape opens the quit dialog, and Application.isQuitting shows whether
        // Yes asked the app to quit.
        game.Do("key Escape");
        Assert.Equal("Are You Sure Want To Quit?", game.Text("Canvas/QuitGame/Panel/Content/Text"));
        game.Do("tap Canvas/QuitGame/Panel/No", "wait 0.1");
        Assert.False(game.Shown("Canvas/QuitGame"));
        Assert.False(Application.isQuitting);
        game.Do("key Escape", "tap Canvas/QuitGame/Panel/Yes");
        Assert.True(Application.isQuitting);
    }
}
