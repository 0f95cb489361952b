/*
 * Turns left-thumbstick and D-pad input into single directional presses that repeat while held.
 * Each of the eight static checks reads the pad for GameMain.GamerIndex and compares it with
 * PrevPad to tell a fresh push from a hold. It returns true only on the frames a press should
 * register. All eight share the one AnaDelay counter, so a held direction counts down the same
 * value another check may reset. PrevPad must hold the previous frame's state, or every held frame
 * looks like a new push and fires.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace reTension
{
    public class SoInput
    {
        /// <summary>
        /// Frames a direction must be held before it starts repeating; the methods below reset
        /// AnaDelay to it.
        /// </summary>
        public static int AnaDelayAmount = 15;
        /// <summary>
        /// Starts equal to AnaDelayAmount, so changing AnaDelayAmount later has no effect here
        /// until one of the checks resets the counter.
        /// </summary>
        public static int AnaDelay = AnaDelayAmount;
        /// <summary>
        /// A direction counts as held only when both this state and the current one pass the same
        /// test.
        /// </summary>
        public static GamePadState PrevPad;

        public static bool CheckAnalogLeft() //Analog peaks left
        {
            GamePadState state = GamePad.GetState(GameMain.GamerIndex);
            GamePadThumbSticks sticks = state.ThumbSticks;

            // The threshold of 0.15 acts as a dead zone: a reading of exactly -0.15 is not a push,
            // and a stick inside the dead zone returns false without touching AnaDelay.
            if (sticks.Left.X < -0.15)
            {
                if (PrevPad.ThumbSticks.Left.X < -0.15)
                {
                    // Only a push in the same direction on both frames counts down; if PrevPad
                    // showed no push, the else branch treats it as a new press.
                    AnaDelay -= 1;
                }
                else
                {
                    AnaDelay = AnaDelayAmount;
                }
                // Equal to AnaDelayAmount (15) means the counter was just reset, so a new push
                // fires at once. While held it runs 14 down to 0 and fires again, then resets to
                // 15, which makes the next held frame fire as well. So a hold gives one press, a
                // gap of 14 frames, then pairs of presses on back-to-back frames.
                if (AnaDelay <= 0 || (AnaDelay == AnaDelayAmount))
                {
                    AnaDelay = AnaDelayAmount;
                    return true;
                }
            }
            // Also reached while held with the counter between 1 and 14, which are the skipped
            // frames between repeats.
            return false;
        }
        public static bool CheckAnalogRight() //Analog peaks right
        {
            GamePadState state = GamePad.GetState(GameMain.GamerIndex);
            GamePadThumbSticks sticks = state.ThumbSticks;

            if (sticks.Left.X > 0.15)
            {
                if (PrevPad.ThumbSticks.Left.X > 0.15)
                {
                    // This uses the same AnaDelay as the left check, so pushing left and right on
                    // alternate frames resets the counter each time and fires on every frame.
                    AnaDelay -= 1;
                }
                else
                {
                    AnaDelay = AnaDelayAmount;
                }
                if (AnaDelay <= 0 || (AnaDelay == AnaDelayAmount))
                {
                    AnaDelay = AnaDelayAmount;
                    return true;
                }
            }
            return false;
        }
        public static bool CheckAnalogUp() //Analog peaks up
        {
            GamePadState state = GamePad.GetState(GameMain.GamerIndex);
            GamePadThumbSticks sticks = state.ThumbSticks;

            // Up is positive Y on the left stick, so this test and the negative one in
            // CheckAnalogDown mirror each other.
            if (sticks.Left.Y > 0.15)
            {
                if (PrevPad.ThumbSticks.Left.Y > 0.15)
                {
                    AnaDelay -= 1;
                }
                else
                {
                    AnaDelay = AnaDelayAmount;
                }
                if (AnaDelay <= 0 || (AnaDelay == AnaDelayAmount))
                {
                    AnaDelay = AnaDelayAmount;
                    return true;
                }
            }
            return false;
        }
        public static bool CheckAnalogDown() //Analog peaks down
        {
            GamePadState state = GamePad.GetState(GameMain.GamerIndex);
            GamePadThumbSticks sticks = state.ThumbSticks;

            if (sticks.Left.Y < -0.15)
            {
                if (PrevPad.ThumbSticks.Left.Y < -0.15)
                {
                    AnaDelay -= 1;
                }
                else
                {
                    AnaDelay = AnaDelayAmount;
                }
                if (AnaDelay <= 0 || (AnaDelay == AnaDelayAmount))
                {
                    AnaDelay = AnaDelayAmount;
                    return true;
                }
            }
            return false;
        }

        public static bool CheckDLeft() //D-Pad peaks left
        {
            GamePadState state = GamePad.GetState(GameMain.GamerIndex);
            GamePadDPad dPad = state.DPad;

            // ButtonState.Pressed takes the place of the stick threshold; the counter rules match
            // the analog checks. Moving from a held stick to the pad therefore starts a new press,
            // because PrevPad shows the D-pad as released.
            if (dPad.Left == ButtonState.Pressed)
            {
                if (PrevPad.DPad.Left == ButtonState.Pressed)
                {
                    AnaDelay -= 1;
                }
                else
                {
                    AnaDelay = AnaDelayAmount;
                }
                // If AnaDelayAmount is set to 0 or below, a reset already meets the first test, so
                // every held frame fires with no repeat delay.
                if (AnaDelay <= 0 || (AnaDelay == AnaDelayAmount))
                {
                    AnaDelay = AnaDelayAmount;
                    return true;
                }
            }
            return false;
        }
        public static bool CheckDRight() //D-Pad peaks right
        {
            GamePadState state = GamePad.GetState(GameMain.GamerIndex);
            GamePadDPad dPad = state.DPad;

            if (dPad.Right == ButtonState.Pressed)
            {
                if (PrevPad.DPad.Right == ButtonState.Pressed)
                {
                    AnaDelay -= 1;
                }
                else
                {
                    AnaDelay = AnaDelayAmount;
                }
                if (AnaDelay <= 0 || (AnaDelay == AnaDelayAmount))
                {
                    AnaDelay = AnaDelayAmount;
                    return true;
                }
            }
            return false;
        }
        public static bool CheckDUp() //D-Pad peaks up
        {
            GamePadState state = GamePad.GetState(GameMain.GamerIndex);
            GamePadDPad dPad = state.DPad;

            if (dPad.Up == ButtonState.Pressed)
            {
                if (PrevPad.DPad.Up == ButtonState.Pressed)
                {
                    AnaDelay -= 1;
                }
                else
                {
                    AnaDelay = AnaDelayAmount;
                }
                if (AnaDelay <= 0 || (AnaDelay == AnaDelayAmount))
                {
                    AnaDelay = AnaDelayAmount;
                    return true;
                }
            }
            return false;
        }
        public static bool CheckDDown() //D-PAd peaks down
        {
            GamePadState state = GamePad.GetState(GameMain.GamerIndex);
            GamePadDPad dPad = state.DPad;

            if (dPad.Down == ButtonState.Pressed)
            {
                // When the stick and the D-pad are held together and both are polled each frame,
                // AnaDelay drops by two per frame, so repeats come sooner.
                if (PrevPad.DPad.Down == ButtonState.Pressed)
                {
                    AnaDelay -= 1;
                }
                else
                {
                    AnaDelay = AnaDelayAmount;
                }
                if (AnaDelay <= 0 || (AnaDelay == AnaDelayAmount))
                {
                    AnaDelay = AnaDelayAmount;
                    return true;
                }
            }
            return false;
        }

    }
}
