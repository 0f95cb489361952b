using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using reTension;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Plays the game as a player would: a fresh game reads the lines of a pad script, which are
    /// made one at a time, so a line can depend on what the game shows by then.
    /// </summary>
    static class Pad
    {
        /// <summary>
        /// The lines from the splash screen to the open Play card: A past the splash, A on Play
        /// asks for the storage device, A again turns the card over.
        /// </summary>
        public static readonly string[] ToPlayCard = { "A", "wait 5", "A", "A", "wait 40" };

        /// <summary>
        /// Starts the game with everything as at program start and plays the script; returns what
        /// was printed. Saved games go to saves, a new folder unless given.
        /// </summary>
        public static string Play(IEnumerable<string> script, string saves = null)
        {
            foreach (KeyValuePair<FieldInfo, object> field in start)
                field.Key.SetValue(null, Copy(field.Value));
            StorageDevice.RootFolder = saves ?? NewFolder();
            TextReader input = Console.In;
            TextWriter output = Console.Out;
            StringWriter printed = new StringWriter();
            try
            {
                Console.SetIn(new LineReader(script.GetEnumerator()));
                Console.SetOut(printed);
                using (GameMain game = new GameMain())
                {
                    game.Run();
                }
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(output);
            }
            return printed.ToString();
        }

        private static readonly Dictionary<FieldInfo, object> start = new Dictionary<FieldInfo, object>();

        /// <summary>
        /// Keeps the static state of the game and the stand-in as the program starts with it,
        /// before any test runs.
        /// </summary>
        [ModuleInitializer]
        internal static void KeepStartState()
        {
            if (Directory.Exists(Path.Combine(AppContext.BaseDirectory, "saves")))
                Directory.Delete(Path.Combine(AppContext.BaseDirectory, "saves"), true);
            foreach (Type type in typeof(GameMain).Assembly.GetTypes().Concat(typeof(Game).Assembly.GetTypes()))
            {
                if (type.ContainsGenericParameters)
                    continue;
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsLiteral && !field.IsInitOnly)
                        start[field] = Copy(field.GetValue(null));
                }
            }
        }

        /// <summary>
        /// A fresh copy of an array, a fresh empty collection; other values as they are.
        /// </summary>
        private static object Copy(object value)
        {
            if (value is Array)
                return ((Array)value).Clone();
            if (value is System.Collections.ICollection)
                return Activator.CreateInstance(value.GetType());
            return value;
        }

        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "saves", Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>
        /// Moves the highlight to the card at index and turns it over.
        /// </summary>
        public static IEnumerable<string> Pick(int index)
        {
            int columns = ActiveGame.ColumnCount;
            int dx = index % columns - ActiveGame.HighlightIndex % columns;
            int dy = index / columns - ActiveGame.HighlightIndex / columns;
            for (int i = 0; i < Math.Abs(dx); i++)
                yield return dx > 0 ? "DPadRight" : "DPadLeft";
            for (int i = 0; i < Math.Abs(dy); i++)
                yield return dy > 0 ? "DPadDown" : "DPadUp";
            yield return "A";
        }

        /// <summary>
        /// Picks both cards of every pair left in the round, reading where they lie.
        /// </summary>
        public static IEnumerable<string> MatchAll()
        {
            int first;
            while ((first = Array.FindIndex(ActiveGame.cards, card => !card.isMatched && !card.isWild)) >= 0)
            {
                Card card = ActiveGame.cards[first];
                int second = Array.FindIndex(ActiveGame.cards, other => other != card && other.TextIndex == card.TextIndex);
                foreach (string line in Pick(first).Concat(Pick(second)))
                    yield return line;
            }
        }

        private class LineReader : TextReader
        {
            private readonly IEnumerator<string> lines;

            public LineReader(IEnumerator<string> lines) { this.lines = lines; }

            public override string ReadLine() { return lines.MoveNext() ? lines.Current : null; }
        }
    }
}
