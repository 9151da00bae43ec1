using Assets.Scripts;
using GoogleMobileAds.Api;
using Parse;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The engine and the backend hold static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, an empty backend and the default locale, and opens scenes as
/// the example builds them.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
        ParseObject.ClearServer();
        GlobalManager.Locale = new LocalizationEng();
        GlobalManager.LastObject = null;
    }

    /// <summary>
    /// Loads the scene, runs its first frame and returns its script of type T.
    /// </summary>
    protected static T Open<T>(string scene)
    {
        Scenes.Load(scene);
        Host.Frame();
        return Scenes.Script<T>();
    }

    /// <summary>
    /// The game's interstitial, which it keeps to itself.
    /// </summary>
    protected static InterstitialAd Ad(GameModeManager game)
    {
        return (InterstitialAd)typeof(GameModeManager).GetField("_interstitial", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game);
    }

    protected static string TextOf(GameObject item)
    {
        return item.GetComponent<Text>().text;
    }

    /// <summary>
    /// Runs frames until the background work that the condition waits for is done.
    /// </summary>
    protected static void RunUntil(Func<bool> done)
    {
        for (int frame = 0; !done(); frame++)
        {
            Assert.True(frame < 2000, "timed out");
            Host.Frame();
            Thread.Sleep(1);
        }
    }
}
