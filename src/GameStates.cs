/*
 * Defines the game's state enums, covering the screen or phase, card reveal, answer matching,
 * button input, mode, card type and difficulty. It also holds one public static field per enum
 * with its starting value. Any code in the program can read or change these fields, and every
 * reader sees the same value.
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
    class GameStates
    {
                   

        //states the game can take on
        public enum GameState
        {
            Splash,
            Menu,
            Idiot,//For Instructions
            Active,
            EndRound,
            NewRound,
            EndGame,
            CategoryRound,
        }
        
        //states for in game
        public enum CardState
        {
            NonSelected,
            Show            
        }

        public enum AnswerState 
        { 
            First, 
            Second,
            match,
            NoMatch,
            none,
        }

        //used for when the user presses a button
        public enum ButtonPressed
        {
            Start,
            Left,
            Right,
            Up,
            Down,
            X,
            Y,
            A,
            B,
            None,
            RightSh,
            LeftSh,
            Back
        }

        //GameModes
        public enum GameMode
        {
            Arcade,
            Speed,
            NotSet
        }

        //CardType
        public enum CardType
        {
            Trivia,
            Classic

        }

        //difficulty
        public enum Difficulty
        {
            Easy,
            Medium,
            Hard,
            Insane
        }

        //default game setup
        public static GameState gs = GameState.Splash;
        public static CardState cs = CardState.NonSelected;
        public static ButtonPressed ds = ButtonPressed.None;
        /// <summary>
        /// AnswerState.none is declared last, with value 4, so default(AnswerState) would be First;
        /// this field therefore names none explicitly.
        /// </summary>
        public static AnswerState ans = AnswerState.none;
        public static GameMode gm = GameMode.NotSet;
        public static CardType ct = CardType.Trivia;
        public static Difficulty dif = Difficulty.Easy;

    }
}
