/*
 * Runs the per-second round clock while the game is active and the round has not ended. Each
 * second it counts ActiveGame.TimeLeft down in Arcade mode, ending the game at zero, or up in
 * Speed mode.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace reTension
{
    class Time
    {
        /// <summary>
        /// Milliseconds since the last tick; the value is kept while the clock is paused.
        /// </summary>
        static double timer = 0;

        public static void Update(GameTime gameTime)
        {
            //Update the timer.
            if (GameStates.gs == GameStates.GameState.Active && !ActiveGame.EndRound)
            {
                timer += gameTime.ElapsedGameTime.TotalMilliseconds;
                if (timer > 1000) //1 second has passed
                {
                    // Setting this to 0 drops the overshoot: 1016 ms becomes 0, not 16, so each
                    // tick takes slightly more than 1000 ms of game time.
                    timer = 0;

                    switch (GameStates.gm)
                    {
                        case GameStates.GameMode.Arcade: //Countdown
                            ActiveGame.TimeLeft--;
                            if (ActiveGame.TimeLeft <= 0)
                            {
                                GameStates.gs = GameStates.GameState.EndGame;
                            }
                            break;
                        case GameStates.GameMode.Speed: //Count Up
                            ActiveGame.TimeLeft++;
                            break;
                    }


                }
            }
        }
    }
}
