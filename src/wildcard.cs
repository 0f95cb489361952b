namespace reTension
{
    class wildcard
    {
        /// <summary>
        /// Speed mode: every slot from firstSlot to the end of the grid gets a wild card.
        /// </summary>
        public static void SpeedMode(int firstSlot)
        {
            for (int i = firstSlot; i < ActiveGame.cards.Length; i++)
            {
                ActiveGame.cards[i] = new Reset();
            }
        }

    }//ENDClass
}//ENDNamespace
