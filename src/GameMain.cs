/*
 * Builds the game, loads the content every screen shares, then each frame runs the screen named by
 * GameStates.gs in both Update and Draw. Screens talk through the static fields here: round index,
 * scores, textures, the pause flag and the save container. Draw wraps every screen in one sprite
 * batch Begin and End, so screen Draw methods only add sprites. Saving needs GetSavePath first;
 * its callback, OpenContainer, sets container, which the score file path in XML is built on.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace reTension
{
    /// <summary>
    /// The running game: loads what the screens need and runs the screen of GameStates.gs each
    /// frame.
    /// </summary>
    public class GameMain : Game
    {
        /// <summary>
        /// Set in the constructor; Card, Drawing and the screens reach Content and GraphicsDevice
        /// through it, so the game must be constructed before they run.
        /// </summary>
        public static GameMain Main;
        public static PlayerIndex GamerIndex = PlayerIndex.One;
        public static int WinWidth = 1280;
        public static int WinHeight = 720;
        /// <summary>
        /// Worked out once from the starting size, 640, 360; later changes to WinWidth or WinHeight
        /// do not move it.
        /// </summary>
        public static Point CenterScreen = new Point(WinWidth / 2, WinHeight / 2);
        public static string currentVersion = "v1.0";

        private static AudioEngine audioEngine;
        private static WaveBank waveBank;
        public static SoundBank soundBank;
        /// <summary>
        /// lin36, the font that EndGame measures its figures with.
        /// </summary>
        public static SpriteFont sf;

        /// <summary>
        /// Zero-based; XML.GetMatches uses it to pick the trivia Category, and EndRoundScreen
        /// raises it by one per round.
        /// </summary>
        public static int currentRound = 0;
        /// <summary>
        /// Rows and columns of each round's grid; -1, -1 is the skill's trivia grid.
        /// </summary>
        public static int[,] RowCol;
        public static string[] RoundQuestions;
        public static string[] RoundAnswers;
        /// <summary>
        /// One trivia category per round, in round order.
        /// </summary>
        public static string[] Categories;
        public static Texture2D[] cardBacks;
        public static Texture2D[] Backgrounds;
        public static Texture2D CurrentBackground;
        public static ActiveGame activeGame;

        /// <summary>
        /// Running total over the whole game; EndRoundScreen shows a round's share by subtracting
        /// the score recorded when it began.
        /// </summary>
        public static int GameScore = 0;
        public static int BonusScore = 0;
        public static int FinalScore = 0;
        /// <summary>
        /// Read only in the Active state, where it decides between Pause.Update and the round's own
        /// update.
        /// </summary>
        public static bool Paused = false;
        /// <summary>
        /// Set when a purchase is asked for by a gamer who may not buy; the alert is shown once.
        /// </summary>
        public static bool NoRightsAlert = false;
        public static bool ShowControls = false;

        /// <summary>
        /// Null until the player picks a device and OpenContainer runs; XML builds the high-score
        /// file path from its Path.
        /// </summary>
        public static StorageContainer container;
        /// <summary>
        /// Every saved high score; null until XML.LoadHighScores reads them.
        /// </summary>
        public static XDocument HighScores;

        public GameMain()
        {
            Main = this;
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            Drawing.spriteBatch = new SpriteBatch(GraphicsDevice);
            sf = Content.Load<SpriteFont>("Fonts\\lin36");
            ResetSound();
            cardBacks = new Texture2D[]
                    {
                        Content.Load<Texture2D>("CardBacks\\back1"),
                        Content.Load<Texture2D>("CardBacks\\back2"),
                        Content.Load<Texture2D>("CardBacks\\back3")
                    };
            Backgrounds = new Texture2D[]
                    {
                        Content.Load<Texture2D>("Backgrounds\\background1"),
                        Content.Load<Texture2D>("Backgrounds\\background2"),
                        Content.Load<Texture2D>("Backgrounds\\background3")
                    };
            // Trivia.xml is read here once for the category names; each round's pairs are read
            // later by XML.GetMatches.
            Categories = XML.GetCategories();
            new Splash();
            new Menu();
            activeGame = new ActiveGame();
        }

        /// <summary>
        /// Starts the sound afresh: the XACT engine and its wave and sound banks.
        /// </summary>
        public void ResetSound()
        {
            // The paths are relative to the program's folder; calling this again replaces all
            // three, and later cues play from the new soundBank.
            audioEngine = new AudioEngine("Content\\Audio\\Sounds.xgs");
            waveBank = new WaveBank(audioEngine, "Content\\Audio\\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, "Content\\Audio\\Sound Bank.xsb");
        }

        protected override void Update(GameTime gameTime)
        {
            // The box is shown on a frame when the Guide is closed, and the flag is cleared first
            // so it is asked for only once.
            if (NoRightsAlert && !Guide.IsVisible)
            {
                NoRightsAlert = false;
                Guide.BeginShowMessageBox(GamerIndex, "Unlock Full Game",
                    "Sign in to Xbox LIVE with a profile that may buy content to unlock the full game.",
                    new string[] { "OK" }, 0, MessageBoxIcon.Alert, null, null);
            }

            switch (GameStates.gs)
            {
                case GameStates.GameState.Splash:
                    Splash.Update();
                    break;
                case GameStates.GameState.Menu:
                    Menu.Update();
                    break;
                case GameStates.GameState.Idiot:
                    IdiotScreen.Update();
                    break;
                case GameStates.GameState.NewRound:
                    NewRound.Update();
                    break;
                case GameStates.GameState.Active:
                    // While paused only Pause.Update runs, so the round's update, card building
                    // and Time.Update are skipped and its clock does not move.
                    if (Paused)
                    {
                        Pause.Update();
                    }
                    else
                    {
                        // Time.Update is the one step given gameTime and comes after the round's
                        // update and BuildCards.
                        activeGame.Update();
                        activeGame.BuildCards();
                        Time.Update(gameTime);
                    }
                    break;
                case GameStates.GameState.EndRound:
                    EndRoundScreen.Update();
                    break;
                case GameStates.GameState.EndGame:
                    EndGame.Update();
                    break;
            }
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            Drawing.spriteBatch.Begin();
            switch (GameStates.gs)
            {
                case GameStates.GameState.Splash:
                    Splash.Draw();
                    break;
                case GameStates.GameState.Menu:
                    Menu.Draw();
                    // Drawn after the menu so the controls image lies on top of it.
                    if (ShowControls)
                    {
                        Drawing.DrawImageCenter("Images\\Controls");
                    }
                    break;
                case GameStates.GameState.Idiot:
                    IdiotScreen.Draw();
                    break;
                case GameStates.GameState.NewRound:
                    NewRound.Draw();
                    break;
                case GameStates.GameState.Active:
                    activeGame.DrawHud();
                    // Drawn after the HUD so the pause blackout covers it.
                    if (Paused)
                    {
                        Pause.Draw();
                    }
                    break;
                case GameStates.GameState.EndRound:
                    EndRoundScreen.Draw();
                    break;
                case GameStates.GameState.EndGame:
                    EndGame.Draw();
                    break;
            }
            Drawing.spriteBatch.End();
        }

        /// <summary>
        /// Asks the player for the storage device; the container is opened when it is chosen.
        /// </summary>
        public static void GetSavePath()
        {
            // Does nothing while the Guide is open, so a caller must try again later; the selector
            // returns at once and OpenContainer runs when a device is chosen.
            if (!Guide.IsVisible)
            {
                Guide.BeginShowStorageDeviceSelector(new AsyncCallback(OpenContainer), null);
            }
        }

        /// <summary>
        /// Opens the save container on the chosen device and reads the saved settings, if any.
        /// </summary>
        private static void OpenContainer(IAsyncResult result)
        {
            // A null device, as when the player backs out, leaves container as it was.
            StorageDevice device = Guide.EndShowStorageDeviceSelector(result);
            if (device != null && device.IsConnected)
            {
                container = device.OpenContainer("SavedGame");
                string config = Path.Combine(container.Path, "config.xml");
                if (File.Exists(config))
                {
                    // The explicit bool conversion needs the AllowInsaneMode element to be
                    // present; UnlockInsane is called even when the value read is false.
                    Unlockables.AllowInsaneMode = (bool)XDocument.Load(config).Root.Element("AllowInsaneMode");
                    Menu.UnlockInsane();
                }
            }
        }

        /// <summary>
        /// Saves the settings that are kept between games.
        /// </summary>
        public static void CreateConfig(string path)
        {
            // Writes the same Config and AllowInsaneMode shape that OpenContainer reads back,
            // replacing any file at path.
            new XDocument(new XElement("Config",
                new XElement("AllowInsaneMode", Unlockables.AllowInsaneMode))).Save(path);
        }

    }//ENDClass
}//ENDNamespace
