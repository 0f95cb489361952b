namespace reTension
{
    /// <summary>
    /// What the player has unlocked: Insane mode comes with a qualifying Hard score and is saved in
    /// config.xml. JustUnlocked shows the menu banner.
    /// </summary>
    class Unlockables
    {
        public static bool AllowInsaneMode = false;
        public static bool JustUnlocked = false;

    }//ENDClass
}//ENDNamespace
