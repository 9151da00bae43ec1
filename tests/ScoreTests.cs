/*
 * Tests score submission and the ratings table against the in-memory backend. Each test seeds
 * GameScore rows or a player name, opens a scene through the base class, and runs frames until
 * background saves or queries finish. It then checks the requested level, the saved rows and the
 * Text cells of the scene.
 */
using Parse;
using UnityEngine;
using UnityEngine.UI;

public class ScoreTests : SceneTest
{
    /// <summary>
    /// The colour expected on the player's own row; Color.Equals compares it, so every component
    /// must match exactly.
    /// </summary>
    private static readonly Color Highlight = new Color(0.63f, 0, 1, 1);

    /// <summary>
    /// Blocks until the save completes, so a query made later in the test sees the row.
    /// </summary>
    private static ParseObject Save(string name, int score)
    {
        var row = new ParseObject("GameScore");
        row["PlayerName"] = name;
        row["Score"] = score;
        row.SaveAsync().Wait();
        return row;
    }

    private static List<ParseObject> Saved()
    {
        return ParseObject.GetQuery("GameScore").FindAsync().Result.ToList();
    }

    private static Text Cell(string name)
    {
        return GameObject.Find(name).GetComponent<Text>();
    }

    [Fact]
    public void NamedScoreIsSavedThenRatingsOpen()
    {
        var game = Open<GameModeManager>("GameMode");
        // The test expects this one tap and frame to yield the score of 100 checked below.
        Input.Tap(new Vector3(0, 0, 0));
        Host.Frame();
        game.UserTextBox.GetComponent<Text>().text = "Alice";

        game.SendScoreAndLoadNextScene();
        Assert.True(Ad(game).Shown);
        // The level change is not requested at once; it comes after the background save, so the
        // test polls for it.
        Assert.Null(Application.requestedLevel);
        RunUntil(() => Application.requestedLevel != null);

        Assert.Equal("Ratings", Application.requestedLevel);
        var saved = Assert.Single(Saved());
        Assert.Same(GlobalManager.LastObject, saved);
        Assert.Equal(100, saved["Score"]);
        Assert.Equal("Alice", saved["PlayerName"]);
    }

    [Theory]
    [InlineData(false, "", "Ratings")]
    [InlineData(true, "Alice", "GameMode")]
    public void NoNameOrNoNetworkSavesNothing(bool offline, string name, string level)
    {
        var game = Open<GameModeManager>("GameMode");
        game.UserTextBox.GetComponent<Text>().text = name;
        // An empty name online goes straight to Ratings, and a named score offline returns to
        // GameMode; neither case writes a row or sets LastObject.
        if (offline)
        {
            Application.internetReachability = NetworkReachability.NotReachable;
        }

        game.SendScoreAndLoadNextScene();

        Assert.True(Ad(game).Shown);
        Assert.Equal(level, Application.requestedLevel);
        Assert.Empty(Saved());
        Assert.Null(GlobalManager.LastObject);
    }

    [Fact]
    public void TopTenAreListedBestFirstWithThePlayersFirstRowHighlighted()
    {
        for (int score = 100; score <= 1000; score += 100)
        {
            Save("P" + score, score);
        }
        // Best first, the two 550s land at indices 5 and 6, and 200 and 100 fall off. Only index 5
        // is highlighted, so the row stored as LastObject must sort ahead of its duplicate.
        GlobalManager.LastObject = Save("Bob", 550);
        Save("Bob", 550);

        Open<ScoresManager>("Ratings");
        // Score9 is the last table cell, so its text being set means the query has finished.
        RunUntil(() => Cell("Score9").text != null);

        var scores = new[] { 1000, 900, 800, 700, 600, 550, 550, 500, 400, 300 };
        for (int i = 0; i < 10; i++)
        {
            Assert.Equal((i + 1).ToString(), Cell(i.ToString()).text);
            Assert.Equal(scores[i].ToString(), Cell("Score" + i).text);
            Assert.Equal(i == 5, Cell("PlayerName" + i).color.Equals(Highlight));
        }
        Assert.Equal("Bob", Cell("PlayerName5").text);
        // Stays empty because the player already appears inside the top ten.
        Assert.Null(Cell("PlayerNameUser").text);
    }

    [Fact]
    public void PlayerOutsideTheTenIsShownBelowTheTable()
    {
        for (int score = 100; score <= 1000; score += 100)
        {
            Save("P" + score, score);
        }
        // 50 is below all ten seeded scores, so the player shows in the extra row under the "-"
        // separator.
        GlobalManager.LastObject = Save("Low", 50);

        Open<ScoresManager>("Ratings");
        RunUntil(() => Cell("ScoreUser").text != null);

        Assert.Equal("100", Cell("Score9").text);
        Assert.NotEmpty(Cell("-").text);
        Assert.Equal("Low", Cell("PlayerNameUser").text);
        Assert.Equal("50", Cell("ScoreUser").text);
        Assert.Equal(Highlight, Cell("ScoreUser").color);
    }

    [Fact]
    public void OfflineNothingIsQueriedOrWritten()
    {
        Save("P", 100);
        Application.internetReachability = NetworkReachability.NotReachable;

        Open<ScoresManager>("Ratings");
        // The pause and frame give any background query time to finish; every Text must still be
        // null.
        Thread.Sleep(50);
        Host.Frame();

        Assert.All(GameObject.Scene.Select(o => o.GetComponent<Text>()).Where(t => t != null), t => Assert.Null(t.text));
    }
}
