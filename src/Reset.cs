namespace reTension
{
    /// <summary>
    /// Wild card: picked, it stands as both cards of a pair, and while the game has round resets
    /// left it uses one to put the round's clock back to where the round started.
    /// </summary>
    public class Reset : Card
    {
        public Reset()
        {
            isWild = true;
            TextIndex = -1;
            SetBack("Classic\\Reset");
        }

        public void ApplyCard()
        {
            ActiveGame.card1 = this;
            ActiveGame.card2 = this;
            if (ActiveGame.RoundResets > 0)
            {
                ActiveGame.RoundResets--;
                ActiveGame.TimeLeft = ActiveGame.startTime;
            }
        }

    }//ENDClass
}//ENDNamespace
