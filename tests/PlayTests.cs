/*
 * Drives whole games through Pad.Play using scripts of button names, "wait N" steps and "show"
 * captures. Each test then checks the returned drawn text and the static state left in ActiveGame,
 * GameMain and GameStates. StartRound and NextRound are shared script pieces. When a test needs a
 * value from mid-game, it reads it inside a local iterator, which only runs that far once Pad.Play
 * has consumed the lines before it, so the read happens at that point of the game.
 */
using System.Collections.Generic;
using System.Linq;
using reTension;
using Xunit;

namespace Tests
{
    public class PlayTests
    {
        /// <summary>
        /// From the Play card: Classic cards for Arcade (Speed always plays them), Start, past the
        /// instructions and the round title into the first round.
        /// </summary>
        private static IEnumerable<string> StartRound(bool speed)
        {
            return Pad.ToPlayCard.Concat(speed ? new[] { "DPadLeft" } : new[] { "DPadDown", "DPadLeft" })
                .Concat(new[] { "Start", "wait 5", "A", "wait 105" });
        }

        /// <summary>
        /// Waits past the cleared-round summary, presses A, then shows the next round's title
        /// screen, which is where the Round 2 text and template image asserted below are captured.
        /// </summary>
        private static IEnumerable<string> NextRound()
        {
            return new[] { "wait 105", "A", "wait 5", "show", "wait 100" };
        }

        [Fact]
        public void ArcadeClassicRoundsFollowTheGridsAndShowASummary()
        {
            int firstGrid = 0;
            IEnumerable<string> Player()
            {
                foreach (string line in StartRound(false))
                    yield return line;
                // Runs only once Pad.Play has played every StartRound line, so this is the size of
                // the first round's grid.
                firstGrid = ActiveGame.cards.Length;
                foreach (string line in Pad.MatchAll().Concat(NextRound()))
                    yield return line;
            }
            string shown = Pad.Play(Player());
            // Round one deals 2 cards, a single pair, so one match clears it for 25 points;
            // currentRound then reads 1, so rounds count from zero, and the second grid holds 4
            // cards.
            Assert.Equal(2, firstGrid);
            Assert.Contains("Round 1 Cleared!", shown);
            Assert.Contains("Matches: 1", shown);
            Assert.Contains("Score: 25", shown);
            Assert.Contains("text 584,344 Round 2", shown);
            Assert.Contains("image 480,120 Images\\RoundTemplate", shown);
            Assert.Equal(GameStates.GameState.Active, GameStates.gs);
            Assert.Equal(1, GameMain.currentRound);
            Assert.Equal(4, ActiveGame.cards.Length);
        }

        [Fact]
        public void ArcadeIsOverWhenTheClockRunsOut()
        {
            // The first show captures the clock digits soon after the round starts; the long wait
            // runs the clock out, so the second show captures Game Over with a final score of
            // 5000.
            string shown = Pad.Play(StartRound(false).Concat(new[] { "wait 61", "show", "wait 73300", "show" }));
            Assert.Contains("text 162,90 19", shown);
            Assert.Contains("text 280,90 59", shown);
            Assert.Equal(GameStates.GameState.EndGame, GameStates.gs);
            Assert.Contains("Game Over", shown);
            Assert.Contains("text 700,595 5000", shown);
        }

        [Fact]
        public void SpeedPlaysThreeRoundsWithAWildCardWhileTheClockCountsUp()
        {
            int wild = 0, grid = 0;
            IEnumerable<string> Player()
            {
                foreach (string line in StartRound(true))
                    yield return line;
                grid = ActiveGame.cards.Length;
                // Speed's first grid has 9 cards with exactly one wild, which leaves 8 cards, or 4
                // pairs.
                wild = ActiveGame.cards.Count(card => card.isWild);
                for (int round = 0; round < 3; round++)
                {
                    foreach (string line in Pad.MatchAll().Concat(NextRound()))
                        yield return line;
                }
                yield return "show";
            }
            string shown = Pad.Play(Player());
            Assert.Equal(9, grid);
            Assert.Equal(1, wild);
            Assert.Equal(GameStates.GameState.EndGame, GameStates.gs);
            // Three cleared rounds end the game with currentRound at 2, the zero-based third
            // round, 12 matches in all, and the counting-up clock above zero.
            Assert.Equal(2, GameMain.currentRound);
            Assert.Equal(12, ActiveGame.NumberOfMatches);
            Assert.True(ActiveGame.TimeLeft > 0);
            Assert.True(GameMain.FinalScore > 0);
            Assert.Contains("Game Over", shown);
            Assert.Contains("text 700,595 " + GameMain.FinalScore, shown);
        }

        [Fact]
        public void BackPausesTheRoundAndItsClock()
        {
            float time = 0;
            IEnumerable<string> Player(string choice)
            {
                foreach (string line in StartRound(false).Concat(new[] { "Back", "show" }))
                    yield return line;
                // Read after Back and a show, so any change across the 200-step wait would mean
                // the paused clock kept running.
                time = ActiveGame.TimeLeft;
                foreach (string line in new[] { "wait 200", choice, "A", "wait 2" })
                    yield return line;
            }
            // DPadUp moves the selection before A, and the round resumes in Active; with "wait 1"
            // in its place, A takes the first selection and the game returns to Menu.
            string shown = Pad.Play(Player("DPadUp"));
            Assert.Contains("Paused", shown);
            Assert.Contains("text 608,400 Quit", shown);
            Assert.Contains("image 520,390 Images\\ring", shown);
            Assert.Equal(time, ActiveGame.TimeLeft);
            Assert.False(GameMain.Paused);
            Assert.Equal(GameStates.GameState.Active, GameStates.gs);

            Pad.Play(Player("wait 1"));
            Assert.False(GameMain.Paused);
            Assert.Equal(GameStates.GameState.Menu, GameStates.gs);
        }

        [Fact]
        public void YInARoundShowsTheNoRightsMessage()
        {
            string shown = Pad.Play(StartRound(false).Concat(new[] { "Y", "wait 2" }));
            Assert.Contains("message box:", shown);
        }

        [Fact]
        public void ATwiceOnOneCardIsNoPair()
        {
            // The second A lands on the card already turned, so the picks never form a pair.
            Pad.Play(StartRound(false).Concat(new[] { "A", "wait 5", "A", "wait 5" }));
            Assert.Equal(0, ActiveGame.NumberOfMatches);
            Assert.Equal(0, ActiveGame.NumberOfMismatches);
            Assert.DoesNotContain(ActiveGame.cards, card => card.isMatched);
        }
    }
}
