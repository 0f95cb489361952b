/*
 * Shows a splash image with a prompt to continue, and moves to the Menu state once delay is at or
 * below 0. Images is static but filled by the constructor, so an instance must exist before Draw,
 * and CurrentImage must index that one-image array. Update sets delay to 0 when A or Start is
 * released after a press, which skips to the menu.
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
    public class Splash
    {
        private static GameStates.ButtonPressed bp = GameStates.ButtonPressed.None;
        /// <summary>
        /// delay starts at 200, and Update changes it only by setting it to 0.
        /// </summary>
        public static int CurrentImage = 0, delay = 200;
        public static Texture2D[] Images;

        public Splash()
        {
            Images = new Texture2D[]
                    {
                        GameMain.Main.Content.Load<Texture2D>("Images\\logoSplash") 
                    };
        }

        public static void Update()
        {
            GamePadState gp = GamePad.GetState(GameMain.GamerIndex);// Use this controller only
            GamePadButtons gpb = gp.Buttons;

            // A and Start share one bp flag, so while one is held the other's press is ignored
            // until it is released.
            if (gpb.A == ButtonState.Pressed &&
                    bp == GameStates.ButtonPressed.None)
                bp = GameStates.ButtonPressed.A;

            gp = GamePad.GetState(GameMain.GamerIndex);// Use this controller only
            gpb = gp.Buttons;
            if (gpb.A == ButtonState.Released &&
                    bp == GameStates.ButtonPressed.A)
            {
                bp = GameStates.ButtonPressed.None;
                delay = 0;
            }

            gp = GamePad.GetState(GameMain.GamerIndex);// Use this controller only
            gpb = gp.Buttons;
            if (gpb.Start == ButtonState.Pressed &&
                    bp == GameStates.ButtonPressed.None)
                bp = GameStates.ButtonPressed.Start;

            if (GamePad.GetState(GameMain.GamerIndex).Buttons.Start == ButtonState.Released &&
                    bp == GameStates.ButtonPressed.Start)
            {
                bp = GameStates.ButtonPressed.None;
                delay = 0;
            }

            // The check runs every call, so any delay at or below 0 switches to the menu on that
            // same call.
            if (delay <= 0)
                GameStates.gs = GameStates.GameState.Menu;
        }

        public static void Draw()
        {
            Drawing.DrawBackgroundImage( Images[CurrentImage], new Point(0, 0) );
            Drawing.DrawImage("Images\\A", new Point(GameMain.CenterScreen.X + 210, GameMain.WinHeight - 75), 50, 50);
            Drawing.DrawText(" to Continue", new Point(GameMain.CenterScreen.X + 275, GameMain.WinHeight - 85), "Fonts\\lin36", Color.Lime);
        }

    }//ENDClass
}//ENDNamespace
