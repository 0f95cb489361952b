/*
 * Shows a full-screen image chosen from the current game mode and card type, with a prompt to
 * skip, before a round starts. A press of A followed by its release moves the game to the NewRound
 * state. img is static but is first set by the constructor, and Update sets it again every frame.
 * Draw shows nothing while img is null.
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
    public class IdiotScreen 
    {
        public static Texture2D img;
        private static GameStates.ButtonPressed bp = GameStates.ButtonPressed.None;
        public static int CurrentImage = 0;

        public IdiotScreen() 
        {
            SetImage();
        }

        /// <summary>
        /// Only three mode and card type pairs have an image. For Speed with Trivia, img keeps
        /// whatever it held before, possibly null.
        /// </summary>
        private static void SetImage()
        {
            if (GameStates.gm == GameStates.GameMode.Arcade && GameStates.ct == GameStates.CardType.Trivia)
                img = GameMain.Main.Content.Load<Texture2D>("Images\\ArcadeTrivia");
            else if (GameStates.gm == GameStates.GameMode.Arcade && GameStates.ct == GameStates.CardType.Classic)
                img = GameMain.Main.Content.Load<Texture2D>("Images\\ArcadeClassic");
            else if (GameStates.gm == GameStates.GameMode.Speed && GameStates.ct == GameStates.CardType.Classic)
                img = GameMain.Main.Content.Load<Texture2D>("Images\\SpeedClassic");
        }

        public static void Update()
        {
            SetImage();
            GamePadState gp = GamePad.GetState(GameMain.GamerIndex);// Use this controller only
            GamePadButtons gpb = gp.Buttons;

            // The state changes only on the release after a press was seen, so one press triggers
            // one change.
            if (gpb.A == ButtonState.Pressed &&
                    bp == GameStates.ButtonPressed.None)
                    bp = GameStates.ButtonPressed.A;

            if (GamePad.GetState(GameMain.GamerIndex).Buttons.A == ButtonState.Released &&
                    bp == GameStates.ButtonPressed.A)
            {
                bp = GameStates.ButtonPressed.None;
                GameStates.gs = GameStates.GameState.NewRound;
            }
        }

        public static void Draw()
        {
            if (img != null)
            {
                Drawing.DrawBackgroundImage(img, new Point(0, 0));
                Drawing.DrawImage("Images\\A", new Point(GameMain.CenterScreen.X + 210, GameMain.WinHeight - 75), 50, 50);
                Drawing.DrawText(" to Skip", new Point(GameMain.CenterScreen.X + 275, GameMain.WinHeight - 85), "Fonts\\lin36", Color.Lime);
            }
        }

    }//ENDClass
}//ENDNamespace
