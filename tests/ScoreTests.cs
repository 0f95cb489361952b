/*
 * Plays whole Speed games into a fresh save folder from Pad.NewFolder. It checks the high-score
 * tables that XML reads back, the name prompt, the Scores menu card after a restart, and the
 * Insane unlock stored in config.xml. Passing the same folder to a later Pad.Play continues from
 * the files the earlier game saved. GameOver skips play: it writes a full table with
 * XML.WriteScoreXML and sets Game Over state from inside the script.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;
using reTension;
using Xunit;

namespace Tests
{
    public class ScoreTests
    {
        /// <summary>
        /// A three-round Speed game on the given skill (0 Easy, 2 Hard), then A on Game Over and
        /// the name typed at the keyboard.
        /// </summary>
        private static IEnumerable<string> SpeedGame(int skill, string name)
        {
            foreach (string line in Pad.ToPlayCard.Concat(new[] { "DPadLeft", "DPadDown" }))
                yield return line;
            // Each DPadRight moves the skill one step right of Easy, so 2 picks Hard.
            for (int i = 0; i < skill; i++)
                yield return "DPadRight";
            foreach (string line in new[] { "Start", "wait 5", "A", "wait 105" })
                yield return line;
            for (int round = 0; round < 3; round++)
            {
                foreach (string line in Pad.MatchAll().Concat(new[] { "wait 105", "A", "wait 105" }))
                    yield return line;
            }
            // A leaves Game Over; the next line is the text given to the on-screen keyboard.
            yield return "A";
            yield return name;
            yield return "wait 5";
        }

        [Fact]
        public void AQualifyingScoreIsSavedUnderTheNameTyped()
        {
            string saves = Pad.NewFolder();
            string shown = Pad.Play(SpeedGame(0, "Ann"), saves);
            Assert.Contains("keyboard: You Dundidit! - What's Your Name? [Player One]", shown);
            Assert.Equal(GameStates.GameState.Menu, GameStates.gs);
            // Columns are rank, name, score, skill, mode, card type and rounds; an empty second
            // row shows that only this game was saved.
            string[,] table = XML.GetHighScore(GameStates.GameMode.Speed, GameStates.Difficulty.Easy, GameStates.CardType.Classic, 3, false);
            Assert.Equal(new[] { "1", "Ann", GameMain.FinalScore.ToString(), "Easy", "Speed", "Classic", "3" },
                Enumerable.Range(0, 7).Select(column => table[0, column]));
            Assert.Null(table[1, 2]);
            Assert.True(File.Exists(Path.Combine(saves, "SavedGame", "HighScores.xml")));
        }

        [Fact]
        public void TheScoresCardShowsSavedTablesAfterARestart()
        {
            string saves = Pad.NewFolder();
            // The name is empty, so the row is stored under the fallback name asserted below.
            Pad.Play(SpeedGame(0, ""), saves);
            int score = GameMain.FinalScore;

            // A new Play on the same folder: the menu moves reach the Scores card, which reads the
            // saved table and formats the score with thousands separators.
            string shown = Pad.Play(new[] { "A", "DPadRight", "A", "A", "wait 40", "show" }, saves);
            Assert.Contains("Mode: Speed Skill: Easy\\nCard: Classic Rounds: 3", shown);
            Assert.Contains("text 825,235 1", shown);
            Assert.Contains("text 960,235 Idiot:)", shown);
            Assert.Contains("text 1270,235 " + score.ToString("#,###"), shown);
            Assert.Equal(Menu.MenuState.Sub, Menu.ms);

            // RightShoulder leaves the Scores sub-menu for the main menu, with OptNum at 1 and
            // that menu card hidden.
            Pad.Play(new[] { "A", "DPadRight", "A", "A", "wait 40", "RightShoulder", "wait 2" }, saves);
            Assert.Equal(1, Scores.OptNum);
            Assert.Equal(Menu.MenuState.Main, Menu.ms);
            Assert.False(Menu.cards[1].ShowThisCard);
        }

        [Fact]
        public void AQualifyingHardScoreUnlocksInsane()
        {
            string saves = Pad.NewFolder();
            IEnumerable<string> FullGame(IEnumerable<string> script)
            {
                // Set inside the iterator so it takes effect once Pad.Play starts reading the
                // script, before any game is played.
                Guide.SimulateTrialMode = false;
                foreach (string line in script)
                    yield return line;
            }
            string shown = Pad.Play(FullGame(SpeedGame(2, "Bo").Concat(new[] { "show" })), saves);
            Assert.True(Unlockables.AllowInsaneMode);
            Assert.Contains("Insane Mode Unlocked!", shown);
            Assert.Contains("text 1180,390 Insane", shown);
            Assert.Contains("<AllowInsaneMode>true</AllowInsaneMode>", File.ReadAllText(Path.Combine(saves, "SavedGame", "config.xml")));

            // Starting again from the same folder keeps the unlock, so it is read back from
            // config.xml.
            Pad.Play(new[] { "A", "A" }, saves);
            Assert.True(Unlockables.AllowInsaneMode);
        }

        /// <summary>
        /// Game Over with a full Speed, Easy, Classic, 3-round table of 100 to 1000 and the given
        /// final score.
        /// </summary>
        private static string GameOver(string saves, int finalScore)
        {
            IEnumerable<string> Player()
            {
                yield return "A";
                yield return "A";
                // Ten rows in the Speed, Easy, Classic, 3-round table, scoring 100 to 1000 with
                // blank ranks, plus one row in the 5-round table; the asserts show that both
                // writes remain.
                string[,] table = new string[10, 7];
                for (int i = 0; i < 10; i++)
                {
                    string[] row = { "", "P" + i, (100 * (i + 1)).ToString(), "Easy", "Speed", "Classic", "3" };
                    for (int column = 0; column < 7; column++)
                        table[i, column] = row[column];
                }
                XML.WriteScoreXML(table);
                XML.WriteScoreXML(new string[,] { { "", "Other", "5", "Easy", "Speed", "Classic", "5" } });
                GameStates.gm = GameStates.GameMode.Speed;
                GameStates.ct = GameStates.CardType.Classic;
                ActiveGame.NumberOfRounds = 3;
                GameMain.FinalScore = finalScore;
                // Runs after the two A presses, so the game jumps straight to Game Over with the
                // chosen final score; the last A and Cy answer the name prompt when one appears.
                GameStates.gs = GameStates.GameState.EndGame;
                yield return "A";
                yield return "Cy";
            }
            return Pad.Play(Player(), saves);
        }

        [Fact]
        public void AScoreReplacesTheLowestRowOnlyWhenItBeatsIt()
        {
            GameOver(Pad.NewFolder(), 550);
            string[,] table = XML.GetHighScore(GameStates.GameMode.Speed, GameStates.Difficulty.Easy, GameStates.CardType.Classic, 3, true);
            // 550 beats the lowest row, 100, which drops out; sorted high to low, 550 sits sixth
            // and takes rank 6, while the other tables stay separate and Medium has none.
            Assert.Equal(new[] { "1000", "900", "800", "700", "600", "550", "500", "400", "300", "200" },
                Enumerable.Range(0, 10).Select(row => table[row, 2]));
            Assert.Equal(new[] { "6", "Cy" }, new[] { table[5, 0], table[5, 1] });
            Assert.Equal("Other", XML.GetHighScore(GameStates.GameMode.Speed, GameStates.Difficulty.Easy, GameStates.CardType.Classic, 5, false)[0, 1]);
            Assert.Null(XML.GetHighScore(GameStates.GameMode.Speed, GameStates.Difficulty.Medium, GameStates.CardType.Classic, 3, false));

            // 50 is below every row, so no name is asked for and 100 stays last.
            string shown = GameOver(Pad.NewFolder(), 50);
            Assert.DoesNotContain("keyboard:", shown);
            table = XML.GetHighScore(GameStates.GameMode.Speed, GameStates.Difficulty.Easy, GameStates.CardType.Classic, 3, true);
            Assert.Equal("100", table[9, 2]);
            Assert.Equal(GameStates.GameState.Menu, GameStates.gs);

            // A score of 0 also goes straight back to the menu.
            GameOver(Pad.NewFolder(), 0);
            Assert.Equal(0, GameMain.FinalScore);
            Assert.Equal(GameStates.GameState.Menu, GameStates.gs);
        }
    }
}
