/*
 * Runs the front menu: three 3D cards for playing, viewing scores and quitting, chosen and opened
 * with a gamepad, plus option rows on the play card that StartGame turns into match settings. Each
 * frame Update reads the pad and passes control to CheckMainMenuInput while the cards lie in a
 * row, or to CheckSubMenuInput once one is open, and Draw paints the background, the cards and the
 * open card's contents. All state is static and shared: selectedCard, ms, OptionRow, OptionIndex,
 * OptionMaxIndex and the GameStates.ds button latch. The constructor must run before the first
 * Draw, since it fills the cards array and loads the logo.
 */
#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

#endregion

namespace reTension
{
    /// <summary>
    /// Every member is static, so the constructor fills state that the static Update and Draw read;
    /// it is not tied to one Menu instance.
    /// </summary>
    public class Menu
    {
        /// <summary>
        /// Kept only so DrawBackground can read the logo's width to center it; it is null until a
        /// Menu has been constructed.
        /// </summary>
        private static Texture2D Logo4Menu;
        /// <summary>
        /// Builds the three cards in display order, where index 0 is Play, 1 is Scores and 2 is
        /// Quit, matching img and the switch statements below.
        /// </summary>
        public Menu()
        {
            Menu.Logo4Menu = GameMain.Main.Content.Load<Texture2D>(@"Images\logo"); 
            cards[0] = new Card();
            cards[1] = new Card();
            cards[2] = new Card();
            cards[0].Load(@"Models\Card", 400);
            cards[1].Load(@"Models\Card", 400);
            cards[2].Load(@"Models\Card", 400);
            // Sets the skill row's choice count from the unlock state now, so Insane is offered
            // from the first frame if it was unlocked earlier.
            UnlockInsane();
            // Puts the camera and its target at the same fixed point; DrawMenu later places an
            // opened card at this target's X and Y.
            Camera.X = 3492;
            Camera.Y = -2622;
            Camera.Z = 8820;
            Camera.targetPosition = new Vector3(Camera.X, Camera.Y, Camera.Z);
        }
        /// <summary>
        /// OptionMaxIndex[2] is the number of skill choices: 4 lets OptionIndex[2] reach 3 (Insane
        /// in StartGame), while 3 caps it at Hard.
        /// </summary>
        public static void UnlockInsane()
        {
            if (Unlockables.AllowInsaneMode)
                Menu.OptionMaxIndex[2] = 4;
            else
                Menu.OptionMaxIndex[2] = 3;
        }

        /// <summary>
        /// Order matters: the background goes first, the cards and options over it, and the unlock
        /// banner last so nothing covers it.
        /// </summary>
        public static void Draw()
        {
            DrawBackground();

            DrawMenu();

            DrawUnlockable();

        }

        /// <summary>
        /// Shows the banner once per Draw call until Delay runs out, then clears JustUnlocked so it
        /// doesn't show again.
        /// </summary>
        private static void DrawUnlockable()
        {
            if (Unlockables.JustUnlocked)
            {
                Drawing.DrawTextCenter("Insane Mode Unlocked!", @"Fonts\Lin72", Color.Yellow);
                // Counts frames, not seconds; the first banner lasts 500 Draw calls because of
                // Delay's initial value, and any later one lasts 150.
                Delay--;
                if (Delay <= 0)
                {
                    // Delay is reset here, so the next unlock starts from 150 rather than 500.
                    Unlockables.JustUnlocked = false;
                    Delay = 150;
                }
            }
        }

        /// <summary>
        /// The upper bound, 2, limits selectedCard in CheckMainMenuInput and the loop in DrawMenu.
        /// </summary>
        public static Card[] cards = new Card[3];
        /// <summary>
        /// Texture base names per card; DrawMenu appends "hi" for the highlighted card and loads
        /// both from Models\fbx.
        /// </summary>
        static string[] img = new string[] { "menuPlay", "menuScores", "menuQuit" };
        /// <summary>
        /// Index of the focused card in cards; the Back button forces it to 2.
        /// </summary>
        public static int selectedCard = 0;
        /// <summary>
        /// Current choice per option row: 0 game mode (0 Speed, 1 Arcade), 1 card type, 2 skill
        /// level, 3 number of rounds. Speed starts at 0 and Arcade's rows start at their first
        /// choice.
        /// </summary>
        static int[] OptionIndex = new int[] { 1, 1, 0, 0 };
        /// <summary>
        /// Number of choices per row, so OptionIndex[r] stays in 0..OptionMaxIndex[r]-1; Update
        /// replaces it with smaller limits in trial mode, and flipCard restores it.
        /// </summary>
        static int[] OptionMaxIndex = new int[] { 2, 2, 3, 3 };
        /// <summary>
        /// Row that left and right act on, and the one DrawOptions highlights in yellow.
        /// </summary>
        static int OptionRow = 0;
        public enum MenuState { Main, Sub };
        /// <summary>
        /// Screen X where the open card's text starts; DrawOptions works it out once and reuses it.
        /// </summary>
        static int StartOfCard = 0;

        /// <summary>
        /// Frame countdown for the unlock banner in DrawUnlockable.
        /// </summary>
        static int Delay = 500;

        /// <summary>
        /// Main while the cards lie in a row, Sub once one is open; it chooses which input method
        /// Update calls.
        /// </summary>
        public static MenuState ms = MenuState.Main;
        /// <summary>
        /// Call once per frame: the analog checks in the two input methods rely on each call saving
        /// the pad state for the next one.
        /// </summary>
        public static void Update()
        {
            // Trial limits, rewritten each frame: skill has one choice (Easy) and rounds two (3 or
            // 5); card type and mode keep two. flipCard writes back the full limits when not in
            // trial.
            if (Guide.IsTrialMode)
            {
                OptionMaxIndex = new int[] { 2, 2, 1, 2 };
            }

            GamePadState gps = GamePad.GetState(GameMain.GamerIndex);
            GamePadButtons b = gps.Buttons;
            // Back opens the Quit card from anywhere in the menu: it hides whatever card is open,
            // sets selectedCard to 2 and flips it, so the player sees the "Leaving So Soon?"
            // prompt.
            if (b.Back == ButtonState.Pressed && GameStates.ds == GameStates.ButtonPressed.None)
            {
                GameMain.soundBank.PlayCue("CardShow");
                GameStates.ds = GameStates.ButtonPressed.Back;
                // The card being left is closed first, because selectedCard is about to change and
                // the old card would otherwise stay shown.
                cards[selectedCard].ShowThisCard = false;
                cards[selectedCard].ShowCardRotation = 0;
                ms = MenuState.Sub;
                selectedCard = 2;
                flipCard();
            }
            // Frees the latch only when Back is let go, so one held press can't reopen the Quit
            // card each frame or trigger other buttons.
            if (GamePad.GetState(GameMain.GamerIndex).Buttons.Back == ButtonState.Released && GameStates.ds == GameStates.ButtonPressed.Back)
            {
                GameStates.ds = GameStates.ButtonPressed.None;
            }

            // The scores card handles its own input while it is open, next to the sub menu input
            // below.
            if (selectedCard == 1 && cards[selectedCard].ShowThisCard)
            {
                Scores.Update();
            }
            // Runs in the same frame as the Back handling, but with the latch set to Back, the
            // press checks in either method don't fire.
            switch (ms)
            {
                case MenuState.Main:
                    CheckMainMenuInput();
                    break;
                case MenuState.Sub:
                    CheckSubMenuInput();
                    break;
            }
        }

        /// <summary>
        /// Input for an open card. D-pad buttons act when released, which the ds latch detects. The
        /// thumbstick goes through SoInput, which compares against PrevPad. On the Play card, up
        /// and down move OptionRow and skip rows the current mode hides; left and right change the
        /// choice in that row, and only while the Play card is open.
        /// </summary>
        static void CheckSubMenuInput()
        {
            // The latch GameStates.ds holds one button at a time: a press is recorded only when it
            // is None, and the action runs on release, so two buttons can't act at once.
            GamePadState gps = GamePad.GetState(GameMain.GamerIndex);
            if (gps.IsConnected)
            {
                // Press stage for left and right; nothing changes until the button is released.
                if (GamePad.GetState(GameMain.GamerIndex).IsButtonDown(Buttons.DPadLeft) && GameStates.ds == GameStates.ButtonPressed.None)
                {
                    GameStates.ds = GameStates.ButtonPressed.Left;
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonDown(Buttons.DPadRight) && GameStates.ds == GameStates.ButtonPressed.None)
                {
                    GameStates.ds = GameStates.ButtonPressed.Right;
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonUp(Buttons.DPadLeft) && GameStates.ds == GameStates.ButtonPressed.Left)
                {
                    GameStates.ds = GameStates.ButtonPressed.None;
                    // Option choices change only on the Play card (selectedCard 0); on the other
                    // cards the release just frees the latch.
                    if (selectedCard == 0 && OptionIndex[OptionRow] > 0)
                    {
                        GameMain.soundBank.PlayCue("CardSelect");
                        OptionIndex[OptionRow]--;
                    }
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonUp(Buttons.DPadRight) && GameStates.ds == GameStates.ButtonPressed.Right)
                {
                    GameStates.ds = GameStates.ButtonPressed.None;
                    // Upper limit comes from OptionMaxIndex, so in trial mode with skill max 1 the
                    // skill stays on Easy (index 0).
                    if (selectedCard == 0 && OptionIndex[OptionRow] < OptionMaxIndex[OptionRow] - 1)
                    {
                        GameMain.soundBank.PlayCue("CardSelect");
                        OptionIndex[OptionRow]++;
                    }
                }

                // This chain starts only when the latch is free, so a left or right held in the
                // chain above blocks it, and the reverse.
                if (GamePad.GetState(GameMain.GamerIndex).IsButtonDown(Buttons.DPadDown) && GameStates.ds == GameStates.ButtonPressed.None)
                {
                    GameStates.ds = GameStates.ButtonPressed.Down;
                    GameMain.soundBank.PlayCue("CardSelect");
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonDown(Buttons.DPadUp) && GameStates.ds == GameStates.ButtonPressed.None)
                {
                    GameStates.ds = GameStates.ButtonPressed.Up;
                    GameMain.soundBank.PlayCue("CardSelect");
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonUp(Buttons.DPadUp) && GameStates.ds == GameStates.ButtonPressed.Up)
                {
                    GameStates.ds = GameStates.ButtonPressed.None;
                    GameStates.ds = GameStates.ButtonPressed.None;
                    // Example, Speed (OptionIndex[0] 0) at row 2: the step up lands on 1, Card
                    // Type, which Speed doesn't show, so the check below moves on to row 0.
                    if (OptionRow > 0)
                    {
                        GameMain.soundBank.PlayCue("CardSelect");
                        OptionRow--;
                    }
                    // Takes a second step up when the first lands on a row hidden in the current
                    // mode.
                    if ((OptionIndex[0] == 0 && OptionRow > 0 && OptionRow == 1) ||
                        (OptionIndex[0] == 0 && OptionRow > 0 && OptionRow == 3) ||
                        (OptionIndex[0] == 1 && OptionRow > 0 && OptionRow == 3) ||
                        (OptionIndex[0] == 2 && OptionRow > 0 && OptionRow == 3) ||
                        (OptionIndex[0] == 3 && OptionRow > 0 && OptionRow == 2))
                    {
                        OptionRow--;
                    }
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonUp(Buttons.DPadDown) && GameStates.ds == GameStates.ButtonPressed.Down)
                {
                    GameStates.ds = GameStates.ButtonPressed.None;
                    // Rows run 0 to 3; this first step never goes past 3.
                    if (OptionRow < 3)
                    {
                        OptionRow++;
                    }
                    // Example, Speed at row 0: the first step reaches 1, which Speed hides, so
                    // this step goes on to 2, Skill Level.
                    if ((OptionIndex[0] == 0 && OptionRow < 4 && (OptionRow == 1 || OptionRow == 2)) ||
                        (OptionIndex[0] == 1 && OptionRow < 3 && OptionRow == 3) ||
                        (OptionIndex[0] == 2 && OptionRow < 3 && OptionRow == 3))
                    {
                        OptionRow++;
                    }
                    // Undoes a step that lands on a row the mode lacks; in Arcade, 2 to 3 comes
                    // back to 2, so Arcade stops at Skill Level.
                    if ((OptionIndex[0] == 0 && OptionRow == 4) ||
                        (OptionIndex[0] == 1 && OptionRow == 3) ||
                        (OptionIndex[0] == 2 && OptionRow == 3) ||
                        (OptionIndex[0] == 3 && OptionRow == 2))
                    {
                        OptionRow--;
                    }
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonDown(Buttons.A) && GameStates.ds == GameStates.ButtonPressed.None)
                {
                    GameStates.ds = GameStates.ButtonPressed.A;
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonUp(Buttons.A) && GameStates.ds == GameStates.ButtonPressed.A)
                {
                    GameStates.ds = GameStates.ButtonPressed.None;
                    // Acts on the card that is open: A moves down a row on Play, does nothing on
                    // Scores and leaves the game on Quit.
                    switch (selectedCard)
                    {
                        case 0: //Play Game
                            GameStates.ds = GameStates.ButtonPressed.None;
                            // Same row stepping as the D-pad down release above, so A walks
                            // through the visible Play rows.
                            if (OptionRow < 3)
                            {
                                GameMain.soundBank.PlayCue("CardSelect");
                                OptionRow++;
                            }
                            if ((OptionIndex[0] == 0 && OptionRow < 4 && (OptionRow == 1 || OptionRow == 2)) ||
                                (OptionIndex[0] == 1 && OptionRow < 3 && OptionRow == 3) || (OptionIndex[0] == 2 && OptionRow < 3 && OptionRow == 3))
                            {
                                OptionRow++;
                            }
                            if ((OptionIndex[0] == 0 && OptionRow == 4) ||
                                (OptionIndex[0] == 1 && OptionRow == 3) ||
                                (OptionIndex[0] == 2 && OptionRow == 3) ||
                                (OptionIndex[0] == 3 && OptionRow == 2))
                            {
                                OptionRow--;
                            }
                            break;

                        case 1:
                            break;

                        case 2: //Quit Game
                            // Quits the whole game, matching the "Yes" button DrawOptions shows on
                            // the Quit card.
                            GameMain.Main.Exit();
                            break;
                        default: break;
                    }
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonDown(Buttons.Start) && GameStates.ds == GameStates.ButtonPressed.None)
                {
                    GameStates.ds = GameStates.ButtonPressed.Start;
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonUp(Buttons.Start) && GameStates.ds == GameStates.ButtonPressed.Start)
                {
                    GameStates.ds = GameStates.ButtonPressed.None;
                    switch (selectedCard)
                    {
                        case 0: //Play Game
                            // Start begins a match only from the Play card, using the current
                            // OptionIndex choices.
                            StartGame();
                            break;

                        case 1:
                            break;

                        case 2: //Quit Game
                            break;
                        default: break;
                    }
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonDown(Buttons.B) && GameStates.ds == GameStates.ButtonPressed.None)
                {
                    GameStates.ds = GameStates.ButtonPressed.B;
                    GameMain.soundBank.PlayCue("CardSelect");
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonUp(Buttons.B) && GameStates.ds == GameStates.ButtonPressed.B)
                {
                    // B closes the open card and returns to the card row without changing the
                    // options chosen on it.
                    GameStates.ds = GameStates.ButtonPressed.None;
                    cards[selectedCard].ShowThisCard = false;
                    cards[selectedCard].ShowCardRotation = 0;
                    ms = MenuState.Main;
                }

                // Thumbstick moves need no latch; SoInput compares with PrevPad, so they run
                // alongside the D-pad chains.
                if (SoInput.CheckAnalogLeft())
                {
                    if (selectedCard == 0 && OptionIndex[OptionRow] > 0)
                    {
                        GameMain.soundBank.PlayCue("CardSelect");
                        OptionIndex[OptionRow]--;
                    }
                }
                else if (SoInput.CheckAnalogRight())
                {
                    // This one clears the latch, so a D-pad button being held at that moment will
                    // not fire on its release.
                    GameStates.ds = GameStates.ButtonPressed.None;
                    if (selectedCard == 0 && OptionIndex[OptionRow] < OptionMaxIndex[OptionRow] - 1)
                    {
                        GameMain.soundBank.PlayCue("CardSelect");
                        OptionIndex[OptionRow]++;
                    }
                }

                // Same row stepping as the D-pad up release, including the skip over hidden rows.
                if (SoInput.CheckAnalogUp())
                {
                    GameStates.ds = GameStates.ButtonPressed.None;
                    if (OptionRow > 0)
                    {
                        GameMain.soundBank.PlayCue("CardSelect");
                        OptionRow--;
                    }
                    if ((OptionIndex[0] == 0 && OptionRow > 0 && OptionRow == 1) ||
                        (OptionIndex[0] == 1 && OptionRow > 0 && OptionRow == 3) ||
                        (OptionIndex[0] == 2 && OptionRow > 0 && OptionRow == 3) ||
                        (OptionIndex[0] == 3 && OptionRow > 0 && OptionRow == 2))
                    {
                        OptionRow--;
                    }
                }
                else if (SoInput.CheckAnalogDown())
                {
                    GameStates.ds = GameStates.ButtonPressed.None;
                    if (OptionRow < 3)
                    {
                        // Plays the cue only where the move sticks: in Arcade from row 2 the step
                        // below is undone, so the cue stays silent.
                        if ((OptionIndex[0] == 1 && OptionRow < 2) || OptionIndex[0] == 0)
                        {
                            GameMain.soundBank.PlayCue("CardSelect");
                        }
                        OptionRow++;
                    }

                    // Example, Arcade at row 1: the first step reaches 2, this moves to 3, and the
                    // next check returns to 2, so the row ends on Skill Level.
                    if ((OptionIndex[0] == 0 && OptionRow < 4 && (OptionRow == 1 || OptionRow == 3)) ||
                        (OptionIndex[0] == 1 && OptionRow < 3 && OptionRow == 2) ||
                        (OptionIndex[0] == 2 && OptionRow < 2))
                    {
                        OptionRow++;
                    }
                    // Speed at row 3 lands on 4 here and returns to 3; Arcade landing on 3 returns
                    // to 2.
                    if ((OptionIndex[0] == 0 && OptionRow == 4) ||
                        (OptionIndex[0] == 1 && OptionRow == 3) ||
                        (OptionIndex[0] == 2 && OptionRow == 3) ||
                        (OptionIndex[0] == 2 && OptionRow == 2))
                    {
                        OptionRow--;
                    }
                }
            }
            // Saved after all checks, outside the connected test, so next frame's thumbstick
            // checks compare against this frame.
            SoInput.PrevPad = GamePad.GetState(GameMain.GamerIndex);
        }

        /// <summary>
        /// Answers false when no gamer is signed in at that pad index or the gamer isn't signed in
        /// to Live; otherwise returns the purchase privilege.
        /// </summary>
        public static bool CanPlayerBuyGame(PlayerIndex player)
        {
            SignedInGamer gamer = Gamer.SignedInGamers[player];
            if ((gamer == null) || !gamer.IsSignedInToLive)
            {
                return false;
            }
            return gamer.Privileges.AllowPurchaseContent;
        }

        /// <summary>
        /// Resets every match field to a default first, so values from an earlier match don't carry
        /// over, then applies the chosen mode and skill.
        /// </summary>
        private static void StartGame()
        {
            ActiveGame.TimeInMinutes = 5;
            ActiveGame.TimeModifier = 30;
            ActiveGame.TimePenalty = 0;
            ActiveGame.EndRoundDelay = 100;
            ActiveGame.Delay = 100;
            ActiveGame.NumberOfRounds = 25;
            ActiveGame.TotalMovesMade = 0;
            ActiveGame.PerfectGame = 0;
            ActiveGame.TriviaColCnt = 6;
            ActiveGame.TriviaRowCnt = 6;
            ActiveGame.GetRowCount = false;
            ActiveGame.RowCount = 2;
            ActiveGame.ColumnCount = 3;
            ActiveGame.TimeLeft = 0;
            ActiveGame.NumberOfWildcards = 0;
            GameMain.FinalScore = 0;
            GameMain.GameScore = 0;
            ActiveGame.NumberOfMatches = 0;
            ActiveGame.NumberOfMismatches = 0;
            ActiveGame.MisDelay = 0;
            GameMain.BonusScore = 0;
            // Mode index 0 sets up Speed, 1 Arcade; any other value leaves the defaults above and
            // currentRound untouched.
            switch (Menu.OptionIndex[0])
            {
                case 0://Speed
                    GameStates.gm = GameStates.GameMode.Speed;
                    // Speed always uses Classic cards: the card type choice is reset to 0 here,
                    // before the switch on it below.
                    Menu.OptionIndex[1] = 0;

                    ActiveGame.EndRoundDelay = 0;
                    ActiveGame.Delay = 10;
                    ActiveGame.PerfectGame = 0;
                    ActiveGame.GetRowCount = false;
                    GameMain.currentRound = 0;
                    ActiveGame.TimeInMinutes = 0;
                    // Skill sets the grid and wildcards, e.g. Medium gives a 4×4 grid with 2
                    // wildcards; case 3 is only reachable when UnlockInsane allowed 4 choices.
                    switch (Menu.OptionIndex[2])
                    {
                        case 0:
                            GameStates.dif = GameStates.Difficulty.Easy;
                            ActiveGame.RowCount = 3;
                            ActiveGame.ColumnCount = 3;
                            ActiveGame.NumberOfWildcards = 1;
                            break;
                        case 1:
                            GameStates.dif = GameStates.Difficulty.Medium;
                            ActiveGame.RowCount = 4;
                            ActiveGame.ColumnCount = 4;
                            ActiveGame.NumberOfWildcards = 2;
                            break;
                        case 2:
                            GameStates.dif = GameStates.Difficulty.Hard;
                            ActiveGame.RowCount = 5;
                            ActiveGame.ColumnCount = 5;
                            ActiveGame.NumberOfWildcards = 5;
                            break;
                        case 3:
                            GameStates.dif = GameStates.Difficulty.Insane;
                            ActiveGame.RowCount = 7;
                            ActiveGame.ColumnCount = 7;
                            ActiveGame.NumberOfWildcards = 9;
                            break;
                        default: break;
                    }
                    switch (Menu.OptionIndex[1])
                    {
                        case 0:
                            GameStates.ct = GameStates.CardType.Classic;
                            break;
                        case 1:
                            GameStates.ct = GameStates.CardType.Trivia;
                            break;
                        default: break;
                    }
                    // Rounds choice 0, 1 or 2 becomes 3, 5 or 10, matching the labels DrawOptions
                    // shows.
                    switch (Menu.OptionIndex[3])
                    {
                        case 0:
                            ActiveGame.NumberOfRounds = 3;
                            break;
                        case 1:
                            ActiveGame.NumberOfRounds = 5;
                            break;
                        case 2:
                            ActiveGame.NumberOfRounds = 10;
                            break;
                        default: break;
                    }
                    // Round resets equal the wildcard count, e.g. 5 on Hard.
                    ActiveGame.RoundResets = ActiveGame.NumberOfWildcards;
                    break;
                // Arcade sets its rounds and grid sizes from the card type below, not from the
                // skill level.
                case 1://Arcade
                    GameStates.gm = GameStates.GameMode.Arcade;
                    ActiveGame.EndRoundDelay = 100;
                    ActiveGame.Delay = 100;
                    ActiveGame.PerfectGame = 410;
                    ActiveGame.GetRowCount = true;
                    ActiveGame.NumberOfWildcards = 0;
                    GameMain.currentRound = 0;
                    // Skill sets time limits; TimeLeft is in seconds, e.g. Easy gives 20 × 60 =
                    // 1200.
                    switch (Menu.OptionIndex[2])
                    {
                        case 0:
                            GameStates.dif = GameStates.Difficulty.Easy;
                            ActiveGame.TimeInMinutes = 20;
                            ActiveGame.TimeLeft = ActiveGame.TimeInMinutes * 60;
                            ActiveGame.TimeModifier = 7;
                            ActiveGame.TimePenalty = 0;
                            ActiveGame.TriviaRowCnt = 4;
                            ActiveGame.TriviaColCnt = 4;
                            break;
                        case 1:
                            GameStates.dif = GameStates.Difficulty.Medium;
                            ActiveGame.TimeInMinutes = 15;
                            ActiveGame.TimeLeft = ActiveGame.TimeInMinutes * 60;
                            ActiveGame.TimeModifier = 5;
                            ActiveGame.TimePenalty = 0;
                            ActiveGame.TriviaRowCnt = 4;
                            ActiveGame.TriviaColCnt = 5;
                            break;
                        case 2:
                            GameStates.dif = GameStates.Difficulty.Hard;
                            ActiveGame.TimeInMinutes = 10;
                            ActiveGame.TimeLeft = ActiveGame.TimeInMinutes * 60;
                            ActiveGame.TimeModifier = 5;
                            ActiveGame.TimePenalty = 1;
                            ActiveGame.TriviaRowCnt = 5;
                            ActiveGame.TriviaColCnt = 6;
                            break;
                        case 3:
                            GameStates.dif = GameStates.Difficulty.Insane;
                            ActiveGame.TimeInMinutes = 7;
                            ActiveGame.TimeLeft = ActiveGame.TimeInMinutes * 60;
                            ActiveGame.TimeModifier = 5;
                            ActiveGame.TimePenalty = 3;
                            ActiveGame.TriviaRowCnt = 6;
                            ActiveGame.TriviaColCnt = 6;
                            break;
                        default: break;
                    }
                    switch (Menu.OptionIndex[1])
                    {
                        case 0:
                            GameStates.ct = GameStates.CardType.Classic;
                            ActiveGame.NumberOfRounds = 15;
                            // 15 row and column pairs, one entry for each of the 15 rounds set
                            // just above.
                            GameMain.RowCol = new int[,]{{1,2},{2,2},{2,3},{2,4},
                                                            {3,4},{4,4},
                                                            {3,6},{4,5},{4,6},{4,7},
                                                            {5,6},
                                                            {4,8},
                                                            {6,6},{6,7},{6,8}};
                            break;
                        case 1:
                            GameStates.ct = GameStates.CardType.Trivia;
                            ActiveGame.NumberOfRounds = 20;
                            // 20 pairs, matching the 20 rounds set above; the {-1,-1} entries
                            // count toward that total.
                            GameMain.RowCol = new int[,]{{2,2},{2,3},{2,4},{3,4},{-1,-1},
                                                            {4,4},
                                                            {3,6},{4,5},{4,6},{-1,-1},
                                                            {4,7},
                                                            {5,6},
                                                            {4,8},
                                                            {6,6},{-1,-1},
                                                            {6,7},{6,8},{5,10},{6,9},{-1,-1}};
                            break;
                        default: break;
                    }

                    break;
                default: break;
            }
            // Leaving the Menu state hands control away from this class, and NewRound's settings
            // prepare the next round.
            GameStates.gs = GameStates.GameState.Idiot;
            NewRound.delay = 100;
            NewRound.Switch2Active = false;
            // Both modes set currentRound to 0, so the camera is moved whenever a mode was chosen.
            if (GameMain.currentRound == 0)
            {
                Camera.Z = 5000;
            }
        }

        /// <summary>
        /// Same press and release latch as CheckSubMenuInput, here moving the focus between cards
        /// and opening one.
        /// </summary>
        static void CheckMainMenuInput()
        {
            GamePadState gps = GamePad.GetState(GameMain.GamerIndex);
            if (gps.IsConnected)
            {
                if (GamePad.GetState(GameMain.GamerIndex).IsButtonDown(Buttons.DPadLeft) && GameStates.ds == GameStates.ButtonPressed.None)
                {
                    GameStates.ds = GameStates.ButtonPressed.Left;
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonDown(Buttons.DPadRight) && GameStates.ds == GameStates.ButtonPressed.None)
                {
                    GameStates.ds = GameStates.ButtonPressed.Right;
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonUp(Buttons.DPadLeft) && GameStates.ds == GameStates.ButtonPressed.Left)
                {
                    GameStates.ds = GameStates.ButtonPressed.None;
                    if (selectedCard > 0)
                    {
                        GameMain.soundBank.PlayCue("CardSelect");
                        selectedCard--;
                    }
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonUp(Buttons.DPadRight) && GameStates.ds == GameStates.ButtonPressed.Right)
                {
                    GameStates.ds = GameStates.ButtonPressed.None;
                    // GetUpperBound(0) is 2 for three cards, so the focus stops at Quit.
                    if (selectedCard < cards.GetUpperBound(0))
                    {
                        GameMain.soundBank.PlayCue("CardSelect");
                        selectedCard++;
                    }
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonDown(Buttons.A) && GameStates.ds == GameStates.ButtonPressed.None)
                {
                    GameStates.ds = GameStates.ButtonPressed.A;
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonUp(Buttons.A) && GameStates.ds == GameStates.ButtonPressed.A)
                {
                    // Play and Scores open only once a storage container is connected; Quit needs
                    // none.
                    if (((GameMain.container != null) && GameMain.container.StorageDevice.IsConnected) || selectedCard == 2)
                    {
                        GameMain.soundBank.PlayCue("CardShow");
                        ms = MenuState.Sub;
                        GameStates.ds = GameStates.ButtonPressed.None;
                        flipCard();
                    }
                    else
                    {
                        // Asks for a save location instead of opening the card; the early return
                        // also skips the thumbstick checks and the PrevPad update this frame.
                        GameStates.ds = GameStates.ButtonPressed.None;
                        GameMain.GetSavePath();
                        return;
                    }
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonDown(Buttons.Y) && GameStates.ds == GameStates.ButtonPressed.None && Guide.IsTrialMode)
                {
                    // Y is latched only in trial mode, so the purchase prompt can't be reached
                    // from the full game.
                    GameStates.ds = GameStates.ButtonPressed.Y;
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonUp(Buttons.Y) && GameStates.ds == GameStates.ButtonPressed.Y)
                {
                    GameStates.ds = GameStates.ButtonPressed.None;
                    // true means that on success the game state is set back to Menu and the
                    // focused card is closed.
                    BuyDisGame(true);
                }
                // X shows or hides the controls picture in place of the cards.
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonDown(Buttons.X) && GameStates.ds == GameStates.ButtonPressed.None)
                {
                    GameStates.ds = GameStates.ButtonPressed.X;
                }
                else if (GamePad.GetState(GameMain.GamerIndex).IsButtonUp(Buttons.X) && GameStates.ds == GameStates.ButtonPressed.X)
                {
                    GameStates.ds = GameStates.ButtonPressed.None;
                    GameMain.ShowControls = !GameMain.ShowControls;
                }

                // Thumbstick moves take one card per push, because SoInput compares with PrevPad,
                // saved at the end.
                if (selectedCard < cards.GetUpperBound(0) && SoInput.CheckAnalogRight())
                {
                    GameMain.soundBank.PlayCue("CardSelect");
                    selectedCard++;
                }
                if (selectedCard > 0 && SoInput.CheckAnalogLeft())
                {
                    GameMain.soundBank.PlayCue("CardSelect");
                    selectedCard--;
                }

            }
            SoInput.PrevPad = GamePad.GetState(GameMain.GamerIndex);
        }

        /// <summary>
        /// Shows the marketplace only when CanPlayerBuyGame allows it; otherwise sets the alert
        /// flag for other code to act on.
        /// </summary>
        public static void BuyDisGame(bool BackToMenu)
        {
            if (CanPlayerBuyGame(GameMain.GamerIndex))
            {
                Guide.ShowMarketplace(GameMain.GamerIndex);
                if (BackToMenu)
                {
                    GameStates.gs = GameStates.GameState.Menu;
                    cards[selectedCard].ShowThisCard = false;
                }
            }
            else
            {
                GameMain.NoRightsAlert = true;
            }
        }
        /// <summary>
        /// Marks the focused card as shown; DrawMenu then moves it toward the camera in later
        /// frames.
        /// </summary>
        static void flipCard()
        {
            cards[selectedCard].ShowThisCard = true;
            // Opening Scores resets its option to 0 and reloads the score list, so it opens in the
            // same state each time.
            if (selectedCard == 1)
            {
                Scores.OptNum = 0;
                Scores.LoadScoresMenu();
            }
            // Outside trial mode this restores the full limits, then reapplies the Insane limit
            // the new array would otherwise lose.
            if (selectedCard == 0 && !Guide.IsTrialMode)
            {
                OptionMaxIndex = new int[] { 2, 2, 3, 3 };
                UnlockInsane();
            }
        }

        /// <summary>
        /// Draws nothing while the controls picture is shown, since X swaps the cards for it.
        /// </summary>
        static void DrawMenu()
        {
            if (!GameMain.ShowControls)
            {
                for (int i = 0; i <= cards.GetUpperBound(0); i++)
                {
                    if (cards[i].ShowThisCard)
                    {
                        // An opened card moves 50 units nearer and turns 0.3 per frame: from 6400
                        // it reaches 8000 after 32 frames, then snaps to rotation 3.2.
                        if (cards[i].ZForCard < 8000)
                        {
                            cards[i].ZForCard += 50;
                            cards[i].ShowCardRotation += .3f;
                        }
                        else
                        {
                            cards[i].ZForCard = 8000;
                            cards[i].ShowCardRotation = 3.2f;
                        }
                        // An opened card is centered on the camera target, whatever its slot in
                        // the row.
                        cards[i].modelPosition = new Vector3(Camera.targetPosition.X, Camera.targetPosition.Y, cards[i].ZForCard);
                    }
                    else
                    {
                        // Closed cards are reset each frame: Z 6400, X at 2600, 3490 and 4380 for
                        // cards 0, 1 and 2.
                        cards[i].ZForCard = 6400;
                        cards[i].modelPosition = new Vector3((2600) + (i * 890), -3000, cards[i].ZForCard);
                        cards[i].ShowCardRotation = 0;
                    }
                    // The focused card uses the "hi" texture while still in the row; once opened
                    // it uses the plain one. ContentManager caches by asset name, so repeat loads
                    // don't read the file again.
                    if (selectedCard == i && !cards[i].ShowThisCard)
                    {
                        cards[i].NormalTexture = GameMain.Main.Content.Load<Texture2D>(@"Models\fbx\" + img[i] + "hi");
                    }
                    else
                    {
                        cards[i].NormalTexture = GameMain.Main.Content.Load<Texture2D>(@"Models\fbx\" + img[i]);
                    }

                    // The focused card is skipped here and drawn after the loop, so it appears
                    // over the others.
                    if (i != selectedCard)
                    {
                        cards[i].Draw();
                    }
                }
                // Options appear only once the card has reached 8000; the blackout is drawn first,
                // then the card and its text over it.
                if (cards[selectedCard].ZForCard == 8000)
                {
                    Drawing.DrawImage(@"Images\Blackout", new Microsoft.Xna.Framework.Point(0, 0), GameMain.WinWidth, GameMain.WinHeight);
                    cards[selectedCard].Draw();
                    DrawOptions(selectedCard);

                }
                else
                {
                    cards[selectedCard].Draw();
                }
            }
        }
        /// <summary>
        /// Card width derived from the model's bounding sphere; 0 means DrawOptions has not worked
        /// it out yet.
        /// </summary>
        static int wdt;
        static int hgt;
        /// <summary>
        /// Taken from the model's Tag, which must hold a BoundingSphere; its radius also positions
        /// the Menu image and the Quit text.
        /// </summary>
        static BoundingSphere bs;
        /// <summary>
        /// Draws the text of the card given by Index, laid out from StartOfCard, with the focused
        /// row's heading in yellow and the others in lime.
        /// </summary>
        private static void DrawOptions(int Index)
        {
            // In trial mode the locked choices (Medium, Hard, Insane and 10 rounds) are dimmed.
            Color col = Color.White;
           if (Guide.IsTrialMode) 
            {
                col = Color.DimGray;
            }
            // Runs once: DrawMenu calls this only when the card is at its final spot, which is the
            // same for every card, so the result fits all three.
            if (wdt == 0)
            {
                bs = (BoundingSphere)cards[selectedCard].cardModel.Tag;
                // Example: radius 100 gives a width of ceil(450) = 450.
                wdt = System.Convert.ToInt32(Math.Ceiling(bs.Radius * 4.5));
                hgt = System.Convert.ToInt32(Math.Ceiling(bs.Radius * 3.2));
                // Projects the card's 3D position to the screen and goes left by half the width,
                // then 50 right; with a width of 450 that is X − 225 + 50.
                StartOfCard = Helper3D.Convert3D2Point(GameMain.WinWidth, GameMain.WinHeight, cards[selectedCard].modelPosition).X - (wdt / 2) + 50;
            }
            if (cards[selectedCard].ShowThisCard)
            {
                switch (Index)
                {
                    case 0: //Play
                        if (Menu.OptionRow == 0)
                        {
                            Drawing.DrawText("Game Mode:", new Microsoft.Xna.Framework.Point(StartOfCard, 85), @"Fonts\lin48", Color.Yellow);

                        }
                        else
                        {
                            Drawing.DrawText("Game Mode:", new Microsoft.Xna.Framework.Point(StartOfCard, 85), @"Fonts\lin48", Color.Lime);
                        }
                        // A ring image behind a choice marks the one picked; each choice is drawn
                        // in both branches.
                        if (Menu.OptionIndex[0] == 0)
                        {
                            Drawing.DrawText("Speed", new Microsoft.Xna.Framework.Point(StartOfCard + 30, 150), @"Fonts\lin36", Color.White);
                            Drawing.DrawImage(@"Images\ring", new Microsoft.Xna.Framework.Point(StartOfCard, 150), 180, 80);
                        }
                        else
                        {
                            Drawing.DrawText("Speed", new Microsoft.Xna.Framework.Point(StartOfCard + 30, 150), @"Fonts\lin36", Color.White);
                        }

                        if (Menu.OptionIndex[0] == 1)
                        {
                            Drawing.DrawText("Arcade", new Microsoft.Xna.Framework.Point(StartOfCard + 170, 150), @"Fonts\lin36", Color.White);
                            Drawing.DrawImage(@"Images\ring", new Microsoft.Xna.Framework.Point(StartOfCard + 150, 150), 180, 80);
                        }
                        else
                        {
                            Drawing.DrawText("Arcade", new Microsoft.Xna.Framework.Point(StartOfCard + 170, 150), @"Fonts\lin36", Color.White);
                        }

                        // Card Type shows only in Arcade, the row Speed skips in
                        // CheckSubMenuInput.
                        if (Menu.OptionIndex[0] != 0)
                        {
                            if (Menu.OptionRow == 1)
                            {
                                Drawing.DrawText("Card Type:", new Microsoft.Xna.Framework.Point(StartOfCard, 205), @"Fonts\lin48", Color.Yellow);

                            }
                            else
                            {
                                Drawing.DrawText("Card Type:", new Microsoft.Xna.Framework.Point(StartOfCard, 205), @"Fonts\lin48", Color.Lime);
                            }
                            if (Menu.OptionIndex[1] == 0)
                            {
                                Drawing.DrawText("Classic", new Microsoft.Xna.Framework.Point(StartOfCard + 30, 270), @"Fonts\lin36", Color.White);
                                Drawing.DrawImage(@"Images\ring", new Microsoft.Xna.Framework.Point(StartOfCard, 270), 180, 80);

                            }
                            else
                            {
                                Drawing.DrawText("Classic", new Microsoft.Xna.Framework.Point(StartOfCard + 30, 270), @"Fonts\lin36", Color.White);
                            }

                            if (Menu.OptionIndex[1] == 1)
                            {
                                Drawing.DrawText("Trivia", new Microsoft.Xna.Framework.Point(StartOfCard + 175, 270), @"Fonts\lin36", Color.White);
                                Drawing.DrawImage(@"Images\ring", new Microsoft.Xna.Framework.Point(StartOfCard + 155, 270), 180, 80);
                            }
                            else
                            {
                                Drawing.DrawText("Trivia", new Microsoft.Xna.Framework.Point(StartOfCard + 175, 270), @"Fonts\lin36", Color.White);
                            }

                        }


                        // Skill Level shows for mode index 0 or 1, so in both modes.
                        if (Menu.OptionIndex[0] != 2)
                        {
                            if (Menu.OptionRow == 2)
                            {
                                Drawing.DrawText("Skill Level:", new Microsoft.Xna.Framework.Point(StartOfCard, 325), @"Fonts\lin48", Color.Yellow);

                            }
                            else
                            {
                                Drawing.DrawText("Skill Level:", new Microsoft.Xna.Framework.Point(StartOfCard, 325), @"Fonts\lin48", Color.Lime);
                            }

                            if (Menu.OptionIndex[2] == 0)
                            {
                                Drawing.DrawText("Easy", new Microsoft.Xna.Framework.Point(StartOfCard + 30, 390), @"Fonts\lin36", Color.White);
                                Drawing.DrawImage(@"Images\ring", new Microsoft.Xna.Framework.Point(StartOfCard, 390), 180, 80);
                            }
                            else
                            {
                                Drawing.DrawText("Easy", new Microsoft.Xna.Framework.Point(StartOfCard + 30, 390), @"Fonts\lin36", Color.White);
                            }

                            if (Menu.OptionIndex[2] == 1)
                            {
                                
                                Drawing.DrawText("Medium", new Microsoft.Xna.Framework.Point(StartOfCard + 160, 390), @"Fonts\lin36", col);
                                Drawing.DrawImage(@"Images\ring", new Microsoft.Xna.Framework.Point(StartOfCard + 140, 390), 180, 80);
                            }
                            else
                            {
                                Drawing.DrawText("Medium", new Microsoft.Xna.Framework.Point(StartOfCard + 160, 390), @"Fonts\lin36", col);
                            }

                            if (Menu.OptionIndex[2] == 2)
                            {
                
                                Drawing.DrawText("Hard", new Microsoft.Xna.Framework.Point(StartOfCard + 345, 390), @"Fonts\lin36", col);
                                Drawing.DrawImage(@"Images\ring", new Microsoft.Xna.Framework.Point(StartOfCard + 315, 390), 180, 80);
                            }
                            else
                            {
                                Drawing.DrawText("Hard", new Microsoft.Xna.Framework.Point(StartOfCard + 345, 390), @"Fonts\lin36", col);
                            }

                            // The fourth skill choice is drawn only once unlocked, in step with
                            // OptionMaxIndex[2] set by UnlockInsane.
                            if (Unlockables.AllowInsaneMode)
                            {
                                if (Menu.OptionIndex[2] == 3)
                                {
                                    Drawing.DrawText("Insane", new Microsoft.Xna.Framework.Point(StartOfCard + 490, 390), @"Fonts\lin36", col);
                                    Drawing.DrawImage(@"Images\ring", new Microsoft.Xna.Framework.Point(StartOfCard + 470, 390), 180, 80);
                                }
                                else
                                {
                                    Drawing.DrawText("Insane", new Microsoft.Xna.Framework.Point(StartOfCard + 490, 390), @"Fonts\lin36", col);
                                }
                            }
                        }
                        // Rounds shows only in Speed, since Arcade's round count comes from the
                        // card type in StartGame.
                        if (Menu.OptionIndex[0] == 0)
                        {
                            if (Menu.OptionRow == 3)
                            {
                                Drawing.DrawText("Rounds:", new Microsoft.Xna.Framework.Point(StartOfCard, 450), @"Fonts\lin48", Color.Yellow);

                            }
                            else
                            {
                                Drawing.DrawText("Rounds:", new Microsoft.Xna.Framework.Point(StartOfCard, 450), @"Fonts\lin48", Color.Lime);
                            }
                            if (Menu.OptionIndex[3] == 0)
                            {
                                Drawing.DrawText("3", new Microsoft.Xna.Framework.Point(StartOfCard + 30, 515), @"Fonts\lin36", Color.White);
                                Drawing.DrawImage(@"Images\ring", new Microsoft.Xna.Framework.Point(StartOfCard, 515), 90, 80);
                            }
                            else
                            {
                                Drawing.DrawText("3", new Microsoft.Xna.Framework.Point(StartOfCard + 30, 515), @"Fonts\lin36", Color.White);
                            }

                            if (Menu.OptionIndex[3] == 1)
                            {
                                Drawing.DrawText("5", new Microsoft.Xna.Framework.Point(StartOfCard + 170, 515), @"Fonts\lin36", Color.White);
                                Drawing.DrawImage(@"Images\ring", new Microsoft.Xna.Framework.Point(StartOfCard + 140, 515), 90, 80);
                            }
                            else
                            {
                                Drawing.DrawText("5", new Microsoft.Xna.Framework.Point(StartOfCard + 170, 515), @"Fonts\lin36", Color.White);
                            }

                            if (Menu.OptionIndex[3] == 2)
                            {
                                Drawing.DrawText("10", new Microsoft.Xna.Framework.Point(StartOfCard + 300, 515), @"Fonts\lin36", col);
                                Drawing.DrawImage(@"Images\ring", new Microsoft.Xna.Framework.Point(StartOfCard + 270, 515), 90, 80);

                            }
                            else
                            {
                                Drawing.DrawText("10", new Microsoft.Xna.Framework.Point(StartOfCard + 300, 515), @"Fonts\lin36", col);
                            }
                        }
                        
                        // Placed relative to the bounding sphere radius, so it depends on bs
                        // having been set in the block above.
                        Drawing.DrawImage(@"Images\Menu", new Microsoft.Xna.Framework.Point((int)(StartOfCard + bs.Radius) + 370, 150));
                        break;

                    case 1: //Scores
                        // Loads scores on first use, so Scores.Draw has a list to show.
                        if (GameMain.HighScores == null)
                        {
                            XML.LoadHighScores();
                        }
                        
                        Scores.Draw(StartOfCard);
                        break;

                    case 2: //Quit

                        // The A/Yes and B/No labels match what CheckSubMenuInput does on the Quit
                        // card: A quits and B closes it.
                        Drawing.DrawText("Leaving So Soon?", new Microsoft.Xna.Framework.Point((int)(StartOfCard + bs.Radius), 200), @"Fonts\lin48", Color.White);
                        Drawing.DrawImage(@"Images\A", new Microsoft.Xna.Framework.Point((int)(StartOfCard + bs.Radius), 500), 100, 100);
                        Drawing.DrawText("Yes", new Microsoft.Xna.Framework.Point((int)(StartOfCard + bs.Radius) + 5, 505), @"Fonts\lin48", Color.White);

                        Drawing.DrawImage(@"Images\B", new Microsoft.Xna.Framework.Point((int)(StartOfCard + bs.Radius) + 330, 500), 100, 100);
                        Drawing.DrawText("No", new Microsoft.Xna.Framework.Point((int)(StartOfCard + bs.Radius) + 350, 505), @"Fonts\lin48", Color.White);
                        break;

                    default: break;
                }
            }
        }

        /// <summary>
        /// Draws the backdrop and a bar of button hints 75 pixels above the bottom edge, laid out
        /// around the screen's center.
        /// </summary>
        private static void DrawBackground()
        {
            Drawing.DrawBackgroundImage(GameMain.Main.Content.Load<Texture2D>(@"Images\bk1"), new Microsoft.Xna.Framework.Point(0, 0));
            // Centered with Logo4Menu's width; the constructor must have loaded it first.
            Drawing.DrawImage(@"Images\logo", new Microsoft.Xna.Framework.Point((GameMain.WinWidth / 2) - (Logo4Menu.Width / 2), 30));
            Drawing.DrawText("Controls", new Microsoft.Xna.Framework.Point((GameMain.WinWidth / 2) - 240, GameMain.WinHeight - 75), @"Fonts\lin24", Color.White);
            Drawing.DrawImage(@"images\X", new Microsoft.Xna.Framework.Point((GameMain.WinWidth / 2) - 110, GameMain.WinHeight - 75), 50, 50);

            Drawing.DrawText("Select", new Microsoft.Xna.Framework.Point((GameMain.WinWidth / 2) + 110, GameMain.WinHeight - 75), @"Fonts\lin24", Color.White);
            Drawing.DrawImage(@"images\A", new Microsoft.Xna.Framework.Point((GameMain.WinWidth / 2) + 50, GameMain.WinHeight - 75), 50, 50);

            Drawing.DrawText(GameMain.currentVersion, new Microsoft.Xna.Framework.Point(GameMain.WinWidth - 150, GameMain.WinHeight - 75), @"Fonts\lin24", Color.Red);

            // The Y hint is shown only in trial mode, the only case in which CheckMainMenuInput
            // acts on Y.
            if (Guide.IsTrialMode)
            {
                Drawing.DrawText("Unlock Full Game!", new Microsoft.Xna.Framework.Point((GameMain.WinWidth / 2) + 310, GameMain.WinHeight - 75), @"Fonts\lin24", Color.White);
                Drawing.DrawImage(@"images\Y", new Microsoft.Xna.Framework.Point((GameMain.WinWidth / 2) + 250, GameMain.WinHeight - 75), 50, 50);

            }
            // B closes an open card in CheckSubMenuInput; on the card row it has no action.
            Drawing.DrawText("Options", new Microsoft.Xna.Framework.Point((GameMain.WinWidth / 2) - 460, GameMain.WinHeight - 75), @"Fonts\lin24", Color.White);
            Drawing.DrawImage(@"images\B", new Microsoft.Xna.Framework.Point((GameMain.WinWidth / 2) - 335, GameMain.WinHeight - 75), 50, 50);
        }
    }
}
