using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework.Storage;

namespace reTension
{
    /// <summary>
    /// The game's XML files: the trivia (Content\Trivia.xml, one Category a round, each with its
    /// Match pairs) and the high scores saved in the storage container (one Score element a row).
    /// </summary>
    class XML
    {
        private static XElement Trivia()
        {
            return XDocument.Load(Path.Combine(StorageContainer.TitleLocation, "Content", "Trivia.xml")).Root;
        }

        private static string ScoreFile()
        {
            return Path.Combine(GameMain.container.Path, "HighScores.xml");
        }

        /// <summary>
        /// The category names, in round order.
        /// </summary>
        public static string[] GetCategories()
        {
            return Trivia().Elements("Category").Select(category => (string)category.Attribute("Name")).ToArray();
        }

        /// <summary>
        /// Fills the round's questions and answers from the category of the current round.
        /// </summary>
        public static void GetMatches()
        {
            XElement[] matches = Trivia().Elements("Category").ElementAt(GameMain.currentRound).Elements("Match").ToArray();
            GameMain.RoundQuestions = matches.Select(match => (string)match.Attribute("Question")).ToArray();
            GameMain.RoundAnswers = matches.Select(match => (string)match.Attribute("Answer")).ToArray();
        }

        public static void LoadHighScores()
        {
            GameMain.HighScores = File.Exists(ScoreFile()) ? XDocument.Load(ScoreFile()) : new XDocument(new XElement("HighScores"));
        }

        private static IEnumerable<XElement> Table(string mode, string skill, string cardType, string rounds)
        {
            return GameMain.HighScores.Root.Elements("Score").Where(score =>
                (string)score.Attribute("Mode") == mode && (string)score.Attribute("Skill") == skill &&
                (string)score.Attribute("CardType") == cardType && (string)score.Attribute("Rounds") == rounds);
        }

        /// <summary>
        /// The ten best scores of one table, highest first, as rows of rank, name, score, skill,
        /// mode, card type and rounds; rows past the saved scores are null. With forEntry false, a
        /// table with no scores gives null.
        /// </summary>
        public static string[,] GetHighScore(GameStates.GameMode mode, GameStates.Difficulty skill,
            GameStates.CardType cardType, int rounds, bool forEntry)
        {
            if (GameMain.HighScores == null)
            {
                LoadHighScores();
            }
            XElement[] rows = Table(mode.ToString(), skill.ToString(), cardType.ToString(), rounds.ToString())
                .OrderByDescending(score => (int)score.Attribute("Score")).Take(10).ToArray();
            if (rows.Length == 0 && !forEntry)
            {
                return null;
            }
            string[,] table = new string[10, 7];
            for (int i = 0; i < rows.Length; i++)
            {
                table[i, 0] = (i + 1).ToString();
                table[i, 1] = (string)rows[i].Attribute("Name");
                table[i, 2] = (string)rows[i].Attribute("Score");
                table[i, 3] = (string)rows[i].Attribute("Skill");
                table[i, 4] = (string)rows[i].Attribute("Mode");
                table[i, 5] = (string)rows[i].Attribute("CardType");
                table[i, 6] = (string)rows[i].Attribute("Rounds");
            }
            return table;
        }

        /// <summary>
        /// Replaces the saved rows of the table that these rows belong to with its rows that hold a
        /// score, and saves every table.
        /// </summary>
        public static void WriteScoreXML(string[,] table)
        {
            if (GameMain.HighScores == null)
            {
                LoadHighScores();
            }
            int first = 0;
            while (table[first, 2] == null)
            {
                first++;
            }
            Table(table[first, 4], table[first, 3], table[first, 5], table[first, 6]).Remove();
            for (int i = 0; i <= table.GetUpperBound(0); i++)
            {
                if (table[i, 2] != null)
                {
                    GameMain.HighScores.Root.Add(new XElement("Score",
                        new XAttribute("Name", table[i, 1]), new XAttribute("Score", table[i, 2]),
                        new XAttribute("Skill", table[i, 3]), new XAttribute("Mode", table[i, 4]),
                        new XAttribute("CardType", table[i, 5]), new XAttribute("Rounds", table[i, 6])));
                }
            }
            GameMain.HighScores.Save(ScoreFile());
        }

    }//ENDClass
}//ENDNamespace
