/*
 * Plays matches through Game. One kind is against the computer, where starting costs 100 coins;
 * the other is between named players, turn about, until the GameComplete panel shows. Each move
 * from PlayTurn is checked against Game.Expected, which derives the landing square from
 * GameProcess's snake and ladder lists. The player is checked against the turn index. Fixed seeds
 * for UnityEngine.Random give the same rolls on every run.
 */
using System.Collections.Generic;
using Xunit;

public class MatchTests
{
    const string Menu = "Canvas/MainMenu/";

    [Fact]
    public void AgainstTheComputerItCosts100CoinsAndTheComputerRollsByItself()
    {
        using Game game = new Game("Coins=150");
        // With 150 coins the computer match costs 100, leaving 50. It starts within the 1.1 s
        // wait, with the human as player 1.
        game.Do("tap " + Menu + "Computer", "wait 1.1");
        Assert.Equal(50, game.Coins);
        Assert.Equal("YOU", game.Text("Canvas/Gameplay/TwoPlayer/Dices/Player1"));
        Assert.Equal("COMPUTER", game.Text("Canvas/Gameplay/TwoPlayer/Dices/Player2"));
        Assert.Equal(1, game.Turn());
        // After the human's roll the arrow turns to player 2. Within 5 s the computer has rolled
        // by itself, its dice shows a face, and the turn is back at player 1.
        game.Do("wait 2", "tap " + game.Dice(1), "wait 3");
        Assert.Equal(2, game.Turn());
        game.Do("wait 5");
        Assert.NotEqual(0, game.Face(game.Dice(2)));
        Assert.Equal(1, game.Turn());

        // Escape during the match asks before leaving: No keeps the match, and Yes removes
        // Gameplay and clears IsComputer.
        game.Do("key Escape");
        Assert.Equal("Are you sure you want to go back ?You will loose 100 coins.", game.Text("Canvas/QuitGame/Panel/Content/Text"));
        game.Do("tap Canvas/QuitGame/Panel/No", "wait 0.1");
        Assert.False(game.Shown("Canvas/QuitGame"));
        Assert.True(game.Shown("Canvas/Gameplay"));
        game.Do("key Escape", "tap Canvas/QuitGame/Panel/Yes", "wait 0.1");
        Assert.Null(Program.Find("Canvas/Gameplay"));
        Assert.False(ScoreManager.instace.IsComputer);
        Assert.True(game.Shown("Canvas/MainMenu"));
        Assert.False(game.Shown("Canvas/QuitGame"));
    }

    [Fact]
    public void WithoutEnoughCoinsTheConfirmationOffersAVideoAndGoesAwayWhenItRewards()
    {
        using Game game = new Game("Coins=50");
        // With 50 coins the confirmation offers a video instead and takes no coins. Once the video
        // rewards, the confirmation is gone and no match has begun.
        game.Do("tap " + Menu + "Computer", "wait 0.5");
        Assert.Equal("You don't have sufficient coins, watch video and earn 100 coin", game.Text(Menu + "ConfirmationPlay/Content/Text"));
        Assert.Equal(50, game.Coins);
        game.Do("wait 0.5", "tap " + Menu + "ConfirmationPlay/Content/Button", "wait 0.5", "tap " + Menu + "PanelCoins/PanelLoadAd/ButtonAds", "wait 3");
        Assert.Null(Program.Find(Menu + "ConfirmationPlay"));
        Assert.Null(Program.Find("Canvas/Gameplay"));
    }

    [Fact]
    public void TwoPlayersPlayTurnAboutToTheEndAndASecondMatchFollows()
    {
        using Game game = new Game(seed: 5);
        // Two matches in one Game check that a new match can start after the first one's Home
        // button.
        for (int match = 1; match <= 2; match++)
        {
            game.StartMatch("Ann", "Bob");
            Assert.Equal("Ann", game.Text("Canvas/Gameplay/TwoPlayer/Dices/Player1"));
            Assert.Equal("Bob", game.Text("Canvas/Gameplay/TwoPlayer/Dices/Player2"));
            Move move = null;
            // Runs until GameComplete shows, with turns alternating so that turn % 2 + 1 is the
            // expected player. move is left holding the winning move, which must end on square
            // 100.
            for (int turn = 0; !game.Shown("Canvas/Gameplay/GameComplete"); turn++)
            {
                move = game.PlayTurn();
                Assert.Equal(turn % 2 + 1, move.Player);
                Assert.Equal(Game.Expected(move), move.To);
            }
            Assert.Equal(100, move.To);
            string winner = move.Player == 1 ? "Ann" : "Bob", other = move.Player == 1 ? "Bob" : "Ann";
            // Ranking lines read "1. " plus a name, and with two players the third line stays
            // hidden.
            Assert.Equal("1. " + winner, game.Text("Canvas/Gameplay/GameComplete/Player1"));
            Assert.Equal("2. " + other, game.Text("Canvas/Gameplay/GameComplete/Player2"));
            Assert.False(game.Shown("Canvas/Gameplay/GameComplete/Player3"));
            game.Do("tap Canvas/Gameplay/GameComplete/Home", "wait 1");
            Assert.Null(Program.Find("Canvas/Gameplay"));
            Assert.True(game.Shown("Canvas/MainMenu"));
        }
    }

    /// <summary>
    /// Texts of the Motivation pop-up after a snake or a ladder, compared as they stand.
    /// </summary>
    static readonly HashSet<string> snakeTexts = new HashSet<string> { "OOPS. .", "SORRY", "HA. .HA. ." };
    static readonly HashSet<string> ladderTexts = new HashSet<string> { "BRAVO", "AMAGING", "NICE" };

    [Theory]
    [InlineData("snake")]
    [InlineData("ladder")]
    [InlineData("overshoot")]
    public void AMoveFollowsTheBoard(string rule)
    {
        using Game game = new Game(seed: 5);
        game.StartMatch("Ann", "Bob");
        // Plays up to 200 turns and stops at the first move whose target, From + Roll, hits the
        // chosen rule. Pop-up counts taken before the move show that exactly one new pop-up
        // appeared. For example, From 95 with Roll 6 gives 101 > 100, so the pin stays and an
        // Insufficient pop-up appears.
        for (int turn = 0; turn < 200; turn++)
        {
            int motivations = game.Children("Canvas/Gameplay", "Motivation(Clone)");
            int insufficient = game.Children("Canvas/Gameplay", "Insufficient(Clone)");
            Move move = game.PlayTurn();
            Assert.Equal(Game.Expected(move), move.To);
            int target = move.From + move.Roll;
            GameProcess board = GameProcess.instace;
            if (rule == "snake" && board.SnakeHead.Contains(target) || rule == "ladder" && board.LadderTail.Contains(target))
            {
                Assert.Equal(motivations + 1, game.Children("Canvas/Gameplay", "Motivation(Clone)"));
                Assert.Contains(game.LastText("Canvas/Gameplay", "Motivation(Clone)"), rule == "snake" ? snakeTexts : ladderTexts);
                return;
            }
            if (rule == "overshoot" && target > 100)
            {
                Assert.Equal(insufficient + 1, game.Children("Canvas/Gameplay", "Insufficient(Clone)"));
                // After an overshoot the turn still passes: with two players, 3 − Player maps 1 to
                // 2 and 2 to 1.
                Assert.Equal(3 - move.Player, game.Turn());
                return;
            }
        }
        Assert.Fail("no " + rule + " in 200 turns");
    }

    [Fact]
    public void ATapOutOfTurnDoesNothing()
    {
        using Game game = new Game(seed: 5);
        game.StartMatch("Ann", "Bob");
        // Tapping player 2's dice on player 1's turn leaves that dice unrolled at face 0 and the
        // turn unchanged.
        game.Do("tap " + game.Dice(2), "wait 3");
        Assert.Equal(0, game.Face(game.Dice(2)));
        Assert.Equal(1, game.Turn());
        // Taps on player 2's dice and again on player 1's dice half a second into player 1's roll
        // add no roll. After the wait exactly one turn has passed.
        game.Do("tap " + game.Dice(1), "wait 0.5", "tap " + game.Dice(2), "tap " + game.Dice(1), "wait 5");
        Assert.Equal(0, game.Face(game.Dice(2)));
        Assert.Equal(2, game.Turn());
    }
}
