// Stand-in for Microsoft.Xna.Framework.Input (XNA Framework 3.1): player one's gamepad, always
// connected, whose buttons are the ones that the pad script holds down this frame (see Game.Run).
using System;

namespace Microsoft.Xna.Framework.Input
{
    public enum ButtonState { Released, Pressed }

    /// <summary>
    /// XNA's other buttons, such as LeftTrigger or the right stick directions, are not defined
    /// here, so a pad script naming them gets the "no button named" message and presses nothing for
    /// that word.
    /// </summary>
    [Flags]
    public enum Buttons
    {
        DPadUp = 1,
        DPadDown = 2,
        DPadLeft = 4,
        DPadRight = 8,
        Start = 16,
        Back = 32,
        LeftShoulder = 256,
        RightShoulder = 512,
        A = 4096,
        B = 8192,
        X = 16384,
        Y = 32768,
        LeftThumbstickLeft = 2097152,
        LeftThumbstickUp = 268435456,
        LeftThumbstickDown = 536870912,
        LeftThumbstickRight = 1073741824,
    }

    public static class GamePad
    {
        internal static Buttons Down;

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            return playerIndex == PlayerIndex.One ? new GamePadState(Down) : new GamePadState();
        }
    }

    public struct GamePadState
    {
        private readonly Buttons down;

        public bool IsConnected { get; private set; }

        internal GamePadState(Buttons down) : this()
        {
            this.down = down;
            IsConnected = true;
        }

        public GamePadButtons Buttons { get { return new GamePadButtons(down); } }
        public GamePadDPad DPad { get { return new GamePadDPad(down); } }
        public GamePadThumbSticks ThumbSticks { get { return new GamePadThumbSticks(down); } }

        public bool IsButtonDown(Buttons button) { return (down & button) == button; }
        public bool IsButtonUp(Buttons button) { return (down & button) != button; }

        internal static ButtonState State(Buttons down, Buttons button)
        {
            return (down & button) == button ? ButtonState.Pressed : ButtonState.Released;
        }
    }

    public struct GamePadButtons
    {
        private readonly Buttons down;

        internal GamePadButtons(Buttons down) { this.down = down; }

        public ButtonState A { get { return GamePadState.State(down, Input.Buttons.A); } }
        public ButtonState B { get { return GamePadState.State(down, Input.Buttons.B); } }
        public ButtonState X { get { return GamePadState.State(down, Input.Buttons.X); } }
        public ButtonState Y { get { return GamePadState.State(down, Input.Buttons.Y); } }
        public ButtonState Start { get { return GamePadState.State(down, Input.Buttons.Start); } }
        public ButtonState Back { get { return GamePadState.State(down, Input.Buttons.Back); } }
        public ButtonState LeftShoulder { get { return GamePadState.State(down, Input.Buttons.LeftShoulder); } }
        public ButtonState RightShoulder { get { return GamePadState.State(down, Input.Buttons.RightShoulder); } }
    }

    public struct GamePadDPad
    {
        private readonly Buttons down;

        internal GamePadDPad(Buttons down) { this.down = down; }

        public ButtonState Up { get { return GamePadState.State(down, Buttons.DPadUp); } }
        public ButtonState Down { get { return GamePadState.State(down, Buttons.DPadDown); } }
        public ButtonState Left { get { return GamePadState.State(down, Buttons.DPadLeft); } }
        public ButtonState Right { get { return GamePadState.State(down, Buttons.DPadRight); } }
    }

    public struct GamePadThumbSticks
    {
        private readonly Buttons down;

        internal GamePadThumbSticks(Buttons down) { this.down = down; }

        /// <summary>
        /// The left stick pushed all the way in the directions held down.
        /// </summary>
        public Vector2 Left
        {
            // Here the stick follows the direction flags, while in XNA the LeftThumbstick flags
            // are set from the stick's position; holding LeftThumbstickUp and LeftThumbstickRight
            // together gives (1, 1), not a unit vector.
            get
            {
                return new Vector2(
                    ((down & Buttons.LeftThumbstickRight) != 0 ? 1 : 0) - ((down & Buttons.LeftThumbstickLeft) != 0 ? 1 : 0),
                    ((down & Buttons.LeftThumbstickUp) != 0 ? 1 : 0) - ((down & Buttons.LeftThumbstickDown) != 0 ? 1 : 0));
            }
        }
    }
}
