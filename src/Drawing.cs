using System;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace reTension
{
    /// <summary>
    /// Sprite helpers for the screens: text and images by asset name, drawn with the game's sprite
    /// batch between its Begin and End.
    /// </summary>
    public class Drawing
    {
        public static SpriteBatch spriteBatch;
        /// <summary>
        /// Size of a card face that text is rendered onto.
        /// </summary>
        private const int FaceWidth = 256, FaceHeight = 356;

        private static Texture2D Image(string asset)
        {
            return GameMain.Main.Content.Load<Texture2D>(asset);
        }

        private static SpriteFont Font(string font)
        {
            return GameMain.Main.Content.Load<SpriteFont>(font);
        }

        public static void DrawText(string text, Point position, string font, Color color)
        {
            spriteBatch.DrawString(Font(font), text, new Vector2(position.X, position.Y), color);
        }

        /// <summary>
        /// Draws the text in the middle of the screen.
        /// </summary>
        public static void DrawTextCenter(string text, string font, Color color)
        {
            DrawTextCenter(text, font, color, (GameMain.WinHeight - (int)Font(font).MeasureString(text).Y) / 2);
        }

        /// <summary>
        /// Draws the text centred across the screen at height y.
        /// </summary>
        public static void DrawTextCenter(string text, string font, Color color, int y)
        {
            DrawText(text, new Point((GameMain.WinWidth - (int)Font(font).MeasureString(text).X) / 2, y), font, color);
        }

        public static void DrawImage(string asset, Point position)
        {
            DrawImage(Image(asset), position);
        }

        public static void DrawImage(string asset, Point position, int width, int height)
        {
            spriteBatch.Draw(Image(asset), new Rectangle(position.X, position.Y, width, height), Color.White);
        }

        public static void DrawImage(Texture2D image, Point position)
        {
            spriteBatch.Draw(image, new Vector2(position.X, position.Y), Color.White);
        }

        public static void DrawImageCenter(string asset)
        {
            Texture2D image = Image(asset);
            DrawImage(image, new Point((GameMain.WinWidth - image.Width) / 2, (GameMain.WinHeight - image.Height) / 2));
        }

        /// <summary>
        /// Stretches the image over the whole screen from position.
        /// </summary>
        public static void DrawBackgroundImage(Texture2D image, Point position)
        {
            spriteBatch.Draw(image, new Rectangle(position.X, position.Y, GameMain.WinWidth, GameMain.WinHeight), Color.White);
        }

        /// <summary>
        /// Renders the text onto a new card-sized texture and gives it to the card as its face. With
        /// wrap set, the text is first broken into lines that fit the face.
        /// </summary>
        public static void DrawTextOnTexture(string text, Card card, string font, Color color, bool wrap)
        {
            GraphicsDevice device = GameMain.Main.GraphicsDevice;
            RenderTarget2D target = new RenderTarget2D(device, FaceWidth, FaceHeight, 1, SurfaceFormat.Color);
            if (wrap)
            {
                text = WrapText(text, FaceWidth, FaceHeight);
            }
            Vector2 size = Font(font).MeasureString(text);
            device.SetRenderTarget(0, target);
            device.Clear(Color.White);
            spriteBatch.Begin();
            spriteBatch.DrawString(Font(font), text, new Vector2((FaceWidth - size.X) / 2, (FaceHeight - size.Y) / 2), color);
            spriteBatch.End();
            device.SetRenderTarget(0, null);
            card.FaceTexture = target.GetTexture();
        }

        /// <summary>
        /// Breaks the text at spaces into lines no wider than width, measured with the game's font;
        /// lines that would go below height are left out. A line break already in the text is kept.
        /// </summary>
        public static string WrapText(string text, int width, int height)
        {
            StringBuilder wrapped = new StringBuilder();
            int lines = 0;
            foreach (string paragraph in text.Split('\n'))
            {
                string line = "";
                foreach (string word in paragraph.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (line.Length > 0 && GameMain.sf.MeasureString(line + " " + word).X > width)
                    {
                        if (!AddLine(wrapped, line, ref lines, height))
                        {
                            return wrapped.ToString();
                        }
                        line = word;
                    }
                    else
                    {
                        line = line.Length > 0 ? line + " " + word : word;
                    }
                }
                if (!AddLine(wrapped, line, ref lines, height))
                {
                    break;
                }
            }
            return wrapped.ToString();
        }

        /// <summary>
        /// Adds a line unless it would go below height.
        /// </summary>
        private static bool AddLine(StringBuilder wrapped, string line, ref int lines, int height)
        {
            if ((lines + 1) * GameMain.sf.LineSpacing > height)
            {
                return false;
            }
            if (lines++ > 0)
            {
                wrapped.Append('\n');
            }
            wrapped.Append(line);
            return true;
        }

    }//ENDClass
}//ENDNamespace
