/*
 * Plays three- and four-player matches on the FourPlayer board with seed 9. It checks which pins,
 * dice and labels show, the turn order, where each move ends, the final ranking, and how pins
 * sharing a square are drawn. Square finds each pin's nearest waypoint. Alone counts the pins, of
 * all four, on the same square as one player's pin.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MultiPlayerTests
{
    static readonly string[] names = { "Ann", "Bob", "Cid", "Dee" };

    [Theory]
    [InlineData(3)]
    [InlineData(4)]
    public void PlayersTakeTurnsInOrderToTheEndAndAreRankedByHowFarTheyGot(int players)
    {
        using Game game = new Game(seed: 9);
        game.StartMatch(names.Take(players).ToArray());
        // Seats above the player count hide their pin, dice and label.
        for (int player = 1; player <= 4; player++)
        {
            Assert.Equal(player <= players, game.Shown(game.Pin(player)));
            Assert.Equal(player <= players, game.Shown(game.Dice(player)));
            Assert.Equal(player <= players, game.Shown("Canvas/Gameplay/FourPlayer/Dices/Player" + player));
        }
        for (int turn = 0; !game.Shown("Canvas/Gameplay/GameComplete"); turn++)
        {
            Move move = game.PlayTurn();
            Assert.Equal(turn % players + 1, move.Player);
            Assert.Equal(Game.Expected(move), move.To);
        }
        // Expected ranking: players ordered by their pin's square, highest first.
        // OrderByDescending is stable, so ties keep seat order.
        string[] ranking = Enumerable.Range(1, players).OrderByDescending(p => game.Square(game.Pin(p))).Select(p => names[p - 1]).ToArray();
        for (int place = 1; place <= 4; place++)
        {
            Assert.Equal(place <= players, game.Shown("Canvas/Gameplay/GameComplete/Player" + place));
            if (place <= players) Assert.Equal(place + ". " + ranking[place - 1], game.Text("Canvas/Gameplay/GameComplete/Player" + place));
        }
        game.Do("tap Canvas/Gameplay/GameComplete/Home", "wait 1");
        Assert.True(game.Shown("Canvas/MainMenu"));
    }

    [Theory]
    [InlineData(3)]
    [InlineData(4)]
    public void ATapOutOfTurnDoesNothing(int players)
    {
        using Game game = new Game(seed: 9);
        game.StartMatch(names.Take(players).ToArray());
        // Taps on player 2's dice and on the last seat's dice during player 1's turn roll neither.
        game.Do("tap " + game.Dice(2), "tap " + game.Dice(players), "wait 3");
        Assert.Equal(0, game.Face(game.Dice(2)));
        Assert.Equal(0, game.Face(game.Dice(players)));
        Assert.Equal(1, game.Turn());
    }

    static bool Alone(Game game, int player)
    {
        return Enumerable.Range(1, 4).Count(p => game.Square(game.Pin(p)) == game.Square(game.Pin(player))) == 1;
    }

    [Fact]
    public void PinsSharingASquareShrinkAndStepAsideAndGrowBackWhenTheyMoveOn()
    {
        using Game game = new Game(seed: 9);
        game.StartMatch(names);
        for (int turn = 0; turn < 300; turn++)
        {
            Move move = game.PlayTurn();
            // A sharing case is a move that ends on the same square as exactly one other pin,
            // above square 1. Square 1 is skipped because every unmoved pin stands there.
            int[] sharing = Enumerable.Range(1, 4).Where(p => p != move.Player && move.To > 1 && game.Square(game.Pin(p)) == move.To).ToArray();
            if (sharing.Length != 1) continue;
            Transform mover = Program.Find(game.Pin(move.Player)).transform, other = Program.Find(game.Pin(sharing[0])).transform;
            // Both pins shrink to 0.8 and are moved apart.
            Assert.True(mover.localScale == new Vector3(0.8f, 0.8f, 0.8f));
            Assert.True(other.localScale == new Vector3(0.8f, 0.8f, 0.8f));
            Assert.True(mover.localPosition != other.localPosition);
            // Plays on until the mover's own next turn actually moves its pin, skipping overshoots
            // where From equals To.
            Move next;
            do
            {
                while (game.Turn() != move.Player) game.PlayTurn();
                next = game.PlayTurn();
            }
            while (next.To == next.From);
            // Each of the two pins is back at full scale if it is now alone on its square, and
            // otherwise still shrunk.
            Assert.True(mover.localScale == (Alone(game, move.Player) ? Vector3.one : new Vector3(0.8f, 0.8f, 0.8f)));
            Assert.True(other.localScale == (Alone(game, sharing[0]) ? Vector3.one : new Vector3(0.8f, 0.8f, 0.8f)));
            return;
        }
        Assert.Fail("no two pins shared a square");
    }
}
