/*
 * Checks what a launch restores from the prefs file: the score text, whether music plays, whether
 * a tap prints a [sound] line, and which coin buttons pulse.
 */
using System;
using UnityEngine;
using Xunit;

public class LaunchTests
{
    const string Menu = "Canvas/MainMenu/";

    static bool Pulses(string path)
    {
        // A button pulses when LeanTween reports an active tween on its image's RectTransform.
        return LeanTween.isTweening(Program.Find(path).GetComponent<RectTransform>());
    }

    [Fact]
    public void FirstLaunchShowsNoCoinsPlaysSoundAndMusicAndPulsesBothCoinButtons()
    {
        using Game game = new Game();
        Assert.Equal("0", game.Text(Menu + "ImageScoreBK/TextScore"));
        Assert.True(SoundsManager.instance.musicSource.isPlaying);
        Assert.Contains("[sound] ButtonClick", game.Do("tap " + Menu + "share"));
        Assert.True(Pulses(Menu + "ButtonMoreCoins/Image"));
        Assert.True(Pulses(Menu + "ButtonDailyCoin/Image"));
    }

    [Fact]
    public void SavedCoinsSoundMusicAndRecentBonusAreRestored()
    {
        // The claim is stamped now, so the bonus is not yet due and its button does not pulse,
        // while the more-coins button still does.
        DateTime now = DateTime.Now;
        string claim = $"year={now.Year}\nmonth={now.Month}\nday={now.Day}\nhour={now.Hour}\nminit={now.Minute}\nsecond={now.Second}";
        using Game game = new Game("Coins=250\nSound=0\nMusic=0\n" + claim);
        Assert.Equal("250", game.Text(Menu + "ImageScoreBK/TextScore"));
        Assert.False(SoundsManager.instance.musicSource.isPlaying);
        Assert.DoesNotContain("[sound]", game.Do("tap " + Menu + "share"));
        Assert.True(Pulses(Menu + "ButtonMoreCoins/Image"));
        Assert.False(Pulses(Menu + "ButtonDailyCoin/Image"));
    }
}
