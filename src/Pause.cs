/*
 * Runs only while GameMain.Paused is set in the Active state; GameMain draws the round's HUD first
 * and this screen over it. A press latch in bp makes each button act once and blocks every other
 * button until the held one is released. ps is never reset here, so a new pause opens on the last
 * choice made.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace reTension
{
    /// <summary>
    /// Pause screen over a round: the round and its clock stand still. Up and down pick Resume or
    /// Quit; A, on release, resumes the round or returns to the menu.
    /// </summary>
    public class Pause
    {
        public enum pauseState
        {
            Resume,
            Quit
        }

        public static pauseState ps = pauseState.Resume;
        private static GameStates.ButtonPressed bp = GameStates.ButtonPressed.None;

        public static void Update()
        {
            GamePadState gp = GamePad.GetState(GameMain.GamerIndex);// Use this controller only

            // While a button is latched, the other buttons are ignored: holding Up and then
            // pressing A does nothing until Up is released.
            if (bp == GameStates.ButtonPressed.None)
            {
                // Up is checked before Down and A, so it wins when several are pressed in the same
                // frame.
                if (gp.IsButtonDown(Buttons.DPadUp))
                {
                    bp = GameStates.ButtonPressed.Up;
                    ps = pauseState.Resume;
                    GameMain.soundBank.PlayCue("CardSelect");
                }
                else if (gp.IsButtonDown(Buttons.DPadDown))
                {
                    bp = GameStates.ButtonPressed.Down;
                    ps = pauseState.Quit;
                    GameMain.soundBank.PlayCue("CardSelect");
                }
                else if (gp.IsButtonDown(Buttons.A))
                {
                    bp = GameStates.ButtonPressed.A;
                }
            }
            else if (bp == GameStates.ButtonPressed.A && gp.IsButtonUp(Buttons.A))
            {
                // Paused is cleared for both choices; Quit also hands over to EndGame.ReadyMenu to
                // go back to the menu.
                bp = GameStates.ButtonPressed.None;
                GameMain.Paused = false;
                if (ps == pauseState.Quit)
                {
                    EndGame.ReadyMenu();
                }
            }
            else if ((bp == GameStates.ButtonPressed.Up && gp.IsButtonUp(Buttons.DPadUp)) ||
                     (bp == GameStates.ButtonPressed.Down && gp.IsButtonUp(Buttons.DPadDown)))
            {
                bp = GameStates.ButtonPressed.None;
            }
        }

        public static void Draw()
        {
            Drawing.DrawImage("Images\\Blackout", new Point(0, 0), GameMain.WinWidth, GameMain.WinHeight);
            Drawing.DrawTextCenter("Paused", "Fonts\\lin72", Color.Yellow, 150);
            // The ring sits 10 pixels above the chosen word's row, 320 or 400, and its 240 width
            // is centred on the screen.
            Drawing.DrawImage("Images\\ring", new Point(GameMain.CenterScreen.X - 120, ps == pauseState.Resume ? 310 : 390), 240, 80);
            Drawing.DrawTextCenter("Resume", "Fonts\\lin48", Color.White, 320);
            Drawing.DrawTextCenter("Quit", "Fonts\\lin48", Color.White, 400);
        }

    }//ENDClass
}//ENDNamespace
