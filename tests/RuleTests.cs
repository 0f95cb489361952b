/*
 * Checks the match rules without input: it loads the game once, replaces ActiveGame.cards and the
 * chosen cards directly, and calls ActiveGame.IsMatch, then reads score, clock and counters from
 * the shared statics.
 */
using reTension;
using Xunit;

namespace Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Loads the game and lays out the given cards as the round's grid.
        /// </summary>
        private static void Deal(params Card[] cards)
        {
            // An empty script still loads the game so the statics exist; the cards set next
            // replace the dealt grid.
            Pad.Play(new string[0]);
            ActiveGame.cards = cards;
        }

        /// <summary>
        /// Sets the two chosen cards and the cursor position, here the second card's index, as a
        /// player's picks would, then scores them.
        /// </summary>
        private static void Pick(Card first, Card second, int highlight)
        {
            ActiveGame.card1 = first;
            ActiveGame.card2 = second;
            ActiveGame.HighlightIndex = highlight;
            ActiveGame.IsMatch();
        }

        [Fact]
        public void MatchesAndMismatchesScoreAndMoveTheClockInArcade()
        {
            Card q1 = new Card { TextIndex = 0 }, a1 = new Card { TextIndex = 0 };
            Card q2 = new Card { TextIndex = 2 }, a2 = new Card { TextIndex = 2 };
            // TextIndex 4 and 6 differ, so q3 and a4 are the mismatching pick.
            Card q3 = new Card { TextIndex = 4 }, a4 = new Card { TextIndex = 6 };
            Deal(q1, a1, q2, a2, q3, a4);
            GameStates.gm = GameStates.GameMode.Arcade;
            ActiveGame.TimeModifier = 30;
            ActiveGame.TimePenalty = 3;
            ActiveGame.TimeLeft = 100;

            Pick(q1, a1, 1);
            Assert.True(q1.isMatched && a1.isMatched);
            Assert.NotNull(q1.FaceTexture);
            Assert.Equal(25, GameMain.GameScore);
            Assert.Equal(100, GameMain.BonusScore);
            Assert.Equal(30, ActiveGame.Award);
            Pick(q2, a2, 3);
            Assert.Equal(125, GameMain.BonusScore);
            Pick(q3, a4, 5);
            Assert.False(q3.isMatched || a4.isMatched);
            Assert.Null(ActiveGame.card1);
            Assert.Equal(48, GameMain.GameScore);
            Assert.Equal(-3, ActiveGame.Award);
            // Worked clock: 100, plus an Award of 30 for each of the two matches, minus the
            // penalty of 3 for the mismatch, gives 157.
            Assert.Equal(157, ActiveGame.TimeLeft);
            Assert.Equal(2, ActiveGame.NumberOfMatches);
            Assert.Equal(1, ActiveGame.NumberOfMismatches);

            // In Speed a match is still marked, but it changes neither the score nor the clock.
            GameStates.gm = GameStates.GameMode.Speed;
            Card q5 = new Card { TextIndex = 8 }, a5 = new Card { TextIndex = 8 };
            ActiveGame.cards = new[] { q5, a5 };
            Pick(q5, a5, 1);
            Assert.True(a5.isMatched);
            Assert.Equal(48, GameMain.GameScore);
            Assert.Equal(157, ActiveGame.TimeLeft);
        }

        [Fact]
        public void AWildCardPutsTheClockBackWhileResetsRemain()
        {
            Pad.Play(new string[0]);
            Reset wild = new Reset();
            ActiveGame.cards = new Card[] { new Card { TextIndex = 0 }, wild };
            ActiveGame.RoundResets = 1;
            ActiveGame.startTime = 10;
            ActiveGame.TimeLeft = 50;

            // A wild pick has no second card; with one reset left it sets the clock back to
            // startTime, from 50 to 10, uses up the reset and hides the card.
            Pick(wild, null, 1);
            Assert.Equal(10, ActiveGame.TimeLeft);
            Assert.Equal(0, ActiveGame.RoundResets);
            Assert.True(wild.HideCard && wild.FlippedOver);
            Assert.Null(ActiveGame.card1);
            Assert.Null(ActiveGame.card2);

            ActiveGame.TimeLeft = 40;
            // With no resets left, the same pick leaves the clock at 40 and counts no match.
            Pick(wild, null, 1);
            Assert.Equal(40, ActiveGame.TimeLeft);
            Assert.Equal(0, ActiveGame.NumberOfMatches);
        }
    }
}
