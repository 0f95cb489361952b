// Stand-in for Microsoft.Xna.Framework.Storage (XNA Framework 3.1): one storage device, whose
// containers are folders under RootFolder on this machine.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        /// <summary>
        /// The folder that holds the containers; a test can point it at a temporary folder.
        /// </summary>
        internal static string RootFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "SavedGames");

        internal StorageDevice() { }

        public bool IsConnected { get { return true; } }

        public StorageContainer OpenContainer(string titleName)
        {
            return new StorageContainer(this, Directory.CreateDirectory(Path.Combine(RootFolder, titleName)).FullName);
        }
    }

    public class StorageContainer
    {
        public StorageDevice StorageDevice { get; private set; }
        public string Path { get; private set; }

        internal StorageContainer(StorageDevice device, string path)
        {
            StorageDevice = device;
            Path = path;
        }

        /// <summary>
        /// The program's folder.
        /// </summary>
        public static string TitleLocation { get { return AppContext.BaseDirectory; } }
    }
}
