// Stand-in for Microsoft.Xna.Framework.Graphics (XNA Framework 3.1): draws no pixels. SpriteBatch
// records what is drawn, so that the pad script's "show" can print it; a font measures every
// character as one fixed-size cell.
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Xna.Framework.Graphics
{
    public struct Color
    {
        public byte R, G, B, A;

        private Color(byte r, byte g, byte b)
        {
            R = r;
            G = g;
            B = b;
            A = 255;
        }

        public static Color White { get { return new Color(255, 255, 255); } }
        public static Color Black { get { return new Color(0, 0, 0); } }
        public static Color Yellow { get { return new Color(255, 255, 0); } }
        public static Color Lime { get { return new Color(0, 255, 0); } }
        public static Color Red { get { return new Color(255, 0, 0); } }
        public static Color DimGray { get { return new Color(105, 105, 105); } }
    }

    public enum SurfaceFormat { Color }

    public class GraphicsDevice
    {
        /// <summary>
        /// Clear and SetRenderTarget do nothing here, whereas XNA clears the back buffer and sends
        /// drawing to the render target.
        /// </summary>
        public void Clear(Color color) { }

        public void SetRenderTarget(int renderTargetIndex, RenderTarget2D renderTarget) { }
    }

    public class Texture2D
    {
        public string Name { get; set; }
        public int Width { get; private set; }
        public int Height { get; private set; }

        internal Texture2D(string name, int width, int height)
        {
            Name = name;
            Width = width;
            Height = height;
        }
    }

    public class RenderTarget2D
    {
        private readonly int width, height;

        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels, SurfaceFormat format)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Each call gives a new blank texture of the target's size named RenderTarget2D, which is
        /// how SpriteBatch records it; in XNA the texture holds what was drawn to the target.
        /// </summary>
        public Texture2D GetTexture()
        {
            return new Texture2D("RenderTarget2D", width, height);
        }
    }

    /// <summary>
    /// A font whose characters are all one cell of CellWidth by LineSpacing pixels.
    /// </summary>
    public class SpriteFont
    {
        internal const int CellWidth = 16;

        public int LineSpacing { get { return 32; } }

        internal SpriteFont() { }

        /// <summary>
        /// Width is the longest line's length times 16 and height the line count times 32, so
        /// "ab\ncde" measures 48 by 64; XNA uses each glyph's own width and spacing.
        /// </summary>
        public Vector2 MeasureString(string text)
        {
            string[] lines = text.Split('\n');
            int longest = 0;
            foreach (string line in lines)
                longest = System.Math.Max(longest, line.Length);
            return new Vector2(longest * CellWidth, lines.Length * LineSpacing);
        }
    }

    public class SpriteBatch
    {
        private static List<string> drawn = new List<string>();
        private static HashSet<string> seen = new HashSet<string>();

        public SpriteBatch(GraphicsDevice graphicsDevice) { }

        public void Begin() { }
        public void End() { }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
            Record("image " + destinationRectangle.X + "," + destinationRectangle.Y + " " + texture.Name);
        }

        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            Record("image " + (int)position.X + "," + (int)position.Y + " " + texture.Name);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            Record("text " + (int)position.X + "," + (int)position.Y + " " + text.Replace("\n", "\\n"));
        }

        private static void Record(string line)
        {
            if (seen.Add(line))
                drawn.Add(line);
        }

        /// <summary>
        /// Writes each line drawn since the last call once, in the order first drawn.
        /// </summary>
        internal static void Show(TextWriter writer)
        {
            foreach (string line in drawn)
                writer.WriteLine(line);
            drawn.Clear();
            seen.Clear();
        }
    }

    public class BasicEffect
    {
        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }
        public Texture2D Texture { get; set; }
        public bool TextureEnabled { get; set; }

        public void EnableDefaultLighting() { }
    }

    public class ModelMesh
    {
        public string Name { get; internal set; }
        public BoundingSphere BoundingSphere { get; internal set; }
        public List<BasicEffect> Effects { get; private set; }

        internal ModelMesh()
        {
            Effects = new List<BasicEffect>();
        }

        public void Draw() { }
    }

    /// <summary>
    /// A model as loaded from a placeholder file: a blank model has no meshes.
    /// </summary>
    public class Model
    {
        public List<ModelMesh> Meshes { get; private set; }
        public object Tag { get; set; }

        internal Model()
        {
            Meshes = new List<ModelMesh>();
        }
    }
}
