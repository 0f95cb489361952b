/*
 * Browses the saved high-score tables one category at a time. Twenty categories are laid out as
 * the parallel arrays gms, dfs, cts and NumberRounds, indexed by OptNum. The shoulder buttons step
 * OptNum down or up and set ChangeScores. The next Update then calls LoadScoresMenu, which copies
 * that category's settings and fetches its table with XML.GetHighScore. Draw shows the category
 * header every frame, and DrawScores lists the rank, name and score of each row once a table is
 * loaded.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Text.RegularExpressions;

namespace reTension
{
    class Scores
    {
        /// <summary>
        /// Left edge for the columns, passed to Draw each frame. DrawScores adds 70 to it, and
        /// because Draw resets it first, the offset does not build up.
        /// </summary>
        private static int SoC = 0;
        private static GameStates.GameMode gm = GameStates.GameMode.Speed;
        private static GameStates.Difficulty df = GameStates.Difficulty.Easy;
        private static GameStates.CardType ct = GameStates.CardType.Classic;
        private static int NumberRound = 25;
        private static GameStates.ButtonPressed bp = GameStates.ButtonPressed.None;
        /// <summary>
        /// Set when OptNum changes. It makes the next Update reload, and until then Draw hides the
        /// table.
        /// </summary>
        private static bool ChangeScores = false;
        private static string tmpName;

        public static int OptNum = 0;

        /// <summary>
        /// Entries 0 to 11 are Speed with Classic cards: three each of Easy, Medium, Hard and
        /// Insane, at 3, 5 and 10 rounds. Entries 12 to 19 are Arcade, alternating Classic and
        /// Trivia, with difficulties in pairs. OptNum is bounded only by this array's length, so
        /// the other three arrays must be at least as long.
        /// </summary>
        private static GameStates.GameMode[] gms = {    GameStates.GameMode.Speed,      // 0
                                                        GameStates.GameMode.Speed,      // 1
                                                        GameStates.GameMode.Speed,      // 2
                                                        GameStates.GameMode.Speed,      // 3
                                                        GameStates.GameMode.Speed,      // 4
                                                        GameStates.GameMode.Speed,      // 5
                                                        GameStates.GameMode.Speed,      // 6
                                                        GameStates.GameMode.Speed,      // 7
                                                        GameStates.GameMode.Speed,      // 8
                                                        GameStates.GameMode.Speed,      // 9
                                                        GameStates.GameMode.Speed,      // 10
                                                        GameStates.GameMode.Speed,      // 11
                                                        GameStates.GameMode.Arcade,      // 12
                                                        GameStates.GameMode.Arcade,      // 13
                                                        GameStates.GameMode.Arcade,      // 14
                                                        GameStates.GameMode.Arcade,      // 15
                                                        GameStates.GameMode.Arcade,      // 16
                                                        GameStates.GameMode.Arcade,      // 17
                                                        GameStates.GameMode.Arcade,      // 18
                                                        GameStates.GameMode.Arcade };    // 19
        private static GameStates.CardType[] cts = { GameStates.CardType.Classic,      // 0
                                                         GameStates.CardType.Classic,      // 1
                                                         GameStates.CardType.Classic,      // 2
                                                         GameStates.CardType.Classic,      // 3
                                                         GameStates.CardType.Classic,      // 4
                                                         GameStates.CardType.Classic,      // 5
                                                         GameStates.CardType.Classic,      // 6
                                                         GameStates.CardType.Classic,      // 7
                                                         GameStates.CardType.Classic,      // 8
                                                         GameStates.CardType.Classic,      // 9
                                                         GameStates.CardType.Classic,      // 10
                                                         GameStates.CardType.Classic,      // 11
                                                         GameStates.CardType.Classic,      // 12
                                                         GameStates.CardType.Trivia,      // 13
                                                         GameStates.CardType.Classic,      // 14
                                                         GameStates.CardType.Trivia,      // 15
                                                         GameStates.CardType.Classic,      // 16
                                                         GameStates.CardType.Trivia,      // 17
                                                         GameStates.CardType.Classic,      // 18
                                                         GameStates.CardType.Trivia};  // 19

        private static GameStates.Difficulty[] dfs = { GameStates.Difficulty.Easy,      // 0
                                                        GameStates.Difficulty.Easy,      // 1
                                                        GameStates.Difficulty.Easy,      // 2
                                                        GameStates.Difficulty.Medium,      // 3
                                                        GameStates.Difficulty.Medium,      // 4
                                                        GameStates.Difficulty.Medium,      // 5
                                                        GameStates.Difficulty.Hard,      // 6
                                                        GameStates.Difficulty.Hard,      // 7
                                                        GameStates.Difficulty.Hard,      // 8
                                                        GameStates.Difficulty.Insane,      // 9
                                                        GameStates.Difficulty.Insane,      // 10
                                                        GameStates.Difficulty.Insane,      // 11
                                                        GameStates.Difficulty.Easy,      // 12
                                                        GameStates.Difficulty.Easy,      // 13
                                                        GameStates.Difficulty.Medium,      // 14
                                                        GameStates.Difficulty.Medium,      // 15
                                                        GameStates.Difficulty.Hard,      // 16
                                                        GameStates.Difficulty.Hard,      // 17
                                                        GameStates.Difficulty.Insane,      // 18
                                                        GameStates.Difficulty.Insane }; // 19
        
        /// <summary>
        /// In the Arcade entries, Classic categories use 15 rounds and Trivia categories use 20.
        /// </summary>
        private static int[] NumberRounds = { 3,      // 0
                                                        5,      // 1
                                                        10,      // 2
                                                        3,      // 3
                                                        5,      // 4
                                                        10,      // 5
                                                        3,      // 6
                                                        5,      // 7
                                                        10,      // 8
                                                        3,      // 9
                                                        5,      // 10
                                                        10,      // 11
                                                      15,       // 12
                                                      20,       // 13
                                                      15,       // 14
                                                      20,       // 15
                                                      15,       // 16
                                                      20,       // 17
                                                      15,       // 18
                                                      20 }; // 19
        /// <summary>
        /// Rows use the layout the end-game screen saves: column 0 rank text, 1 name, 2 score.
        /// </summary>
        private static string[,] scrs = null;

        public static void Update()
        {
            // Runs on the first Update and again after each category change. If a category has no
            // table, scrs stays null and the load repeats on later calls.
            if (scrs == null || ChangeScores)
              LoadScoresMenu();
            
            GamePadState gp = GamePad.GetState(GameMain.GamerIndex);// Use this controller only
            GamePadButtons gpb = gp.Buttons;

            // bp holds the pressed shoulder until it is released, so each press moves one step.
            // While one shoulder is held, the other is ignored.
            if (gpb.LeftShoulder == ButtonState.Pressed &&
                    bp == GameStates.ButtonPressed.None)
            {
                bp = GameStates.ButtonPressed.LeftSh;
                if (OptNum > 0)
                {
                    OptNum--;
                    ChangeScores = true;
                }
            }

            gp = GamePad.GetState(GameMain.GamerIndex);// Use this controller only
            gpb = gp.Buttons;
            if (gpb.LeftShoulder == ButtonState.Released &&
                     bp == GameStates.ButtonPressed.LeftSh)
            {
                bp = GameStates.ButtonPressed.None;
            }
            
            gp = GamePad.GetState(GameMain.GamerIndex);// Use this controller only
            gpb = gp.Buttons;

            if (gpb.RightShoulder == ButtonState.Pressed &&
                    bp == GameStates.ButtonPressed.None)
            {
                bp = GameStates.ButtonPressed.RightSh;

                // Stops at the last index, 19, as the left shoulder stops at 0.
                if (OptNum < gms.GetUpperBound(0))
                {
                    OptNum++;
                    ChangeScores = true;
                }
            }

            if (GamePad.GetState(GameMain.GamerIndex).Buttons.RightShoulder == ButtonState.Released &&
                    bp == GameStates.ButtonPressed.RightSh)
            {
                bp = GameStates.ButtonPressed.None;
            }
        }

        public static void LoadScoresMenu()
        {
            gm = gms[OptNum];
            df = dfs[OptNum];
            ct = cts[OptNum];
            NumberRound = NumberRounds[OptNum];

            scrs = XML.GetHighScore(gm, df, ct, NumberRound, false);
            // if no scores saved then go back to menu
            if (scrs == null)
            {
                Menu.cards[Menu.selectedCard].ShowThisCard = false;
                Menu.ms = Menu.MenuState.Main;
            }

            ChangeScores = false;
        }

        public static void Draw(int StartOfCard)
        {
            SoC = StartOfCard;
            Drawing.DrawTextCenter("Mode: " + gm + " Skill: " + df + 
                                        "\nCard: " + ct + " Rounds: " + NumberRound,
                "Fonts\\linb30", Color.Yellow, 100);

            Drawing.DrawText("Back", new Point(GameMain.WinWidth / 2 + 310, GameMain.WinHeight - 75), "Fonts\\lin24", Color.White);
            Drawing.DrawImage("images\\B", new Point(GameMain.WinWidth / 2 + 250, GameMain.WinHeight - 75), 50, 50);

            // In a frame where a shoulder press has just set ChangeScores, the table is skipped
            // until Update reloads it.
            if (scrs != null && !ChangeScores)
            {
                DrawScores();
            }
        }

        private static void DrawScores()
        {
            int NumPlaces = 0;

            SoC += 70;
            Drawing.DrawText("Rank", new Point(SoC + 40, 200 + (35*NumPlaces)), "Fonts\\lin30", Color.Lime);
            Drawing.DrawText("NAME", new Point(SoC + 190, 200 + (35 * NumPlaces)), "Fonts\\lin30", Color.Lime);
            Drawing.DrawText("SCORE", new Point(SoC + 490, 200 + (35 * NumPlaces)), "Fonts\\lin30", Color.Lime);

            // The header takes row 0, and table row n is drawn 35 pixels lower per step at y = 200
            // + 35 * (n + 1). For example, row 2 is at y 305.
            for (; NumPlaces <= scrs.GetUpperBound(0); NumPlaces++)
            {
                if (scrs[NumPlaces, 0] != "" && scrs[NumPlaces, 0] != null)
                    Drawing.DrawText(scrs[NumPlaces, 0], new Point(SoC + 65, 200 + (35 * (NumPlaces+1))), "Fonts\\lin24", Color.White);
                if (scrs[NumPlaces, 1] != "" && scrs[NumPlaces, 1] != null)
                {
                    // filter unsupported fonts
                    tmpName = Regex.Replace(scrs[NumPlaces, 1], @"[^\u0000-\u007F]", "");
                    // The filter above removed every character outside U+0000 to U+007F. Names
                    // still longer than 17 characters are cut to 14 characters plus "...", which
                    // is 17 in all.
                    if (tmpName.Length > 17)
                        tmpName = tmpName.Substring(0, 14) + "...";
                    Drawing.DrawText(tmpName, new Point(SoC + 200, 200 + (35 * (NumPlaces + 1))), "Fonts\\lin24", Color.White);
                }
                // The "#,###" format groups digits with the culture's separator, so 53000 shows as
                // 53,000 with a comma separator. A score of 0 prints as an empty string.
                if (scrs[NumPlaces, 2] != "" && scrs[NumPlaces, 2] != null)
                    Drawing.DrawText(Int32.Parse(scrs[NumPlaces, 2]).ToString("#,###"), new Point(SoC + 510, 200 + (35 * (NumPlaces + 1))), "Fonts\\lin24", Color.White);
            }

            // The arrow hints appear only when OptNum can still move in that direction.
            if (OptNum > 0)
                Drawing.DrawImage("Images\\LB", new Point(SoC-60, 130), 130, 54);
            if (OptNum < gms.GetUpperBound(0))
                Drawing.DrawImage("Images\\RB", new Point(GameMain.WinWidth-380, 130), 130, 54);
        }
    }//ENDClass
}//ENDNamespace
