/*
 * Shows the round card, then after a countdown of Update calls starts the round and switches to
 * the Active state. Before switching it picks a random card back and background and records the
 * round's starting time, score, matches and mismatches. Draw shows the trivia category for the
 * round, or "Round N" counted from 1.
 */
using Microsoft.Xna.Framework;
using System;

namespace reTension
{
    class NewRound
    {
        public static int delay = 100;
        public static bool Switch2Active = false;
        public static void Draw()
        {
            Drawing.DrawImage(GameMain.Main.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Images\\RoundTemplate"), new Point(GameMain.WinWidth - 800, GameMain.WinHeight - 600));
            Drawing.DrawImageCenter("Images\\RoundCard");

            if (GameStates.ct == GameStates.CardType.Trivia)
                Drawing.DrawTextCenter(Drawing.WrapText(GameMain.Categories[GameMain.currentRound], 575, 368),
                    "Fonts\\lin48", Microsoft.Xna.Framework.Graphics.Color.White);
            else
                Drawing.DrawTextCenter("Round " + (GameMain.currentRound + 1).ToString(), "Fonts\\lin48", Microsoft.Xna.Framework.Graphics.Color.White);
        }

        private static void ChooseCardBack()
        {
            Random rand = new Random();
            // Next(0, Length) gives an index from 0 to Length - 1, so cardBacks and Backgrounds
            // must not be empty.
            int RandomBack = rand.Next(0, GameMain.cardBacks.Length);
            ActiveGame.CurrentBack = GameMain.cardBacks[RandomBack];
        }

        private static void ChooseBackground()
        {
            Random rand = new Random();
            GameMain.CurrentBackground = GameMain.Backgrounds[rand.Next(0, GameMain.Backgrounds.Length)];
        }

        public static void Update()
        {
                // Starting from 100, the decrement brings delay to 0 after 100 calls, so the 101st
                // call starts the round.
                if (delay <= 0)
                {
                    Switch2Active = true;
                    ChooseCardBack();
                    ChooseBackground(); //load image randomly from array
                }
                delay--;

                if (Switch2Active)
                {
                    GameMain.activeGame.newGame();
                    GameStates.gs = GameStates.GameState.Active;
                    delay = 100;
                    // These values are taken after newGame, so they hold what the round starts
                    // with. delay is reset so the next round counts down again.
                    ActiveGame.startTime = ActiveGame.TimeLeft;
                    ActiveGame.startScore = GameMain.GameScore;
                    ActiveGame.startMatches = ActiveGame.NumberOfMatches;
                    ActiveGame.startMismatches = ActiveGame.NumberOfMismatches;
                    Switch2Active = false;
                    ActiveGame.card1 = null;
                    ActiveGame.card2 = null;
                }

        }

    }//ENDClass
}//ENDNamespace
