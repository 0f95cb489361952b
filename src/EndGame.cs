/*
 * Shows the end-of-game summary, turns the finished game into a final score and, when that score
 * earns a place, saves a new high-score row. Update works out FinalScore and the game time once,
 * and Draw shows them every frame. Pressing A loads the stored table for the current mode,
 * difficulty, card type and round count into the static Scores field through GetAndSetHighScores.
 * If the score beats a row, the on-screen keyboard opens, and the GetText callback later writes
 * the name into that same field, sorts it and saves it. ReadyMenu then returns to the menu state.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace reTension
{
    public class EndGame
    {
        /// <summary>
        /// Each row has seven columns: 0 rank text, 1 name, 2 score as an integer string, 3
        /// difficulty, 4 mode, 5 card type, 6 round count. The field is filled only when A is
        /// pressed on this screen.
        /// </summary>
        private static string[,] Scores = null;
        private static int mins = 0, secs = 0;
        private static GameStates.ButtonPressed bp = GameStates.ButtonPressed.None;
        public static int rank = 0;
        public static int NdxOfRank = 0;
        public static bool NewRank = false;
        public static string GamerName = "";
        private static object stateObj;
        // end variables *********************************

        public static void Draw()
        {
            Drawing.DrawTextCenter("Game Over", "Fonts\\lin48", Color.Yellow, 50);
            Drawing.DrawImage("Images\\sliverBar", new Point(100, 125), (GameMain.WinWidth - 200), 10);

            Drawing.DrawText("Game Time: ", new Point(150, 175), "Fonts\\lin36", Color.White);
            // Each unit label sits 5 pixels past the measured width of its two-digit number, so it
            // follows the number at any width.
            Drawing.DrawText(mins.ToString("00"), new Point(700, 175), "Fonts\\lin36", Color.White);
            Drawing.DrawText("Mins", new Point(705 + (int)GameMain.sf.MeasureString(mins.ToString("00")).X, 180), "Fonts\\lin36", Color.Lime);
            Drawing.DrawText(secs.ToString("00"), new Point(870, 175), "Fonts\\lin36", Color.White);
            Drawing.DrawText("Secs", new Point(875 + (int)GameMain.sf.MeasureString(secs.ToString("00")).X, 180), "Fonts\\lin36", Color.Lime);

            Drawing.DrawText("Round Matches: ", new Point(150, 275), "Fonts\\lin36", Color.White);
            Drawing.DrawText(ActiveGame.NumberOfMatches.ToString(), new Point(700, 275), "Fonts\\lin36", Color.White);

            Drawing.DrawText("Round Mismatches: ", new Point(150, 375), "Fonts\\lin36", Color.White);
            Drawing.DrawText(ActiveGame.NumberOfMismatches.ToString(), new Point(700, 375), "Fonts\\lin36", Color.White);

            Drawing.DrawText("Game Score: ", new Point(150, 475), "Fonts\\lin36", Color.White);
            Drawing.DrawText(GameMain.GameScore.ToString(), new Point(700, 475), "Fonts\\lin36", Color.White);

            Drawing.DrawText("Bonus: ", new Point(150, 525), "Fonts\\lin36", Color.White);
            Drawing.DrawText(GameMain.BonusScore.ToString(), new Point(700, 525), "Fonts\\lin36", Color.White);

            Drawing.DrawImage("Images\\sliverBar", new Point(100, 575), (GameMain.WinWidth - 200), 10);
            Drawing.DrawText("Final Score: ", new Point(150, 595), "Fonts\\lin36", Color.Yellow);
            Drawing.DrawText(GameMain.FinalScore.ToString(), new Point(700, 595), "Fonts\\lin36", Color.Yellow);
            Drawing.DrawImage("Images\\A", new Point(GameMain.CenterScreen.X + 210, 60), 50, 50);
            Drawing.DrawText("Continue", new Point(GameMain.CenterScreen.X + 275, 60), "Fonts\\lin36", Color.Lime);
        }

        /// <summary>
        /// Computes the final score once on entry to EndGame. FinalScore == 0 is the "not yet
        /// computed" marker, so a later frame never adds the bonus twice; a score that comes out
        /// as 0 is computed again each frame. Pressing A, read in every frame, saves any high
        /// score and returns to the menu.
        /// </summary>
        public static void Update()
        {
            if (GameStates.gs == GameStates.GameState.EndGame && GameMain.FinalScore == 0)
            {
                // Arcade Mode
                if (GameStates.gm == GameStates.GameMode.Arcade)
                {
                    if (GameStates.dif == GameStates.Difficulty.Easy)
                        GameMain.FinalScore = 5000 + GameMain.GameScore; // base score 5000
                    else if (GameStates.dif == GameStates.Difficulty.Medium)
                        GameMain.FinalScore = 10000 + GameMain.GameScore;
                    else if (GameStates.dif == GameStates.Difficulty.Hard)
                        GameMain.FinalScore = 15000 + GameMain.GameScore;
                    else if (GameStates.dif == GameStates.Difficulty.Insane)
                        GameMain.FinalScore = 25000 + GameMain.GameScore;

                    // currentRound counts from 0, so the 5000 bonus is paid only when the game
                    // ended on its last round; with 3 rounds that is currentRound 2.
                    if (GameMain.currentRound == ActiveGame.NumberOfRounds - 1)
                        GameMain.BonusScore += 5000;

                    GameMain.FinalScore += GameMain.BonusScore;
                    // Elapsed time is the round length minus the time left. With TimeInMinutes 5
                    // and TimeLeft 100, 300 - 100 = 200 seconds, which shows as 03 mins 20 secs.
                    mins = (int)((ActiveGame.TimeInMinutes * 60 - ActiveGame.TimeLeft) / 60);
                    secs = (int)((ActiveGame.TimeInMinutes * 60 - ActiveGame.TimeLeft) % 60);
                }
            // end Arcade

                // Speed Mode
                if (GameStates.gm == GameStates.GameMode.Speed)
                {
                    if (GameStates.dif == GameStates.Difficulty.Easy)
                    {
                        // Only the base differs between difficulties: minus the time, rounded up,
                        // plus the base, minus 50 per mismatch, plus 1500 per wildcard. On Easy
                        // with TimeLeft 120, 4 mismatches and 1 wildcard: -120 + 2000 - 200 + 1500
                        // = 3180.
                        GameMain.FinalScore = (int)Math.Ceiling(ActiveGame.TimeLeft * -1);
                        GameMain.FinalScore += 2000; // base score
                        GameMain.FinalScore += ActiveGame.NumberOfMismatches * 50 * -1;
                        GameMain.FinalScore += ActiveGame.NumberOfWildcards * 1500;
                    }
                    else if (GameStates.dif == GameStates.Difficulty.Medium)
                    {
                        GameMain.FinalScore = (int)Math.Ceiling(ActiveGame.TimeLeft * -1);
                        GameMain.FinalScore += 3000; // base score
                        GameMain.FinalScore += ActiveGame.NumberOfMismatches * 50 * -1;
                        GameMain.FinalScore += ActiveGame.NumberOfWildcards * 1500;
                    }
                    else if (GameStates.dif == GameStates.Difficulty.Hard)
                    {
                        GameMain.FinalScore = (int)Math.Ceiling(ActiveGame.TimeLeft * -1);
                        GameMain.FinalScore += 5000; // base score
                        GameMain.FinalScore += ActiveGame.NumberOfMismatches * 50 * -1;
                        GameMain.FinalScore += ActiveGame.NumberOfWildcards * 1500;
                    }
                    else if (GameStates.dif == GameStates.Difficulty.Insane)
                    {
                        GameMain.FinalScore = (int)Math.Ceiling(ActiveGame.TimeLeft * -1);
                        GameMain.FinalScore += 6000; // base score
                        GameMain.FinalScore += ActiveGame.NumberOfMismatches * 50 * -1;
                        GameMain.FinalScore += ActiveGame.NumberOfWildcards * 1500;
                    }
                    // added !=0 for when game is reset and value isnt overwritten using round 
                    if (ActiveGame.NumberOfMatches != 0)
                        GameMain.FinalScore = (int)((decimal)GameMain.FinalScore / ((decimal)ActiveGame.TimeLeft / ActiveGame.NumberOfMatches * .010m));
                    else
                        GameMain.FinalScore = 0;
                    // Before the bonus, the score was divided by one hundredth of the seconds per
                    // match. Continuing the example with 20 matches: 120 / 20 * 0.01 = 0.06, and
                    // 3180 / 0.06 = 53000. With no matches the score is 0.
                    GameMain.FinalScore += GameMain.BonusScore;
                    // Unlike Arcade, Speed mode shows TimeLeft directly as the game time.
                    mins = (int)(ActiveGame.TimeLeft / 60);
                    secs = (int)(ActiveGame.TimeLeft % 60);
                }
            }
            // end Speed 

            if (GamePad.GetState(GameMain.GamerIndex).Buttons.A == ButtonState.Pressed
                    && bp == GameStates.ButtonPressed.None)
            {
                bp = GameStates.ButtonPressed.None;
                // Any exception while loading or saving scores is dropped, so the player still
                // reaches the menu.
                try
                {
                    XML.LoadHighScores();
                    GetAndSetHighScores(ref Scores);

                }
                catch { }
                // This call is still needed when GetAndSetHighScores returns early from its catch
                // without calling ReadyMenu.
                ReadyMenu();
            }
        }
        /// <summary>
        /// Sets the menu state, moves the camera target to the menu view, reloads the three menu
        /// cards and resets the sound.
        /// </summary>
        public static void ReadyMenu()
        {
            GameStates.gs = GameStates.GameState.Menu;
            Camera.targetPosition = new Vector3(3492, -2622, 8820);
            Menu.cards[0].Load("Models\\Card", 400);
            Menu.cards[1].Load("Models\\Card", 400);
            Menu.cards[2].Load("Models\\Card", 400);
            GameMain.Main.ResetSound();
        }

        /// <summary>
        /// BeginShowKeyboardInput cannot be called while the Guide is already open, hence the
        /// IsVisible check. The entry box is prefilled with player one's gamertag, or left empty when
        /// no gamer is signed in on player one.
        /// </summary>
        private static void RequestPlayersName()
        {
            stateObj = "GetText for Input PlayerOne";
            if ( !Guide.IsVisible )
            {
                // The call returns at once. GetText runs when the player closes the prompt, which
                // is after Update has already switched to the menu. If the Guide is already
                // visible, no prompt opens and no row is written.
                Guide.BeginShowKeyboardInput(
                    GameMain.GamerIndex,
                    "You Dundidit!",
                    "What's Your Name?",
                    Gamer.SignedInGamers[PlayerIndex.One] == null ? "" : Gamer.SignedInGamers[PlayerIndex.One].Gamertag,
                    new AsyncCallback(GetText),
                    stateObj);
            }
        }
        /// <summary>
        /// Scores was sorted highest first with empty rows last, so its last row is an empty slot
        /// or the lowest score, which is the row the new score beat. GetText overwrites that row,
        /// and the sort then moves it up: with 500, 300, 100 and a new 400, the 100 row becomes 400
        /// and one swap puts it second.
        /// </summary>
        private static void GetText(IAsyncResult result)
        {
            GamerName = Guide.EndShowKeyboardInput(result);
            // A null or empty name is replaced by a fixed placeholder, so the row always has a
            // name.
            if( GamerName == "" || GamerName == null)
                GamerName = "Idiot:)";
            Scores[Scores.GetUpperBound(0),0] = "";
            Scores[Scores.GetUpperBound(0),1] = GamerName;
            Scores[Scores.GetUpperBound(0), 2] = GameMain.FinalScore.ToString();
            Scores[Scores.GetUpperBound(0), 3] = GameStates.dif.ToString();
            Scores[Scores.GetUpperBound(0), 4] = GameStates.gm.ToString();
            Scores[Scores.GetUpperBound(0), 5] = GameStates.ct.ToString();
            Scores[Scores.GetUpperBound(0), 6] = ActiveGame.NumberOfRounds.ToString();
            SortScores(ref Scores);
            XML.WriteScoreXML(Scores);
            XML.LoadHighScores();
        }

        /// <summary>
        /// The ref parameter shares its name with the static field, and Update passes that field,
        /// so the table loaded here is the one GetText later writes into. Rows are sorted in
        /// descending order, so the first row that is empty in column 0 or holds a lower score than
        /// FinalScore is the highest row the score beats.
        /// </summary>
        private static void GetAndSetHighScores(ref string[,] Scores)
        {
            try
            {
                Scores = XML.GetHighScore(GameStates.gm, GameStates.dif, GameStates.ct, ActiveGame.NumberOfRounds, true);
                SortScores(ref Scores);

                for (int i = 0; i <= Scores.GetUpperBound(0); i++)
                {
                    if (Scores[i, 0] == null ||
                        GameMain.FinalScore > Int32.Parse(Scores[i, 2]))
                    {
                        // Beating an entry on Hard turns on Insane mode once, marks it as just
                        // unlocked and calls CreateConfig with config.xml in the container path.
                        if (GameStates.dif == GameStates.Difficulty.Hard &&
                            !Unlockables.AllowInsaneMode)
                        {
                            Unlockables.JustUnlocked = true;
                            Unlockables.AllowInsaneMode = true;
                            GameMain.CreateConfig(System.IO.Path.Combine(GameMain.container.Path, "config.xml"));
                        }
                        RequestPlayersName();
                        break;
                    }
                }
            }
            catch
            {
                // Any exception ends the method here without a prompt or a ReadyMenu call. This
                // includes the one SortScores raises when GetHighScore yields null. Update then
                // calls ReadyMenu itself.
                return;
            }
            ReadyMenu();
        }

        /// <summary>
        /// Bubble sort of whole rows by column 2, highest first. It makes one pass per row,
        /// compares neighbours i and i+1, and swaps all seven columns through the one-row tmp
        /// buffer, so rows must have seven columns. For the scores null, 300, 500, pass one gives
        /// 300, 500, null and pass two gives 500, 300, null.
        /// </summary>
        private static void SortScores(ref string[,] Scores)
        {
            string[,] tmp = new string[1,7];
            for (int j = 0; j <= Scores.GetUpperBound(0); j++)
            {
                for (int i = 0; i < Scores.GetUpperBound(0); i++)
                {
                    // A null score always sinks below a non-null one, and equal scores are not
                    // swapped, so their order is kept. A non-null score that is not an integer
                    // string makes Int32.Parse throw.
                    if ((Scores[i,2] == null && Scores[i+1,2] != null) || 
                        (Scores[i,2] != null && Scores[i+1,2] != null && Int32.Parse(Scores[i,2]) < Int32.Parse(Scores[i+1,2])))
                    {
                        tmp[0, 0] = Scores[i + 1, 0];
                        tmp[0, 1] = Scores[i + 1, 1];
                        tmp[0, 2] = Scores[i + 1, 2];
                        tmp[0, 3] = Scores[i + 1, 3];
                        tmp[0, 4] = Scores[i + 1, 4];
                        tmp[0, 5] = Scores[i + 1, 5];
                        tmp[0, 6] = Scores[i + 1, 6];


                        Scores[i + 1, 0] = Scores[i, 0];
                        Scores[i + 1, 1] = Scores[i, 1];
                        Scores[i + 1, 2] = Scores[i, 2];
                        Scores[i + 1, 3] = Scores[i, 3];
                        Scores[i + 1, 4] = Scores[i, 4];
                        Scores[i + 1, 5] = Scores[i, 5];
                        Scores[i + 1, 6] = Scores[i, 6];


                        Scores[i, 0] = tmp[0, 0];
                        Scores[i, 1] = tmp[0, 1];
                        Scores[i, 2] = tmp[0, 2];
                        Scores[i, 3] = tmp[0, 3];
                        Scores[i, 4] = tmp[0, 4];
                        Scores[i, 5] = tmp[0, 5];
                        Scores[i, 6] = tmp[0, 6];
                    }
                }
            }
        }

    }//ENDClass
}//ENDNamespace
