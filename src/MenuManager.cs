/*
 * Sets up the main menu screen. It keeps the device awake, hides the top-scores button when there
 * is no network, caches the Text components of the assigned label objects and fills them with
 * strings from GlobalManager.Locale. Start must run before UpdateLabels, because UpdateLabels
 * writes through the cached components that Start assigns.
 */
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

    public GameObject NewGameButtonText;
    public GameObject TopScoresButton;
    public GameObject TopScoresButtonText;
    public GameObject HowPlay;
    public GameObject HowPlayCaption;
    public GameObject HowPlayButtonText;
    public GameObject YesLabel;
    public GameObject NoLabel;
    public GameObject ExitLabel;
    public GameObject AreYouSureLabel;
   
    
    private Text _newGameButtonTextComponent;
    private Text _topScoresButtonTextComponent;
    private Text _howPlayText;
    private Text _howPlayCaption;
    private Text _howPlayButtonText;
    private Text _exitLabelText;
    private Text _yesLabelText;
    private Text _noLabelText;
    private Text _areYouSureLabelText;

    public void Start() {

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // This runs before the caching below because it only toggles the button object and needs
        // none of the Text fields.
        HideTopScores();

        _newGameButtonTextComponent = NewGameButtonText.GetComponent<Text>();
        _topScoresButtonTextComponent = TopScoresButtonText.GetComponent<Text>();
        _howPlayText = HowPlay.GetComponent<Text>();
        _howPlayButtonText = HowPlayButtonText.GetComponent<Text>();
        _howPlayCaption = HowPlayCaption.GetComponent<Text>();
        _exitLabelText = ExitLabel.GetComponent<Text>();
        _yesLabelText = YesLabel.GetComponent<Text>();
        _noLabelText = NoLabel.GetComponent<Text>();
        _areYouSureLabelText = AreYouSureLabel.GetComponent<Text>();

        UpdateLabels();
    }

    public void HideTopScores() {

        // This only deactivates the button. Nothing here reactivates it, so a later call made
        // while the network is reachable leaves it hidden.
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable)) 
            TopScoresButton.SetActive(false);
    }

    /// <summary>
    /// Each call overwrites all nine cached labels with the current locale strings, so calling it
    /// again picks up a changed GlobalManager.Locale.
    /// </summary>
    public void UpdateLabels() {
        _newGameButtonTextComponent.text = GlobalManager.Locale.NewGame;
        _topScoresButtonTextComponent.text = GlobalManager.Locale.TopScores;
        _howPlayText.text = GlobalManager.Locale.HowPlayText;
        _howPlayButtonText.text = GlobalManager.Locale.HowPlay;
        _howPlayCaption.text = GlobalManager.Locale.HowPlay;
        _yesLabelText.text = GlobalManager.Locale.Yes;
        _noLabelText.text = GlobalManager.Locale.No;
        _exitLabelText.text = GlobalManager.Locale.Exit;
        _areYouSureLabelText.text = GlobalManager.Locale.AreYouSureLabel;
    }
}
