/*
 * Checks the main menu scene: its labels against the current locale, the top-scores button against
 * network reachability, the language buttons, and the Buttons script's level and quit requests.
 * The tests read those requests back from Application's statics.
 */
using UnityEngine;

public class MenuTests : SceneTest
{
    private static IEnumerable<string> Labels(MenuManager menu)
    {
        // The order matches the expected array in the first test. HowPlay holds the locale's
        // HowPlayText, while the caption and the button both show locale.HowPlay.
        return new[] { menu.NewGameButtonText, menu.TopScoresButtonText, menu.HowPlay, menu.HowPlayCaption, menu.HowPlayButtonText,
            menu.YesLabel, menu.NoLabel, menu.ExitLabel, menu.AreYouSureLabel }.Select(TextOf);
    }

    [Fact]
    public void MenuShowsEveryLabelAndHidesTopScoresOffline()
    {
        var locale = GlobalManager.Locale;
        var menu = Open<MenuManager>("Menu");

        Assert.Equal(new[] { locale.NewGame, locale.TopScores, locale.HowPlayText, locale.HowPlay, locale.HowPlay,
            locale.Yes, locale.No, locale.Exit, locale.AreYouSureLabel }, Labels(menu));
        Assert.True(menu.TopScoresButton.activeSelf);

        Application.internetReachability = NetworkReachability.NotReachable;
        // Reopened so that the menu starts again under the offline state.
        menu = Open<MenuManager>("Menu");
        Assert.False(menu.TopScoresButton.activeSelf);
    }

    [Fact]
    public void LanguageButtonsSwitchTheMenu()
    {
        var menu = Open<MenuManager>("Menu");
        var buttons = menu.gameObject.GetComponent<Buttons>();

        buttons.SetRus();
        // UpdateLabels is called after each language switch, as Program.cs does after SetRus.
        menu.UpdateLabels();
        Assert.Equal("НОВАЯ ИГРА", TextOf(menu.NewGameButtonText));
        Assert.Equal("ТОП ИГРОКОВ", TextOf(menu.TopScoresButtonText));

        buttons.SetEng();
        menu.UpdateLabels();
        Assert.Equal("NEW GAME", TextOf(menu.NewGameButtonText));
    }

    [Fact]
    public void ButtonsOpenLevelsAndQuit()
    {
        var buttons = Open<Buttons>("Menu");

        buttons.LoadLevel("GameMode");
        Assert.Equal("GameMode", Application.requestedLevel);
        buttons.Exit();
        Assert.True(Application.quitCalled);

        var game = Open<GameModeManager>("GameMode");
        game.LoadLevelOnGameOver();
        Assert.Equal("Ratings", Application.requestedLevel);
        // LoadLevelOnGameOver asks for Ratings when online and for GameMode again when offline.
        Application.internetReachability = NetworkReachability.NotReachable;
        game.LoadLevelOnGameOver();
        Assert.Equal("GameMode", Application.requestedLevel);
    }
}
