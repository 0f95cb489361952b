/*
 * Checks Trivia play. Each pair shares a TextIndex, with one card the question and the other its
 * answer. Each round takes its pairs from one category of Content/Trivia.xml. Long card text is
 * wrapped by Drawing.WrapText.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using reTension;
using Xunit;

namespace Tests
{
    public class TriviaTests
    {
        [Fact]
        public void ArcadeTriviaPairsEachQuestionWithItsAnswer()
        {
            int mismatches = 0;
            IEnumerable<string> Player()
            {
                // With no mode or card moves this is the Arcade Trivia game named by the test;
                // show captures the first round's cards.
                foreach (string line in Pad.ToPlayCard.Concat(new[] { "Start", "wait 5", "A", "wait 5", "show", "wait 100" }))
                    yield return line;
                Card question = ActiveGame.cards.First(card => card.isQuestion);
                // An answer card from another pair, so picking it after the question gives exactly
                // one mismatch before MatchAll clears the round.
                int other = Array.FindIndex(ActiveGame.cards, card => !card.isQuestion && card.TextIndex != question.TextIndex);
                foreach (string line in Pad.Pick(Array.IndexOf(ActiveGame.cards, question)).Concat(Pad.Pick(other)))
                    yield return line;
                mismatches = ActiveGame.NumberOfMismatches;
                foreach (string line in Pad.MatchAll().Concat(new[] { "wait 105", "A", "wait 5", "show" }))
                    yield return line;
            }
            string shown = Pad.Play(Player());
            // Splitting at the round summary separates round one's cards from the second round's
            // title.
            string[] rounds = shown.Split("Round 1 Cleared!");
            Assert.Contains("text 536,344 Mixing Colors", rounds[0]);
            foreach (string text in new[] { "Red + Yellow", "Orange", "Blue + Yellow", "Green" })
                Assert.Contains(" " + text + "\n", rounds[0]);
            Assert.Equal(1, mismatches);
            // Round one holds 2 pairs; its summary, after the split point, reports both.
            Assert.Equal(2, ActiveGame.NumberOfMatches);
            Assert.Contains("Matches: 2", rounds[1]);
            Assert.Contains("text 568,344 Opposites", rounds[1]);
        }

        [Fact]
        public void EveryCardPairsAQuestionWithItsOwnAnswer()
        {
            Pad.Play(new string[0]);
            GameStates.ct = GameStates.CardType.Trivia;
            // currentRound 4 is the fifth round, which uses the 36-card, 6 x 6 grid.
            GameMain.currentRound = 4;
            XML.GetMatches();
            GameMain.activeGame.buildCardArray(36);
            foreach (Card question in ActiveGame.cards.Where(card => card.isQuestion))
            {
                Card answer = Assert.Single(ActiveGame.cards, card => card != question && card.TextIndex == question.TextIndex);
                Assert.False(answer.isQuestion);
                // The answer's text is the RoundAnswers entry at the same index as the question's
                // text in RoundQuestions.
                Assert.Equal(GameMain.RoundAnswers[Array.IndexOf(GameMain.RoundQuestions, question.Text)], answer.Text);
            }
        }

        /// <summary>
        /// Pairs that each round's grid needs: the RowCol table of Trivia, with the largest trivia
        /// grid (6 x 6) for rounds 5, 10, 15 and 20.
        /// </summary>
        [Fact]
        public void EveryCategoryHoldsThePairsItsRoundNeeds()
        {
            // Pairs needed for rounds 1 to 20; each 18 is half of the 36-card grid.
            int[] needed = { 2, 3, 4, 6, 18, 8, 9, 10, 12, 18, 14, 15, 16, 18, 18, 21, 24, 25, 27, 18 };
            XElement[] categories = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Content", "Trivia.xml"))
                .Root.Elements("Category").ToArray();
            Assert.Equal(needed.Length, categories.Length);
            for (int round = 0; round < needed.Length; round++)
            {
                XElement[] matches = categories[round].Elements("Match").ToArray();
                Assert.True(matches.Length >= needed[round], (string)categories[round].Attribute("Name"));
                foreach (string text in matches.SelectMany(match => new[] { (string)match.Attribute("Question"), (string)match.Attribute("Answer") }))
                    Assert.Matches("^[\\x20-\\x7E]+$", text);
            }
        }

        [Fact]
        public void WrapTextBreaksAtSpacesToFitTheWidthAndHeight()
        {
            Pad.Play(new string[0]);
            Assert.Equal("Longest river in\nSouth America", Drawing.WrapText("Longest river in South America", 256, 356));
            // At height 40 only the first wrapped line fits and the rest is dropped; an existing
            // newline is kept as a break.
            Assert.Equal("Longest river in", Drawing.WrapText("Longest river in South America", 256, 40));
            Assert.Equal("One\nTwo words", Drawing.WrapText("One\nTwo words", 256, 356));
        }
    }
}
