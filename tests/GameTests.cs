/*
 * Drives the game scene the way the player loop would. Each test opens GameMode, sets a tap
 * through Input.Tap and runs Host.Frame. It then reads the labels' text, the copies placed in the
 * scene, and engine statics such as Time.timeScale and AudioListener.volume. Ship and explosion
 * templates live outside GameObject.Scene, so Clones and PlacedShips count only what the game has
 * instantiated.
 */
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;

public class GameTests : SceneTest
{
    private static List<GameObject> Clones(string template)
    {
        return GameObject.Scene.Where(o => o.name == template + "(Clone)").ToList();
    }

    private static int PlacedShips()
    {
        return GameObject.Scene.Count(o => o.GetComponent<Ship>() != null);
    }

    [Fact]
    public void GameStartsInTheCurrentLanguageWithAdAndAnalytics()
    {
        GlobalManager.Locale = new LocalizationRus();
        // Set to 0 beforehand, so the assertion below shows that opening the scene puts it back to
        // 1.
        Time.timeScale = 0;
        var game = Open<GameModeManager>("GameMode");

        Assert.Equal("ЖИЗНИ", TextOf(game.Lifeslabel));
        Assert.Equal("ЗВУК: ВКЛ", TextOf(game.SoundLabel));
        Assert.Equal("5", TextOf(game.Lifes));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Ad(game).IsLoaded());
        var analytics = GameObject.Find("GA4").GetComponent<GoogleAnalyticsV4>();
        Assert.True(analytics.SessionStarted);
        Assert.Equal(new[] { "GameMode" }, analytics.Screens);
    }

    [Fact]
    public void PreviewShowsATemplateTurnedByTheCyclingDirection()
    {
        var game = Open<GameModeManager>("GameMode");
        var preview = game.Ship;

        // The asserted angles step by 90 degrees per tap. Transform.Rotate wraps angles into 0 to
        // 360, so 270 plus 90 reads 0, not 360.
        var angles = new float[] { 90, 180, 270, 0, 90 };
        for (int i = 0; i < angles.Length; i++)
        {
            Assert.Contains(game.Ships, s => s.GetComponent<SpriteRenderer>().sprite == preview.GetComponent<Image>().sprite);
            Assert.Equal(angles[i], preview.transform.rotation.eulerAngles.z);
            // The taps sit 3 units apart in x, beyond the one unit at which Host.Frame reports a
            // collision, so the placed ships survive.
            Input.Tap(new Vector3(3 * i - 6, 0, 0));
            Host.Frame();
            Host.Frame();
        }
    }

    [Fact]
    public void TapAddsAShipAtThePointFacingTheShownDirection()
    {
        var game = Open<GameModeManager>("GameMode");
        var template = game.Ships.Single(s => s.GetComponent<SpriteRenderer>().sprite == game.Ship.GetComponent<Image>().sprite);

        Input.Tap(new Vector3(3, -2, 0));
        Host.Frame();

        var ship = Assert.Single(Clones(template.name));
        // The tolerance of 0.1 covers the physics step in the same frame: a speed of 2.5 times
        // FixedStep 0.02 moves the ship 0.05.
        Assert.Equal(3, ship.transform.position.x, 0.1);
        Assert.Equal(-2, ship.transform.position.y, 0.1);
        Assert.Equal(90, ship.transform.rotation.eulerAngles.z);
        Assert.Equal("100", TextOf(game.Score));
        Assert.True(game.ShipAddedAudio.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ALifeIsAddedAtEachThousandAndTapsOnControlsOrWhilePausedAddNothing()
    {
        var game = Open<GameModeManager>("GameMode");
        for (int i = 0; i < 10; i++)
        {
            Assert.Equal("5", TextOf(game.Lifes));
            // Two rows of five, at y -3 and 3 with x from -6 to 6, keep the ships 3 units apart.
            // Lives are checked before each tap, so only the tenth tap, which brings the score to
            // 1000 at 100 a ship, shows the added life.
            Input.Tap(new Vector3(3 * (i % 5) - 6, i < 5 ? -3 : 3, 0));
            Host.Frame();
        }
        Assert.Equal("1000", TextOf(game.Score));
        Assert.Equal("6", TextOf(game.Lifes));

        // The second argument makes EventSystem.IsPointerOverGameObject report a control under the
        // tap.
        Input.Tap(new Vector3(0, 7, 0), true);
        Host.Frame();
        game.Pause();
        Input.Tap(new Vector3(0, 7, 0));
        Host.Frame();
        Assert.Equal(10, PlacedShips());
        Assert.Equal("1000", TextOf(game.Score));
    }

    /// <summary>
    /// Each row gives a heading, the velocity it must yield, a point past one edge, and where the
    /// ship must be a frame later. For example, at 0 degrees the ship moves up at 2.5, and from (1,
    /// 9.5) it comes back near (1, -9).
    /// </summary>
    [Theory]
    [InlineData(0, 0, 2.5, 1, 9.5, 1, -9)]
    [InlineData(90, -2.5, 0, -9.5, 2, 9, 2)]
    [InlineData(180, 0, -2.5, 1, -9.5, 1, 9)]
    [InlineData(270, 2.5, 0, 9.5, 2, -9, 2)]
    public void ShipFliesItsWayAndComesBackAtTheOppositeEdge(float angle, float vx, float vy, float outX, float outY, float backX, float backY)
    {
        var game = Open<GameModeManager>("GameMode");
        // Instantiate puts the copy into the scene, so the next frame starts its script.
        var ship = UnityEngine.Object.Instantiate(game.Ships[0]);
        ship.transform.position = new Vector3(1, 2, 0);
        ship.transform.Rotate(Vector3.forward, angle);
        Host.Frame();

        var body = ship.GetComponent<Rigidbody2D>();
        Assert.Equal(new Vector2(vx, vy), body.velocity);

        ship.transform.position = new Vector3(outX, outY, 0);
        Host.Frame();
        Assert.Equal(backX, ship.transform.position.x, 0.1);
        Assert.Equal(backY, ship.transform.position.y, 0.1);
    }

    [Fact]
    public void CrashExplodesBothShipsAndEverySecondReportCostsALifeUntilGameOver()
    {
        var game = Open<GameModeManager>("GameMode");
        Input.Tap(new Vector3(0, 0, 0));
        Host.Frame();
        var first = GameObject.Scene.Single(o => o.GetComponent<Ship>() != null);
        // Half a unit from the first ship, under the distance of one at which Host.Frame sends
        // OnCollisionEnter2D to both ships.
        Input.Tap(new Vector3(0.5f, 0, 0));
        Host.Frame();

        Assert.Equal(0, PlacedShips());
        var explosions = Clones("Exposion");
        Assert.Equal(2, explosions.Count);
        Assert.Contains(explosions, e => e.transform.position.Equals(first.transform.position));
        Assert.All(explosions, e => Assert.True(e.GetComponent<ParticleSystem>().isPlaying));
        Assert.True(game.ShipDestroyedAudio.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("4", TextOf(game.Lifes));
        Assert.False(game.GameOverWindow.activeSelf);

        Application.internetReachability = NetworkReachability.NotReachable;
        // Lives went from 5 to 4 in the crash. Eight more ShipDestroyed calls bring them to 0, one
        // life per two calls, and with the network unreachable the name field stays hidden.
        for (int i = 0; i < 8; i++)
        {
            game.ShipDestroyed(null);
        }
        Assert.Equal("0", TextOf(game.Lifes));
        Assert.True(game.GameOverWindow.activeSelf);
        Assert.Equal("200", TextOf(game.GameOverScore));
        Assert.Equal(0, Time.timeScale);
        Assert.False(game.UserNameField.activeSelf);
    }

    [Fact]
    public void PauseContinueAndSoundToggle()
    {
        var game = Open<GameModeManager>("GameMode");

        game.Pause();
        Assert.False(game.GamePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        game.Unpause();
        Assert.True(game.GamePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);

        game.ChangeSoundState();
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("SOUND: OFF", TextOf(game.SoundLabel));
        game.ChangeSoundState();
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("SOUND: ON", TextOf(game.SoundLabel));
    }
}
