/*
 * Plays short pad scripts through Pad.Play from the program's start state, then checks the menu.
 * It covers the splash screen, moving the selection, the controls picture, the storage prompt
 * before the Play card turns over, quitting and the trial message box. Assertions read both the
 * printed draw records and the game's static fields after the run.
 */
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;
using reTension;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void SplashGoesOnToTheMenuWhenAIsReleased()
        {
            string shown = Pad.Play(new[] { "wait 5", "show", "A", "wait 2", "show" });
            // Text before the first record of Images\bk1 comes from the splash screen, and
            // parts[1] starts with the first menu screen shown.
            string[] parts = shown.Split("image 0,0 Images\\bk1");
            Assert.Contains("image 0,0 Images\\logoSplash", parts[0]);
            Assert.Contains(" to Continue", parts[0]);
            Assert.Contains("text 400,645 Controls", parts[1]);
            Assert.Contains("text 950,645 Unlock Full Game!", parts[1]);
            Assert.Equal(GameStates.GameState.Menu, GameStates.gs);
        }

        [Fact]
        public void DPadMovesTheSelectionAndBackOpensTheQuitCard()
        {
            Pad.Play(new[] { "A", "DPadRight", "DPadRight", "DPadRight" });
            Assert.Equal(2, Menu.selectedCard);
            Pad.Play(new[] { "A", "LeftThumbstickRight", "wait 2", "DPadLeft" });
            Assert.Equal(0, Menu.selectedCard);

            string shown = Pad.Play(new[] { "A", "Back", "wait 40", "show", "B", "wait 2" });
            Assert.Contains("Leaving So Soon?", shown);
            Assert.Equal(Menu.MenuState.Main, Menu.ms);
            Assert.False(Menu.cards[2].ShowThisCard);
        }

        [Fact]
        public void XShowsAndHidesTheControlsPicture()
        {
            string shown = Pad.Play(new[] { "A", "X", "show", "X", "show", "wait 1", "show" });
            // Each show prints the background once, so parts[1] to parts[3] hold the three shows
            // in turn; the third comes after the second X and one more frame.
            string[] parts = shown.Split("image 0,0 Images\\bk1");
            Assert.Contains("Images\\Controls", parts[1]);
            Assert.DoesNotContain("Images\\Controls", parts[3]);
        }

        [Fact]
        public void PlayAsksForTheStorageDeviceFirstThenTurnsOver()
        {
            Pad.Play(new[] { "A", "A" });
            Assert.NotNull(GameMain.container);
            Assert.False(Menu.cards[0].ShowThisCard);

            string shown = Pad.Play(Pad.ToPlayCard.Append("show"));
            Assert.True(Menu.cards[0].ShowThisCard);
            Assert.Contains("text 690,85 Game Mode:", shown);
        }

        [Fact]
        public void AOnTheQuitCardEndsTheProgram()
        {
            string shown = Pad.Play(new[] { "A", "DPadRight", "DPadRight", "A", "wait 40", "A", "show" });
            Assert.DoesNotContain("Leaving So Soon?", shown);
        }

        [Fact]
        public void YInATrialShowsTheNoRightsMessageOnce()
        {
            string shown = Pad.Play(new[] { "A", "Y", "wait 5" });
            Assert.True(Guide.IsTrialMode);
            // The Y line and the five wait frames after it run several Updates, yet exactly one
            // message box line may be printed.
            Assert.Single(shown.Split('\n'), line => line.StartsWith("message box:"));
            Assert.DoesNotContain("marketplace", shown);
        }
    }
}
