/*
 * Declares the user-facing strings a locale supplies. The menu and scores screens read properties
 * with these names through GlobalManager.Locale to fill their text labels.
 */
namespace Assets.Scripts {
    public interface ILocalization {
        
        string NewGame { get; }
        string Score { get; }
        string Lifes { get; }
        string NextShip { get; }
        string Pause { get; }
        string SoundOn { get; }
        string SoundOff { get; }
        string Continue { get; }
        string Exit { get; }
        string GameOver { get; }
        string YouScore { get; }
        string AreYouSureLabel { get; }
        string Yes { get; }
        string No { get; }
        string EnterYourName { get; }
        string TopScores { get; }
        string PlayerName { get; }
        /// <summary>
        /// MenuManager shows HowPlayText as the body text and uses HowPlay for both its button and
        /// its caption.
        /// </summary>
        string HowPlayText { get; }
        string HowPlay { get; }
    }
}
