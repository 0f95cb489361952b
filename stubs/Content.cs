// Stand-in for Microsoft.Xna.Framework.Content (XNA Framework 3.1): finds Content/<name>.xnb below
// the program's folder, names matched without regard to case and with \ or /, and gives a blank
// texture, font or model for it (the art files here are empty placeholders).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message) : base(message) { }
    }

    public class ContentManager
    {
        private readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

        public string RootDirectory { get; set; }

        internal ContentManager()
        {
            RootDirectory = "";
        }

        public T Load<T>(string assetName)
        {
            string key = assetName.Replace('\\', '/').ToLowerInvariant();
            object asset;
            if (!loaded.TryGetValue(key, out asset))
            {
                if (FindFile(Path.Combine(AppContext.BaseDirectory, RootDirectory), key + ".xnb") == null)
                    throw new ContentLoadException("Error loading \"" + assetName + "\". File not found.");
                if (typeof(T) == typeof(Texture2D))
                    asset = new Texture2D(assetName, 0, 0);
                else if (typeof(T) == typeof(SpriteFont))
                    asset = new SpriteFont();
                else
                    asset = new Model();
                loaded[key] = asset;
            }
            return (T)asset;
        }

        /// <summary>
        /// Follows the path one folder at a time, matching each name without regard to case.
        /// </summary>
        internal static string FindFile(string folder, string path)
        {
            foreach (string part in path.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!Directory.Exists(folder))
                    return null;
                folder = Directory.EnumerateFileSystemEntries(folder)
                    .FirstOrDefault(entry => string.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase));
                if (folder == null)
                    return null;
            }
            return File.Exists(folder) ? folder : null;
        }
    }
}
