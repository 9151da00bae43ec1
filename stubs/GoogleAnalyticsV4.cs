// Stand-in for the Google Analytics plug-in, which needs Google's service: it records the session and
// the screens logged, and sends nothing.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public bool SessionStarted;

    public readonly List<string> Screens = new List<string>();

    public void StartSession()
    {
        SessionStarted = true;
    }

    public void LogScreen(string title)
    {
        Screens.Add(title);
    }

    public void DispatchHits()
    {
    }
}
