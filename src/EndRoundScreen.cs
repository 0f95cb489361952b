/*
 * Runs while GameStates.gs is EndRound: GameMain calls Update and then Draw each frame, and Draw
 * only adds sprites because GameMain opens and closes the sprite batch around it. Update acts
 * through a press-and-release latch kept in bp, and Draw reads the round's start values from
 * ActiveGame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace reTension
{
    /// <summary>
    /// Round summary: the round's time, matches, mismatches and score, each the difference from the
    /// value NewRound recorded when the round started. A, on release, goes on to the next round's
    /// title, or after the last round to the end of the game.
    /// </summary>
    class EndRoundScreen
    {
        /// <summary>
        /// Set to A when A goes down and cleared when it comes up, so one press acts once, on
        /// release, however many frames A is held.
        /// </summary>
        private static GameStates.ButtonPressed bp = GameStates.ButtonPressed.None;

        public static void Update()
        {
            if (GamePad.GetState(GameMain.GamerIndex).Buttons.A == ButtonState.Pressed &&
                    bp == GameStates.ButtonPressed.None)
                bp = GameStates.ButtonPressed.A;

            if (GamePad.GetState(GameMain.GamerIndex).Buttons.A == ButtonState.Released &&
                    bp == GameStates.ButtonPressed.A)
            {
                bp = GameStates.ButtonPressed.None;
                // currentRound counts from zero: with three rounds, rounds 0 and 1 go on to
                // NewRound and round 2 goes to EndGame.
                if (GameMain.currentRound < ActiveGame.NumberOfRounds - 1)
                {
                    GameMain.currentRound++;
                    GameStates.gs = GameStates.GameState.NewRound;
                }
                else
                {
                    GameStates.gs = GameStates.GameState.EndGame;
                }
            }
        }

        public static void Draw()
        {
            // The gap is taken without sign and cut to whole seconds: startTime 120 and TimeLeft
            // 44.6 give 75, shown below as 01:15.
            int seconds = (int)Math.Abs(ActiveGame.TimeLeft - ActiveGame.startTime);
            Drawing.DrawImage(GameMain.Main.Content.Load<Texture2D>("Images\\RoundTemplate"), new Point(GameMain.WinWidth - 800, GameMain.WinHeight - 600));
            Drawing.DrawImageCenter("Images\\RoundCard");
            Drawing.DrawTextCenter("Round " + (GameMain.currentRound + 1).ToString() + " Cleared!", "Fonts\\lin48", Color.Yellow, 150);
            Drawing.DrawTextCenter("Time: " + (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00"), "Fonts\\lin36", Color.White, 260);
            Drawing.DrawTextCenter("Matches: " + (ActiveGame.NumberOfMatches - ActiveGame.startMatches), "Fonts\\lin36", Color.White, 320);
            Drawing.DrawTextCenter("Mismatches: " + (ActiveGame.NumberOfMismatches - ActiveGame.startMismatches), "Fonts\\lin36", Color.White, 380);
            Drawing.DrawTextCenter("Score: " + (GameMain.GameScore - ActiveGame.startScore), "Fonts\\lin36", Color.White, 440);
            // CenterScreen is 640, 360, so the icon sits at 850, 645 and the text starts just to
            // its right.
            Drawing.DrawImage("Images\\A", new Point(GameMain.CenterScreen.X + 210, GameMain.WinHeight - 75), 50, 50);
            Drawing.DrawText(" to Continue", new Point(GameMain.CenterScreen.X + 275, GameMain.WinHeight - 85), "Fonts\\lin36", Color.Lime);
        }

    }//ENDClass
}//ENDNamespace
