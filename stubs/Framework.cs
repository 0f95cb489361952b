// Stand-in for Microsoft.Xna.Framework (XNA Framework 3.1): the game loop, driven by a pad script
// on standard input, and the math types that the game calls, handed on to System.Numerics.
using System;
using System.IO;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    public enum PlayerIndex { One, Two, Three, Four }

    /// <summary>
    /// Runs Initialize, LoadContent, then one Update and one Draw a frame. Each frame is 1/60 s of
    /// game time. The frames follow the script read from standard input, line by line: a line of
    /// button names holds them down for one frame, then lets them up for one frame; "wait N" runs N
    /// frames with nothing pressed; "show" prints what was drawn since the last "show"; "#" starts
    /// a comment; while the Guide's keyboard is open, the next line is the text typed. The run ends
    /// when the input ends or the game exits.
    /// </summary>
    public class Game : IDisposable
    {
        private static readonly TimeSpan FrameTime = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
        private readonly GameTime gameTime = new GameTime();
        private bool exiting;

        public ContentManager Content { get; private set; }
        public GraphicsDevice GraphicsDevice { get; private set; }

        public Game()
        {
            Content = new ContentManager();
            GraphicsDevice = new GraphicsDevice();
        }

        protected virtual void Initialize() { }
        protected virtual void LoadContent() { }
        protected virtual void Update(GameTime gameTime) { }
        protected virtual void Draw(GameTime gameTime) { }

        public void Exit()
        {
            exiting = true;
        }

        public void Run()
        {
            Initialize();
            // LoadContent is called here by Run right after Initialize, and the base Initialize is
            // empty; in XNA the base Initialize is what calls LoadContent, so here LoadContent
            // runs even when an Initialize override never calls base.Initialize.
            LoadContent();
            string line;
            while (!exiting && (line = Console.In.ReadLine()) != null)
            {
                if (Guide.KeyboardOpen)
                {
                    Guide.Type(line);
                    continue;
                }
                int comment = line.IndexOf('#');
                string[] words = (comment < 0 ? line : line.Substring(0, comment))
                    .Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                if (words[0] == "show")
                {
                    SpriteBatch.Show(Console.Out);
                }
                else if (words[0] == "wait")
                {
                    int frames;
                    if (words.Length < 2 || !int.TryParse(words[1], out frames))
                        frames = 1;
                    for (int i = 0; i < frames && !exiting; i++)
                        Frame();
                }
                else
                {
                    Buttons down = 0;
                    foreach (string word in words)
                    {
                        Buttons button;
                        if (Enum.TryParse(word, out button))
                            down |= button;
                        else
                            Console.Error.WriteLine("pad script: no button named " + word);
                    }
                    GamePad.Down = down;
                    Frame();
                    GamePad.Down = 0;
                    if (!exiting)
                        Frame();
                }
            }
        }

        private void Frame()
        {
            // Time here comes from the frame count alone: each frame adds exactly TicksPerSecond /
            // 60, that is 166666 ticks, and Update and Draw run once a frame however long they
            // take, whereas XNA paces frames by the real clock.
            gameTime.ElapsedGameTime = FrameTime;
            gameTime.TotalGameTime += FrameTime;
            Update(gameTime);
            Draw(gameTime);
        }

        /// <summary>
        /// Dispose releases nothing here; XNA's Game.Dispose frees the game's graphics resources.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>
    /// Only game time is kept here, in whole steps of FrameTime; XNA's GameTime also gives real
    /// time and IsRunningSlowly.
    /// </summary>
    public class GameTime
    {
        public TimeSpan ElapsedGameTime { get; internal set; }
        public TimeSpan TotalGameTime { get; internal set; }
    }

    public struct Point
    {
        public int X, Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Rectangle
    {
        public int X, Y, Width, Height;

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
    }

    public struct Vector2 : IEquatable<Vector2>
    {
        public float X, Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public bool Equals(Vector2 other) { return X == other.X && Y == other.Y; }
        public override bool Equals(object obj) { return obj is Vector2 && Equals((Vector2)obj); }
        public override int GetHashCode() { return HashCode.Combine(X, Y); }
        public static bool operator ==(Vector2 a, Vector2 b) { return a.Equals(b); }
        public static bool operator !=(Vector2 a, Vector2 b) { return !a.Equals(b); }
    }

    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 Up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 Forward { get { return new Vector3(0, 0, -1); } }

        internal System.Numerics.Vector3 N { get { return new System.Numerics.Vector3(X, Y, Z); } }
        internal static Vector3 From(System.Numerics.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        public float Length() { return N.Length(); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return From(a.N + b.N); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return From(a.N - b.N); }
        public static Vector3 operator *(Vector3 a, float s) { return From(a.N * s); }
    }

    public struct Vector4
    {
        public float X, Y, Z, W;

        public static Vector4 Transform(Vector3 position, Matrix matrix)
        {
            System.Numerics.Vector4 v = System.Numerics.Vector4.Transform(position.N, matrix.M);
            return new Vector4 { X = v.X, Y = v.Y, Z = v.Z, W = v.W };
        }
    }

    public struct Matrix
    {
        internal System.Numerics.Matrix4x4 M;

        private Matrix(System.Numerics.Matrix4x4 m) { M = m; }

        public static Matrix CreateScale(float scale) { return new Matrix(System.Numerics.Matrix4x4.CreateScale(scale)); }
        public static Matrix CreateRotationY(float radians) { return new Matrix(System.Numerics.Matrix4x4.CreateRotationY(radians)); }
        public static Matrix CreateRotationZ(float radians) { return new Matrix(System.Numerics.Matrix4x4.CreateRotationZ(radians)); }
        public static Matrix CreateTranslation(Vector3 position) { return new Matrix(System.Numerics.Matrix4x4.CreateTranslation(position.N)); }

        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            return new Matrix(System.Numerics.Matrix4x4.CreateLookAt(cameraPosition.N, cameraTarget.N, cameraUpVector.N));
        }

        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            return new Matrix(System.Numerics.Matrix4x4.CreatePerspectiveFieldOfView(fieldOfView, aspectRatio, nearPlaneDistance, farPlaneDistance));
        }

        public static Matrix operator *(Matrix a, Matrix b) { return new Matrix(a.M * b.M); }
    }

    public struct BoundingSphere
    {
        public Vector3 Center;
        public float Radius;

        public BoundingSphere(Vector3 center, float radius)
        {
            Center = center;
            Radius = radius;
        }

        /// <summary>
        /// The smallest sphere that holds both spheres.
        /// </summary>
        public static BoundingSphere CreateMerged(BoundingSphere original, BoundingSphere additional)
        {
            Vector3 between = additional.Center - original.Center;
            float distance = between.Length();
            if (distance + additional.Radius <= original.Radius)
                return original;
            if (distance + original.Radius <= additional.Radius)
                return additional;
            float radius = (distance + original.Radius + additional.Radius) / 2;
            return new BoundingSphere(original.Center + between * ((radius - original.Radius) / distance), radius);
        }
    }

    public static class MathHelper
    {
        public const float PiOver4 = (float)(Math.PI / 4);
    }
}
