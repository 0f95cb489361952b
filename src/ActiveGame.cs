/*
 * Runs one round of a card-matching game. newGame sizes the grid and sets the clock, then
 * buildCardArray fills the static cards array with shuffled question/answer pairs. Trivia cards
 * get their text drawn onto them; classic cards get image backs. BuildCards lays the cards out row
 * by row and animates them, DrawHud draws the board and timers, and Update reads the gamepad. A
 * press picks card1 and card2; releasing A scores the pair through IsMatch, Match or Mismatch.
 * Nearly all state is static and shared by these calls, so newGame must fill cards before the
 * other methods index into it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace reTension
{
    public class ActiveGame
    {
        /// <summary>
        /// Values for bp, which latches the button being held so that one press acts once until it
        /// is released. For example, pressing A sets bp to A, and only releasing A returns it to
        /// None.
        /// </summary>
        public enum ButtonPressed
        {
            Left, Right,
            Up, Down, A, None,
            RightSh, LeftSh,
        }
        /// <summary>
        /// Converted by newGame into TimeLeft seconds when a fresh clock starts, so 5 gives 300
        /// seconds.
        /// </summary>
        public static float TimeInMinutes = 5;
        /// <summary>
        /// Seconds added to TimeLeft for each match in Arcade mode.
        /// </summary>
        public static int TimeModifier = 30;
        /// <summary>
        /// Seconds taken from TimeLeft on each mismatch, through Award. At 0 a mismatch costs no
        /// time.
        /// </summary>
        public static int TimePenalty = 0;
        /// <summary>
        /// Number of Update calls counted down after the board is cleared before endORound runs.
        /// Both EndOfRoundCheck and endORound set it back to 100.
        /// </summary>
        public static int EndRoundDelay = 100;
        /// <summary>
        /// Vertical offset of the floating award text in DrawTimeLeft. It drops by 2 per draw from
        /// 100, and once it goes negative the Award is cleared.
        /// </summary>
        public static int Delay = 100;
        public static int NumberOfRounds = 25;
        /// <summary>
        /// Incremented in IsMatch each time two picked cards are compared.
        /// </summary>
        public static int TotalMovesMade = 0;
        public static int PerfectGame = 0;
        /// <summary>
        /// Grid size newGame falls back to when the round's RowCol entry is -1, -1.
        /// </summary>
        public static int TriviaColCnt = 6;
        public static int TriviaRowCnt = 6;
        /// <summary>
        /// When true, newGame reads RowCount and ColumnCount for the current round from
        /// GameMain.RowCol. Their product is the card count passed to buildCardArray.
        /// </summary>
        public static bool GetRowCount = false;
        public static int RowCount = 2;
        public static int ColumnCount = 3;
        public static float TimeLeft = 0; // In Seconds
        /// <summary>
        /// Slots held back from pair building, so 12 cards with 2 wildcards leave 10 slots, which
        /// is 5 pairs.
        /// </summary>
        public static int NumberOfWildcards = 0;
        public static int RoundResets = 0;
        /// <summary>
        /// Signed seconds last added to TimeLeft, shown as +N in lime or - N in red by
        /// DrawTimeLeft. newGame adds any value still pending to a carried-over clock.
        /// </summary>
        public static int Award = 0;

        /// <summary>
        /// All cards of the current round. BuildCards maps index i to a grid cell in row-major
        /// order, so the array length must equal RowCount * ColumnCount.
        /// </summary>
        public static Card[] cards = new Card[1];
        /// <summary>
        /// Column (X) and row (Y) of the highlighted cell. DuringGame compares it with each card's
        /// cell to find HighlightIndex.
        /// </summary>
        static Vector2 HighlightPos = new Vector2(0, 0);
        private static int _HighlightIndex = 0;
        /// <summary>
        /// -1 until the HighlightIndex setter first runs. newGame puts it back to -1 after
        /// resetting the highlight.
        /// </summary>
        private static int _PrevHighlightIndex = -1;
        // This is the HACK that causes
        // the highlighted card to be rendered after all non-highlighted cards.
        private static ArrayList highlightedCard = new ArrayList();
        /// <summary>
        /// True after a Match and false after a Mismatch. It decides the consecutive-match bonus in
        /// Match.
        /// </summary>
        private static bool lastMoveMatch = false;
        /// <summary>
        /// True until the round's first Match or Mismatch, and it gates the 100-point first-pair
        /// bonus.
        /// </summary>
        public static bool FirstMove = true;

        /// <summary>
        /// Cell spacing for the grid, taken from the card model's bounding sphere. newGame sets wdt
        /// and hgt before layout, and DuringGame only computes its own values when wdt is still 0.
        /// </summary>
        BoundingSphere bs = new BoundingSphere();
        private int wdt;
        private int hgt;
        public static ButtonPressed bp = ButtonPressed.None;
        public string CatName = "Spoooky";
        public static Texture2D CurrentBack;
        /// <summary>
        /// The first and second cards picked this turn. Both are null between turns, and Match,
        /// Mismatch and ResetCard clear them.
        /// </summary>
        public static Card card1 = null;
        public static Card card2 = null;
        public static float BoardWidth = 0;
        public static float BoardHeight = 0;       
        /// <summary>
        /// When true, Match and Mismatch leave TimeLeft and Award untouched. This code only reads
        /// it.
        /// </summary>
        private static bool ShowAward = false;
        /// <summary>
        /// True from an A press until IsMatch runs or the shown card becomes matched. While it is
        /// set, GamePadInputCheck blocks highlight movement.
        /// </summary>
        private static bool ShowingCard = false;
        int mins = 0;
        int secs = 0;
        public static Card[] wildCards;
        /// <summary>
        /// Set by EndOfRoundCheck once every non-wild card is matched. It stops BuildCards' layout,
        /// makes DrawHud run the card dance, and is cleared by endORound.
        /// </summary>
        public static bool EndRound = false;
        public static float startTime;
        public static int NumberOfMismatches = 0;
        public static int NumberOfMatches = 0;
        public static int startScore = 0;
        public static int startMatches = 0;
        public static int startMismatches = 0;
        public static int MisDelay = 0;

        public static int HighlightIndex
        {
            get { return _HighlightIndex; }
            // Plays the select sound only on a real change, but always moves the old value into
            // _PrevHighlightIndex. DuringGame assigns it every frame, so after one frame without
            // movement both indices are equal.
            set
            {
                if (_HighlightIndex != value)
                {
                    GameMain.soundBank.PlayCue("CardSelect");
                }
                _PrevHighlightIndex = _HighlightIndex;
                _HighlightIndex = value;
            }
        }

        /// <summary>
        /// Fills consecutive slots with a question then its answer. Both cards share the question's
        /// index as TextIndex, which is what IsMatch compares, and SortCards then scatters the
        /// pairs.
        /// </summary>
        public void buildCardArray(int numberOfCards)
        {
            int counter = 0;
            cards = new Card[numberOfCards];
            Random r = new Random();
            int randomIndex = 0;
            // Pairs are built only into the first slots, for example 12 - 2 wildcards = 10.
            numberOfCards = numberOfCards - NumberOfWildcards;

            ArrayList availableNumbers;
            if (GameStates.ct == GameStates.CardType.Trivia)
            {
                // GetUpperBound(0) is the last index, so every question index is a candidate. Each
                // draw removes one, so no question repeats, but there must be at least as many
                // questions as pairs.
                availableNumbers = FillAvailbleNumbers(GameMain.RoundQuestions.GetUpperBound(0));

                // Each pass fills two slots and advances counter by 2.
                while (counter < numberOfCards)
                {
                    randomIndex = GetIndex(availableNumbers);

                    //Create Model Set
                    cards[counter] = new Card();
                    // The question keeps its own index; the answer below stores counter - 1 after
                    // the increment, the same value. For example, a question at 4 and its answer
                    // at 5 both get TextIndex 4.
                    cards[counter].TextIndex = counter;
                    cards[counter].isQuestion = true;
                    String tempString = GameMain.RoundQuestions[randomIndex];
                    // Strips every character outside 0–127, so only ASCII text reaches
                    // DrawTextOnTexture.
                    tempString = Regex.Replace(tempString, @"[^\u0000-\u007F]", string.Empty);
                    cards[counter].Text = tempString.Trim();
                    // A literal backslash-n in the data becomes a real line break. counter++
                    // passes the current card and then moves to the next slot.
                    Drawing.DrawTextOnTexture(
                        cards[counter].Text.Replace("\\n", "\n"), cards[counter++],
                        "Fonts\\lin24",
                        Microsoft.Xna.Framework.Graphics.Color.Black, true);


                    cards[counter] = new Card();
                    cards[counter].TextIndex = counter - 1;
                    cards[counter].isQuestion = false;
                    tempString = GameMain.RoundAnswers[randomIndex];
                    tempString = Regex.Replace(tempString, @"[^\u0000-\u007F]", string.Empty);
                    cards[counter].Text = tempString.Trim();
                    Drawing.DrawTextOnTexture(
                        cards[counter].Text.Replace("\\n", "\n"), cards[counter++],
                        "Fonts\\lin24",
                        Microsoft.Xna.Framework.Graphics.Color.Black, true);
                }
            }
            else
            {
                // Classic mode uses a fixed 26-entry set, copied in from Card's classic lists
                // before the draws.
                GameMain.RoundQuestions = new String[26];
                GameMain.RoundAnswers = new String[26];
                Card.ClassicQuestions.CopyTo(GameMain.RoundQuestions, 0);
                Card.ClassicAnswers.CopyTo(GameMain.RoundAnswers, 0);

                // Candidates 0 through 25, that is 26 indices.
                availableNumbers = FillAvailbleNumbers(25);

                // Stops once at most one slot remains. For example, 10 slots fill 0–9 and exit at
                // 10, while 11 slots also stop at 10 and leave slot 10 unfilled.
                while (counter < numberOfCards - 1)
                {
                    randomIndex = GetIndex(availableNumbers);

                    //Create Model Set
                    cards[counter] = new Card();
                    cards[counter].TextIndex = counter;
                    cards[counter].isQuestion = true;
                    cards[counter].Text = "";
                    // Each classic card loads the card model and shows its pair's entry through
                    // SetBack; its Name holds the same entry.
                    cards[counter].Load("Models\\Card", 1000f);
                    cards[counter].SetBack(GameMain.RoundQuestions[randomIndex]);
                    cards[counter++].Name = GameMain.RoundQuestions[randomIndex];

                    cards[counter] = new Card();
                    cards[counter].TextIndex = counter - 1;
                    cards[counter].Text = "";
                    cards[counter].Load("Models\\Card", 1000f);
                    cards[counter].Name = GameMain.RoundAnswers[randomIndex];
                    cards[counter].SetBack(GameMain.RoundAnswers[randomIndex]);
                    cards[counter++].isQuestion = false;
                }
            }
            if (GameStates.gm == GameStates.GameMode.Speed)
            {
                // counter is now the first slot after the pairs.
                wildcard.SpeedMode(counter);
            }
              
            // Pairs were built in adjacent slots; shuffling spreads them across the grid.
            SortCards();
        }

        // One Random for all of GetIndex's draws: Randoms made within the same clock tick
        // repeat the same values.
        private static Random rr = new Random();
        /// <summary>
        /// Draws without replacement. For example, from {0,1,2,3}, a roll of 2 returns 2 and leaves
        /// {0,1,3}. The list must not be empty.
        /// </summary>
        private static int GetIndex(ArrayList numbers)
        {
            int i = rr.Next(0, numbers.Count);
            int index = (int)numbers[i];
            numbers.RemoveAt(i);
            return index;
        }

        /// <summary>
        /// Returns 0 through Max inclusive, so 25 gives 26 entries.
        /// </summary>
        private static ArrayList FillAvailbleNumbers(int Max)
        {
            ArrayList numbers = new ArrayList();
            int index = 0;
            while (index <= Max)
            {
                numbers.Add(index++);
            }
            return numbers;
        }

        /// <summary>
        /// Returns a question index not yet in usedNumbers. Random draws exclude the last index
        /// because Next's upper bound is exclusive. After 20 collisions it scans every index, last
        /// included, for the first unused one. If all are used, it returns the last random draw.
        /// </summary>
        private static int GetRandom(Random rand, int qNdx,ArrayList usedNumbers)
        {
            int x = 0;
            int y = 0;
            qNdx = rand.Next(0, GameMain.RoundQuestions.GetUpperBound(0));
            while (usedNumbers.Contains(qNdx) && x < 20)
            {
                x++;
                qNdx = rand.Next(0, GameMain.RoundQuestions.GetUpperBound(0));
            }
            if (x >= 20)
            {
                for (y = 0; y <= GameMain.RoundQuestions.GetUpperBound(0); y++)
                {
                    if (usedNumbers.Contains(y))
                    {
                        continue;
                    }
                    else
                    {
                        x = 0;
                        return y;
                    }
                }
            }
            x = 0;
            return qNdx;
        }    // End GetRandom
        /// <summary>
        /// Swaps each position with a random one anywhere in the array; empty slots move along with
        /// the cards.
        /// </summary>
        private void SortCards()
        {
            Card tempCard;
            int index;
            Random rand = new Random();
            int randomChance = 0;
            for (index = 0; index <= cards.GetUpperBound(0); index++)
            {
                tempCard = cards[index];
                randomChance = rand.Next(0, cards.GetUpperBound(0) + 1);
                cards[index] = cards[randomChance];
                cards[randomChance] = tempCard;
            }
        }    // End SortCards

        /// <summary>
        /// Sets the grid size and clock, optionally loads trivia data, builds the cards, measures
        /// the card model for spacing and camera, then resets per-round scoring and selection
        /// state.
        /// </summary>
        public void newGame()
        {
            if (GetRowCount)
            {
                RowCount = GameMain.RowCol[GameMain.currentRound, 0];
                ColumnCount = GameMain.RowCol[GameMain.currentRound, 1];
                // -1, -1 in RowCol means this round uses the trivia default grid.
                if (RowCount == -1 && ColumnCount == -1)
                {
                    RowCount = TriviaRowCnt;
                    ColumnCount = TriviaColCnt;   
                }
            }
            // A zero clock starts fresh; otherwise the remaining time carries over plus any Award
            // still pending, which is then cleared.
            if (TimeLeft == 0)
            {
                TimeLeft = TimeInMinutes * 60; // In Seconds
            }
            else
            {
                TimeLeft += Award;
                Award = 0;
            }
            BoardWidth = 0;

            if (GameStates.ct == GameStates.CardType.Trivia)
            {
                // Exceptions are swallowed, so buildCardArray then draws from whatever
                // RoundQuestions already holds.
                try
                {
                    XML.GetMatches();
                }
                catch (Exception)
                { }
            }
            buildCardArray(RowCount * ColumnCount);
            HighlightPos = new Vector2(0, 0);
            // Card 0 must exist, and its model's Tag must hold a BoundingSphere.
            cards[0].cardModel = cards[0].Load("Models/card", 1000f);
            bs = (BoundingSphere)cards[0].cardModel.Tag;
            // A radius of 100 gives wdt 220 and hgt 100.
            wdt = Convert.ToInt32(
                Math.Round(bs.Radius * 2.2));
            hgt = Convert.ToInt32(
                Math.Round(bs.Radius * 1f));
            // With 3 columns at wdt 220, X = 440, the x of the last column. With 2 rows at hgt
            // 100, Y = -200.
            Camera.X = ColumnCount * wdt - wdt;
            Camera.Y = RowCount * hgt * -1;
            Camera.Z = FindCameraHeight(wdt, hgt, RowCount, ColumnCount);

            Camera.targetPosition = new Vector3(Camera.X, Camera.Y, Camera.Z);
            // Going through the setter plays the select sound if the index was nonzero; the next
            // line overrides the saved previous index.
            HighlightIndex = 0;
            _PrevHighlightIndex = -1;
            lastMoveMatch = false;
            FirstMove = true;
            startTime = 0f;
            startScore = 0;
            startMatches = 0;
            startMismatches = 0;
        }  // New Game
        
        /// <summary>
        /// Picks a camera distance that fits the grid. Height-based sizing is used for the first
        /// Arcade classic round, square or nearly square grids and two listed rounds; wide grids use
        /// a width-based distance. Example: 2 rows at Height 50 in that first round give 2 * 50 * 7
        /// = 700.
        /// </summary>
        private int FindCameraHeight(int Width, int Height, int RowCount, int ColumnCnt)
        {
            if (GameMain.currentRound == 0 && GameStates.ct == GameStates.CardType.Classic && GameStates.gm == GameStates.GameMode.Arcade)
            {
                return RowCount * Height * 7;
            }
            else if (RowCount == ColumnCnt || RowCount == ColumnCnt-1 || (GameMain.currentRound == 16 && GameStates.ct == GameStates.CardType.Trivia) || (GameMain.currentRound == 14 && GameStates.ct == GameStates.CardType.Classic && GameStates.gm == GameStates.GameMode.Arcade))
            {
                // Also covers grids one column wider than tall. For example, 2 × 3 at Height 100
                // gives 2 * 100 * 5 = 1000.
                return RowCount * Height*5;
            }
            else
            {
                // Reads the static ColumnCount, which newGame passes as ColumnCnt anyway. For
                // example, 4 columns at Width 220 give 4 * 220 * 1.5 = 1320.
                return (int)(ColumnCount  * Width * 1.5);
            }
        }

        /// <summary>
        /// Walks cards in index order and lets DuringGame advance a shared row/column cursor.
        /// column starts at -1 so the first card lands at (0,0). It is skipped while EndRound is
        /// set, so CardDance's positions are not overwritten.
        /// </summary>
        public void BuildCards()
        {
            int cardCount = RowCount * ColumnCount;
            int counter = 0;
            int row = 0;
            int column = -1;
            int StartX = 0;
            int StartY = 0;
            if (!EndRound)
            {
                Random rand = new Random();
                for (counter = 0; counter < cardCount; counter++)
                {
                    {
                        DuringGame(counter, ref row, ref column, StartX, StartY, rand);
                    }
                } // For each card
            }
        }

        /// <summary>
        /// Places and animates one card for this frame. It advances the grid cursor, loads the
        /// model when missing, applies the highlight skin, and moves the card toward its rest or
        /// shown position.
        /// </summary>
        private void DuringGame(
            int i, 
            ref int row, 
            ref int column, 
            int StartX, 
            int StartY,
            Random rand)
        {
            // With 3 columns the cursor visits (0,0), (1,0), (2,0), then (0,1).
            if (column < ColumnCount - 1)
            {
                column = column+1;
            }
            else
            {
                column = 0;
                row++;
            }  // end columns
            if (cards[i].HideCard == false)
            {
                if (cards[i].cardModel == null)
                {
                    cards[i].cardModel = cards[i].Load("Models\\card", 1000f);
                }
            }            
            // Only the card in the highlighted cell gets the highlight skin, and it becomes
            // HighlightIndex.
            if (new Vector2(column, row) == HighlightPos)
            {
                cards[i].CurrentTexture = "highlightSkin";
                HighlightIndex = i;

                if (cards[HighlightIndex].ShowThisCard)
                {
                    // A shown card climbs 800 and turns 0.3 per frame, capped 3000 below the
                    // camera with rotation 3.2, the value used for face-up cards. For example,
                    // with the camera at Z 5000 it goes 800, 1600, then 2400, which is clamped to
                    // 2000.
                    cards[HighlightIndex].ZForCard = cards[HighlightIndex].ZForCard + 800;
                    cards[HighlightIndex].ShowCardRotation = cards[HighlightIndex].ShowCardRotation + 0.3f;
                    if (cards[HighlightIndex].ZForCard >= (int)(Camera.targetPosition.Z - 3000))
                    {
                        cards[HighlightIndex].ZForCard = (int)(Camera.targetPosition.Z - 3000);
                        cards[HighlightIndex].ShowCardRotation = 3.2f;
                    }
                }
            }
            else
            {
                cards[i].CurrentTexture = "cardSkin";
            }
            // Fallback spacing, used only if newGame has not set wdt.
            if (wdt == 0)
            {
                bs = (BoundingSphere)cards[i].cardModel.Tag;

                wdt = Convert.ToInt32(
                        Math.Ceiling(bs.Radius * 4.5));
                hgt = Convert.ToInt32(
                    Math.Ceiling(bs.Radius*3.2));
            }
            if (i == HighlightIndex && cards[HighlightIndex].ShowThisCard == true)
            {                    
                // The shown card sits at the camera's X and Y, so it is centred in view at its
                // lifted Z.
                cards[i].modelPosition = new Vector3(
                Camera.targetPosition.X,
                Camera.targetPosition.Y,
                cards[i].ZForCard);
            }
            else
            {
                // Rest position: column 2, row 1 with wdt 220 and hgt 100 gives (440, -100).
                cards[i].modelPosition = new Vector3(
                        StartX + (column * wdt),
                        StartY + row*hgt*-1,
                    cards[i].ZForCard);

                if (cards[i].ZForCard > 0)
                {
                    // Lifted cards fall 395–499 per frame and spin while face down, so a card at
                    // 2000 lands in 5 or 6 frames.
                    cards[i].ZForCard = cards[i].ZForCard - rand.Next(395, 500);
                    if(cards[i].FlippedOver == false)
                    {
                        cards[i].ShowCardRotation = cards[i].ShowCardRotation + 0.3f;
                    }
                }
                else if (cards[i].ZForCard <= 0 || cards[i].ShowCardRotation > 0)
                {
                    // On landing, the card's Z clamps to 0 and its rotation snaps to 0 if face
                    // down or 3.2 if face up.
                    cards[i].ZForCard = 0;
                    if(cards[i].FlippedOver == false)
                    {
                        cards[i].ShowCardRotation = 0;
                    }
                    else
                    {
                        cards[i].ShowCardRotation = 3.2f;
                    }
                }
            }
        }    // End DuringGame
        
        /// <summary>
        /// Draws the background and cards first, then the timer, round and category overlays. While
        /// EndRound is set it also runs the card dance.
        /// </summary>
        public void DrawHud()
        {
            DrawBackground();
            DrawCards();
            DrawTimeScoreBackground();
            DrawRoundNumber();
            DrawTimeLeft();
            if (GameStates.gm == GameStates.GameMode.Arcade)
            {
                DrawCatHolder();
            }
            if (EndRound)
            {
                DrawRoundCleared();
            }
        }

        private void DrawCatHolder()
        {
            if (GameStates.ct == GameStates.CardType.Trivia)
            {
                Drawing.DrawImage("Images\\CatHolder", 
                    new Point(GameMain.WinWidth/2 - 425, GameMain.WinHeight- 113));
                // Trivia only: the current round's category, centred near the bottom of the
                // window.
                Drawing.DrawTextCenter(GameMain.Categories[GameMain.currentRound], 
                        "Fonts\\lin30",
                        Microsoft.Xna.Framework.Graphics.Color.White,
                        GameMain.WinHeight - 110);
            }
        }

        private void DrawTimeScoreBackground()
        {
            Drawing.DrawImage("Images\\Timer", new Point(100, 50));

            // In trial mode, an unlock prompt with the Y button image is drawn next to the timer.
            if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
            {
                Drawing.DrawText("Unlock Full Game!", new Point(GameMain.WinWidth / 2 - 90, 80), "Fonts\\lin24", Microsoft.Xna.Framework.Graphics.Color.White);
                Drawing.DrawImage("images\\Y", new Point(GameMain.WinWidth / 2 - 150, 80), 50,50);                
            }
        }

        private void DrawRoundNumber()
        {
            Drawing.DrawImage("Images\\Round", new Point(GameMain.WinWidth-431, 50));
            
            // currentRound is zero-based, so round 0 displays as 1, followed by " of " and
            // NumberOfRounds.
            Drawing.DrawText((GameMain.currentRound +1).ToString(), new Point(GameMain.WinWidth-330, 90), "Fonts\\Lin24", Microsoft.Xna.Framework.Graphics.Color.White);
            Drawing.DrawText(NumberOfRounds.ToString(), new Point(GameMain.WinWidth - 230, 90), "Fonts\\Lin24", Microsoft.Xna.Framework.Graphics.Color.White);
            Drawing.DrawText(" of ", new Point(GameMain.WinWidth - 300, 90), "Fonts\\Lin24", Microsoft.Xna.Framework.Graphics.Color.Lime);    
        }

        private void DrawRoundCleared()
        {
            CardDance();
        }

        /// <summary>
        /// One set of random values per call is shared by every card. Each card's rotation becomes
        /// card 0's rotation plus 0–0.18, and each rises 100–249 in Z. This runs every frame while
        /// EndRound holds, so the cards keep spinning together and climbing.
        /// </summary>
        private void CardDance()
        {
            Random r = new Random();
            int i = 0;
            float modr = r.Next(0,10);
            float oldr = cards[i].ShowCardRotation;
            float modur = r.Next(0,10);
            int modh = r.Next(100,250);
            for(i = 0; i <= cards.GetUpperBound(0);i++)
            {
                cards[i].ShowCardRotation = oldr + modr/50;
                cards[i].modelRotation = modur + modr/50;
                
                
                cards[i].ZForCard += modh;
                cards[i].modelPosition = new Vector3(
                 cards[i].modelPosition.X,cards[i].modelPosition.Y,cards[i].ZForCard);
            }
        }
        private void DrawBackground()
        {
            Drawing.DrawBackgroundImage(GameMain.CurrentBackground, new Point(0, 0));
        }

        private void DrawTimeLeft()
        {            
             // A TimeLeft of 125.7 gives mins 2 and secs 5; the int cast drops the fraction.
             mins= (int)Math.Floor(TimeLeft / 60);
             secs=(int)(TimeLeft % 60);
             int x = 190;
             if (Delay >= 0)
             {
                 // The award text is drawn twice, a black copy 2 pixels offset under the coloured
                 // one. Its y of 100 + Delay rises from 200 to 100 as Delay falls. Positive awards
                 // show only in Arcade mode; negative ones show in any mode.
                 if (Award > 0 && GameStates.gm == GameStates.GameMode.Arcade)
                 {
                     Drawing.DrawText("+" + Award.ToString("00"), new Point(x + 95, 102 + Delay), "Fonts\\lin24", Microsoft.Xna.Framework.Graphics.Color.Black);
                     Drawing.DrawText("+" + Award.ToString("00"), new Point(x + 93, 100 + Delay), "Fonts\\lin24", Microsoft.Xna.Framework.Graphics.Color.Lime);
                     Drawing.DrawText("Seconds", new Point(x + 168, 102 + Delay), "Fonts\\lin24", Microsoft.Xna.Framework.Graphics.Color.Black);
                     Drawing.DrawText("Seconds", new Point(x + 166, 100 + Delay), "Fonts\\lin24", Microsoft.Xna.Framework.Graphics.Color.Lime);
                     // Since Delay falls by 2 from 100, it reaches exactly 0. Here it becomes -1,
                     // then -3 after the subtraction, which ends the display.
                     if (Delay == 0)
                     {
                         Delay = -1;
                     }
                 }
                 else if (Award < 0)
                 {
                     Drawing.DrawText("- " + (Award * -1).ToString("00"), new Point(x + 95, 102 + Delay), "Fonts\\lin24", Microsoft.Xna.Framework.Graphics.Color.Black);
                     Drawing.DrawText("- " + (Award * -1).ToString("00"), new Point(x + 93, 100 + Delay), "Fonts\\lin24", Microsoft.Xna.Framework.Graphics.Color.Red);
                     Drawing.DrawText("Seconds", new Point(x + 168, 102 + Delay), "Fonts\\lin24", Microsoft.Xna.Framework.Graphics.Color.Black);
                     Drawing.DrawText("Seconds", new Point(x + 166, 100 + Delay), "Fonts\\lin24", Microsoft.Xna.Framework.Graphics.Color.Red);
                     if (Delay == 0)
                     {
                         Delay = -1;
                     }
                 }
                 Delay -= 2;
             }
             else
             {
                 // Once the animation is over the Award is cleared, so newGame only adds an award
                 // that is still on screen.
                 Award = 0;
             }

            Drawing.DrawText( mins.ToString("00"), new Point(162, 90), "Fonts\\lin24", Microsoft.Xna.Framework.Graphics.Color.White);
            Drawing.DrawText( "Mins", new Point(205, 90), "Fonts\\lin24", Microsoft.Xna.Framework.Graphics.Color.Lime);
            Drawing.DrawText( secs.ToString("00"), new Point(280, 90), "Fonts\\lin24", Microsoft.Xna.Framework.Graphics.Color.White);
            Drawing.DrawText( "Secs", new Point(325, 92), "Fonts\\lin24", Microsoft.Xna.Framework.Graphics.Color.Lime);
        }

        /// <summary>
        /// Draws cards at rest first and collects lifted or moving cards, drawing them afterwards.
        /// While a pair is selected, it also turns every other unmatched card face down and clears
        /// its shown state.
        /// </summary>
        private static void DrawCards()
        {
            int i = 0;
            highlightedCard.Clear();
            for (i = 0; i <= cards.GetUpperBound(0); i++)
            {
                if (cards[i].ZForCard == 0)
                {
                    cards[i].Draw();
                }
                else
                {
                    highlightedCard.Add(cards[i]);
                }

                if (card1 != cards[i] && card2 != cards[i] &&
                    card1 != null && card2 != null &&
                    cards[i].isMatched == false)
                {
                    cards[i].FlippedOver = false;
                    cards[i].HideCard = false;
                    cards[i].ShowThisCard = false;
                }
            }
            for (i = 0; i < highlightedCard.Count; i++)
            {
                ((Card)highlightedCard[i]).Draw();
            }
        }

        /// <summary>
        /// Reads the gamepad only while the round is unfinished and a pad is connected. After the
        /// board is cleared, it counts EndRoundDelay down once per call, so endORound runs about
        /// 100 calls later.
        /// </summary>
        public void Update()
        {
            if (!EndOfRoundCheck())
            {
                if (GamePad.GetState(GameMain.GamerIndex).IsConnected)
                {
                    GamePadInputCheck();
                 }
            }
            else
            {
                if (EndRoundDelay == 0)
                {
                    endORound();
                }
                else
                {
                    EndRoundDelay--;
                }
            }
        }

        /// <summary>
        /// Moves the game to the end-of-round state and rearms the round-end flag and delay for the
        /// next round.
        /// </summary>
        private static void endORound()
        {
           
            GameStates.gs = GameStates.GameState.EndRound;
            EndRound = false;
            EndRoundDelay = 100;
        }    
         private void GamePadInputCheck()
         {
             if (GamePad.GetState(GameMain.GamerIndex).Buttons.Back == ButtonState.Pressed)
             {
                 GameMain.Paused = !GameMain.Paused;
                 Pause.ps = Pause.pauseState.Quit;
             }

             // Once the shown card is matched, highlight movement is allowed again.
             if (cards[HighlightIndex].isMatched && ShowingCard)
             {
                 ShowingCard = false;
             }

             if (!ShowingCard)
             {
                 DigitalCheck();
                 AnalogCheck();
             }

             if (!cards[HighlightIndex].isMatched)
             {
                 GamePadButtonCheck();
             }
             // This frame's pad state is stored after all checks have run.
             SoInput.PrevPad = GamePad.GetState(GameMain.GamerIndex);
         }

         /// <summary>
         /// Moves the highlight one cell per D-pad check, clamped to rows 0..RowCount-1 and columns
         /// 0..ColumnCount-1.
         /// </summary>
         private void DigitalCheck()
        {
            if (SoInput.CheckDUp())
            {
                bp = ButtonPressed.None;
                if (HighlightPos.Y > 0)
                    HighlightPos = new Vector2(HighlightPos.X, HighlightPos.Y - 1);
            }
            if (SoInput.CheckDDown())
            {
                bp = ButtonPressed.None;
                if (HighlightPos.Y < RowCount - 1)
                    HighlightPos = new Vector2(HighlightPos.X, HighlightPos.Y + 1);
            }
            if (SoInput.CheckDRight())
            {
                bp = ButtonPressed.None;
                if (HighlightPos.X < ColumnCount)
                {
                    if (HighlightPos.X < ColumnCount - 1)
                        HighlightPos = new Vector2(HighlightPos.X + 1, HighlightPos.Y);
                }
            }
            if (SoInput.CheckDLeft())
            {
                bp = ButtonPressed.None;
                if (HighlightPos.X > 0)
                    HighlightPos = new Vector2(HighlightPos.X - 1, HighlightPos.Y);
            }
        }

        /// <summary>
        /// Does the same as DigitalCheck, driven by the thumbstick checks.
        /// </summary>
        private void AnalogCheck()
        {
            if (SoInput.CheckAnalogUp())
            {
                bp = ButtonPressed.None;
                if (HighlightPos.Y > 0)
                    HighlightPos = new Vector2(HighlightPos.X, HighlightPos.Y - 1);
            }
            if (SoInput.CheckAnalogDown())
            {
                bp = ButtonPressed.None;
                if (HighlightPos.Y < RowCount - 1)
                    HighlightPos = new Vector2(HighlightPos.X, HighlightPos.Y + 1);
            }
            if (SoInput.CheckAnalogRight())
            {
                bp = ButtonPressed.None;
                if (HighlightPos.X < ColumnCount)
                {
                    if (HighlightPos.X < ColumnCount - 1)
                        HighlightPos = new Vector2(HighlightPos.X + 1, HighlightPos.Y);
                }
            }
            if (SoInput.CheckAnalogLeft())
            {
                bp = ButtonPressed.None;
                if (HighlightPos.X > 0)
                    HighlightPos = new Vector2(HighlightPos.X - 1, HighlightPos.Y);
            }
        }

        /// <summary>
        /// Handles A as a latched press and release. The press shows the highlighted card and fills
        /// card1, then card2; the release scores the pair through IsMatch. In trial mode, Y is
        /// latched through GameStates.ds and opens the purchase menu on release.
        /// </summary>
        private void GamePadButtonCheck()
         {
            //get the state of A from the first use controller
            if (GamePad.GetState(
              GameMain.GamerIndex).Buttons.A == ButtonState.Pressed &&
              bp == ButtonPressed.None
              && !cards[HighlightIndex].isMatched
         )
            {
                // Resets the previously highlighted card. A matched card keeps the face-up
                // rotation 3.2; any other card turns face down.
                cards[_PrevHighlightIndex].FlippedOver = false;
                cards[_PrevHighlightIndex].HideCard = false;
                cards[HighlightIndex].ShowThisCard = false;                    
                GameMain.soundBank.PlayCue("CardShow");
                
                if(cards[_PrevHighlightIndex].isMatched)
                {
                    cards[_PrevHighlightIndex].ShowCardRotation = 3.2f;
                }
                else
                {
                    cards[_PrevHighlightIndex].ShowCardRotation = 0;
                }

                bp = ButtonPressed.A;
                cards[HighlightIndex].ShowThisCard = true;
                ShowingCard = true;

                if(card1 == null)
                {
                    if (card2 != null)
                    {
                        if (card2.FlippedOver == true)
                        {
                            card1.FlippedOver = false;
                            card2.FlippedOver = false;
                        }
                    }
                    card1 = cards[HighlightIndex];                
                  }
                else if(card2 == null)
                {
                    card2 = cards[HighlightIndex];
                    // Picking the same card twice does not form a pair, so card2 is cleared again.
                    if (card1 == card2)
                    {
                        card2 = null;
                    }
                }
            }    // End Card 1            

            if (GamePad.GetState(
              GameMain.GamerIndex).Buttons.A == ButtonState.Released &&
              bp == ButtonPressed.A
              )
            {
                bp = ButtonPressed.None;
                // With only card1 picked and unmatched, the check stops before touching card2, and
                // IsMatch just leaves the card face up.
                if (!card1.isMatched || !card2.isMatched)
                {
                    IsMatch();
                }
            }

            if (GamePad.GetState(
              GameMain.GamerIndex).IsButtonDown(Buttons.Y) &&
              GameStates.ds == GameStates.ButtonPressed.None &&
              Guide.IsTrialMode
         )
            {
                GameStates.ds = GameStates.ButtonPressed.Y;
                return;
            }

            if (GamePad.GetState(
              GameMain.GamerIndex).IsButtonUp(Buttons.Y) &&
              GameStates.ds == GameStates.ButtonPressed.Y
              )
            {
                GameStates.ds = GameStates.ButtonPressed.None;
                   Menu.BuyDisGame(false);
            }
        }    // GamepadButtonCheck

       /// <summary>
       /// Turns the highlighted card face up. Without a wildcard, a full pair with the same
       /// TextIndex, other than -1, and two different cards is a Match; different TextIndex values
       /// are a Mismatch. For example, 4 and 4 match and 4 and 6 do not. Two -1 cards fall through
       /// both branches and stay selected. With a wildcard, the card's runtime type name picks the
       /// effect.
       /// </summary>
       public static void IsMatch()
        {
                cards[HighlightIndex].ShowThisCard = false;
                cards[HighlightIndex].FlippedOver = true;
                ShowingCard = false;
                if (!cards[HighlightIndex].isWild && (card1 == null || !card1.isWild))
                {                    
                    if (card1 != null && card2 != null)
                    {
                        TotalMovesMade++;
                        if (card1 != card2 &&
                            card1.TextIndex == card2.TextIndex && card1.TextIndex != -1)
                        {
                            // Match
                            Match();
                            return;
                        }
                        else if (card1 != null && card2 != null)
                        {
                            // You guessed Wrong
                            if (card1.TextIndex != card2.TextIndex)
                            {
                                Mismatch();
                                return;
                            }
                        }
                    }
                }
                else
                {
                    string tranName = cards[HighlightIndex].GetType().ToString();
                    switch (tranName)
                    {
                        case "reTension.Reset":
                            {
                                ResetCard();
                                break;
                            }
                    }
                }
        }

        /// <summary>
        /// Applies the Reset card, then hides both selected cards and clears the selection. card1
        /// and card2 must both be set.
        /// </summary>
        private static void ResetCard()
        {
            (cards[HighlightIndex] as Reset).ApplyCard();
            card1.FlippedOver = true;
            card2.FlippedOver = true;
            card1.HideCard = true;
            card2.HideCard = true;
            card1 = null;
            card2 = null;
        }
        /// <summary>
        /// Turns both cards face down and counts the miss. Unless ShowAward is set, it charges
        /// TimePenalty; a penalty of 10 makes Award -10, takes 10 seconds off, and shows "- 10
        /// Seconds" in red. It also ends the match streak.
        /// </summary>
        private static void Mismatch()
        {
            card1.FlippedOver = false;
            card2.FlippedOver = false;
            card1.HideCard = false;
            card1.ZForCard = 0;

            card2.HideCard = false;
            NumberOfMismatches++;

            if (!ShowAward)
            {
                Award = TimePenalty*-1;
                TimeLeft += Award;
                Delay = 100;
            }
            card1 = null;
            card2 = null;

            if (GameStates.gm == GameStates.GameMode.Arcade)
            {
                // Each mismatch costs 2 points in Arcade mode.
                GameMain.GameScore -= 2;
            }
            lastMoveMatch = false;
            FirstMove = false;
        }    //End Mismatch

        /// <summary>
        /// Marks both cards matched and writes "Matched!" over their faces. In Arcade mode it adds
        /// TimeModifier seconds and 25 points, 25 bonus for consecutive matches, and 100 bonus if
        /// the game's first pair is matched without a mismatch.
        /// </summary>
        public static void Match()
        {
            GameMain.soundBank.PlayCue("Match");
            card1.FlippedOver = true;
            card2.FlippedOver = true;
            card1.HideCard = true;
            card2.HideCard = true;

            
                // The text is drawn onto each card's own face texture.
                Drawing.DrawTextOnTexture("Matched!", card1, "Fonts\\lin48", Microsoft.Xna.Framework.Graphics.Color.Lime, true);
                Drawing.DrawTextOnTexture("Matched!", card2, "Fonts\\lin48", Microsoft.Xna.Framework.Graphics.Color.Lime, true);
           
            card1.isMatched = true;
            card2.isMatched = true;

            if (!ShowAward && GameStates.gm == GameStates.GameMode.Arcade)
            {
                // Award is stored for display. With TimeModifier 30, TimeLeft goes from 120 to 150
                // and "+30 Seconds" rises in lime.
                Award = TimeModifier;
                TimeLeft += TimeModifier;
                Delay = 100;
            }

            card1 = null;
            card2 = null;

            if (GameStates.gm == GameStates.GameMode.Arcade)
            {
                GameMain.GameScore += 25;

                // For example, matching the first pair gives 25 points plus 100 bonus, and a
                // second match in a row adds another 25 plus 25 bonus.
                if (lastMoveMatch)
                {
                    GameMain.BonusScore += 25;
                }
                if (FirstMove)
                {
                    GameMain.BonusScore += 100;
                    FirstMove = false;
                }
            }
            NumberOfMatches++;
            lastMoveMatch = true;
            
        }    //End Match

        /// <summary>
        /// A latched D-pad move: a press moves one row and sets bp, and no further move happens
        /// until that direction is released.
        /// </summary>
        private static void GamePadUpDownCheck()
        {
            if (GamePad.GetState(
              GameMain.GamerIndex).DPad.Up == ButtonState.Pressed &&
              bp == ButtonPressed.None
                )
            {
                bp = ButtonPressed.Up;
                if (HighlightPos.Y > 0)
                    HighlightPos = new Vector2(HighlightPos.X, HighlightPos.Y - 1);
            }
            if (GamePad.GetState(
              GameMain.GamerIndex).DPad.Up == ButtonState.Released &&
              bp == ButtonPressed.Up)
            {
                bp = ButtonPressed.None;
            }

            if (GamePad.GetState(
              GameMain.GamerIndex).DPad.Down == ButtonState.Pressed &&
              bp == ButtonPressed.None
                )
            {
                bp = ButtonPressed.Down;
                if (HighlightPos.Y < RowCount - 1)
                    HighlightPos = new Vector2(HighlightPos.X, HighlightPos.Y + 1);
            }
            if (GamePad.GetState(
              GameMain.GamerIndex).DPad.Down == ButtonState.Released &&
              bp == ButtonPressed.Down)
            {
                bp = ButtonPressed.None;
            }
        }    // End Gamepadupdown

        /// <summary>
        /// Does the same latching for columns, clamped to 0..ColumnCount-1.
        /// </summary>
        private static void GamePadLeftRightCheck()
        {
            if (GamePad.GetState(
              GameMain.GamerIndex).DPad.Right == ButtonState.Pressed &&
              bp == ButtonPressed.None
                )
            {
                bp = ButtonPressed.Right;
                if (HighlightPos.X < ColumnCount)
                {
                    if (HighlightPos.X < ColumnCount - 1)
                        HighlightPos = new Vector2(HighlightPos.X + 1, HighlightPos.Y);
                }
            }
            if (GamePad.GetState(
              GameMain.GamerIndex).DPad.Right == ButtonState.Released &&
              bp == ButtonPressed.Right)
            {
                bp = ButtonPressed.None;
            }

            if (GamePad.GetState(
              GameMain.GamerIndex).DPad.Left == ButtonState.Pressed &&
              bp == ButtonPressed.None
                )
            {
                bp = ButtonPressed.Left;
                if (HighlightPos.X > 0)
                    HighlightPos = new Vector2(HighlightPos.X - 1, HighlightPos.Y);
            }
            if (GamePad.GetState(
              GameMain.GamerIndex).DPad.Left == ButtonState.Released &&
              bp == ButtonPressed.Left)
            {
                bp = ButtonPressed.None;
            }
        }    // End Gamepad Left Right

        /// <summary>
        /// Returns false at the first unmatched non-wild card. On its first true result it sets
        /// EndRound and arms the 100-call delay, and later calls return true without rearming. For
        /// example, 12 cards with 10 matched and 2 wild count as cleared.
        /// </summary>
        private static bool EndOfRoundCheck()
        {
            int i = 0;
            for (i = 0; i <= cards.GetUpperBound(0); i++)
            {
                if (!cards[i].isMatched && !cards[i].isWild)
                {
                    return false;
                }
            }
            if (!EndRound)
            {
                EndRound = true;
                EndRoundDelay = 100;
            }
            return true;
        }
        
    }        // End ActiveGame
}        // End Namespace
