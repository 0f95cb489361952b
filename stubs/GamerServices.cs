// Stand-in for Microsoft.Xna.Framework.GamerServices (XNA Framework 3.1): the Xbox Guide and the
// signed-in gamers. The game is a trial (unpaid) unless a test sets SimulateTrialMode to false.
// Player one is signed in locally, not to Xbox LIVE, so nobody may buy. The keyboard and the
// message box print their prompt to standard output; the keyboard takes its text from the next
// line of the pad script. The storage device selector gives the one device there is.
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon { None, Error, Warning, Alert }

    public static class Guide
    {
        private static GuideResult keyboard;

        public static bool SimulateTrialMode { get; set; } = true;

        public static bool IsTrialMode { get { return SimulateTrialMode; } }

        public static bool IsVisible { get { return KeyboardOpen; } }

        internal static bool KeyboardOpen { get { return keyboard != null; } }

        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description,
            string defaultText, AsyncCallback callback, object state)
        {
            Console.WriteLine("keyboard: " + title + " - " + description + " [" + defaultText + "]");
            keyboard = new GuideResult(state, callback);
            return keyboard;
        }

        /// <summary>
        /// The player typed text and closed the keyboard.
        /// </summary>
        internal static void Type(string text)
        {
            GuideResult result = keyboard;
            keyboard = null;
            result.Complete(text);
        }

        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return (string)((GuideResult)result).Value;
        }

        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text,
            IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine("message box: " + title + " - " + text + " [" + string.Join("|", buttons) + "]");
            GuideResult result = new GuideResult(state, callback);
            result.Complete(null);
            return result;
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("marketplace: opened");
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            GuideResult result = new GuideResult(state, callback);
            result.Complete(new StorageDevice());
            return result;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return (StorageDevice)((GuideResult)result).Value;
        }
    }

    internal class GuideResult : IAsyncResult
    {
        private readonly AsyncCallback callback;
        private readonly ManualResetEvent done = new ManualResetEvent(false);

        internal object Value;

        internal GuideResult(object state, AsyncCallback callback)
        {
            AsyncState = state;
            this.callback = callback;
        }

        internal void Complete(object value)
        {
            Value = value;
            IsCompleted = true;
            done.Set();
            if (callback != null)
                callback(this);
        }

        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle { get { return done; } }
        public bool CompletedSynchronously { get { return false; } }
        public bool IsCompleted { get; private set; }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get { return false; } }
    }

    public class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();

        public string Gamertag { get; internal set; }
    }

    /// <summary>
    /// Player one's profile, signed in on this machine only.
    /// </summary>
    public class SignedInGamer : Gamer
    {
        public bool IsSignedInToLive { get { return false; } }
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class SignedInGamerCollection
    {
        private readonly SignedInGamer playerOne = new SignedInGamer { Gamertag = "Player One" };

        public SignedInGamer this[PlayerIndex index]
        {
            get { return index == PlayerIndex.One ? playerOne : null; }
        }
    }
}
