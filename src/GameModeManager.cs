/*
 * Runs the in-game screen. Each tap outside the UI places a copy of a randomly chosen ship prefab
 * at the tapped point, facing the next of four directions in turn, and adds to the score. Reports
 * arriving through ShipDestroyed cost lives, and at zero lives the game-over window opens and time
 * freezes. Start caches the UI components, fills them from GlobalManager.Locale and unpauses, and
 * Update relies on that cache and on Time.timeScale to decide whether taps count. At game over the
 * score can be saved to Parse under the typed name; a flag set when the save finishes makes Update
 * load the ratings scene.
 */
using GoogleMobileAds.Api;
using Parse;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameModeManager : MonoBehaviour
{
    #region Constants

    /// <summary>
    /// 100 points per ship with RewardScore at 1000 grants an extra life on every tenth ship.
    /// </summary>
    private const int ScorePerShip = 100;

    private const int RewardScore = 1000;

    private const string GameScoreObjectName = "GameScore";

    private const string UserScore = "Score";

    private const string UserName = "PlayerName";

    private const string GameModeSceneName = "GameMode";

    private const string RatingsSceneName = "Ratings";

    #endregion

    #region Components references

    public GoogleAnalyticsV4 ComponentAnalitycs;

    public GameObject GamePanel;

    public GameObject GameOverWindow;

    public GameObject GameOverScore;

    public GameObject Lifes;

    public GameObject Ship;

    public GameObject Score;

    public GameObject ScoreLabel;

    public GameObject Lifeslabel;

    public GameObject NextShipLabel;

    public GameObject PauseLabel;

    public GameObject SoundLabel;

    public GameObject ContinueLabel;

    public GameObject GameOverLabel;

    public GameObject YouScoreLabel;

    public GameObject ShipDestroyedAudio;

    public GameObject ShipAddedAudio;

    public GameObject Exposion;

    public GameObject AreYouSureLabel;

    public GameObject YesLabel;

    public GameObject NoLabel;

    public GameObject ExitLabel;

    public GameObject UserTextBox;

    public GameObject UserNamePlaceHolder;

    public GameObject UserNameField;

    public GameObject HowPlay;

    public GameObject HowPlayCaption;

    public GameObject HowPlayButtonText;

    #endregion

    #region Fields
    /// <summary>
    /// Prefabs to draw from, which must hold at least one entry: Random.Range(0, 0) returns 0 and
    /// indexing an empty list then throws.
    /// </summary>
    public List<GameObject> Ships = new List<GameObject>();
    /// <summary>
    /// Set from the Parse save continuation; Update loads the ratings scene on the frame it sees
    /// this true.
    /// </summary>
    private bool loadratings;

    /// <summary>
    /// Starting lives; game over triggers when the decrement reaches exactly 0.
    /// </summary>
    private int _lifes = 5;

    /// <summary>
    /// Prefab for the next placement; null means Update must draw and preview a new one.
    /// </summary>
    private GameObject _nextShip;

    /// <summary>
    /// Quarter-turn index from 0 to 3, advanced before use, so the first ship gets 1, which is 90
    /// degrees.
    /// </summary>
    private int _nextDirection;

    private int _score;

    /// <summary>
    /// -1 is the mouse pointer id in Unity's EventSystem; Awake sets 0, the first touch, before any
    /// Update.
    /// </summary>
    private int _fingerID = -1;

    /// <summary>
    /// Counts ShipDestroyed calls since the last life lost, cycling 0, 1, 0.
    /// </summary>
    private int _justDestroyed = 0;

    #region Components

    #region UIFields


    private Image _shipImageComponent;

    private Text _lifesTextComponent;

    private Text _scoreTextComponent;

    private Text _gameOverScoreTextComponent;

    private Text _scoreLabelText;

    private Text _lifeslabelText;

    private Text _nextShipLabelText;

    private Text _pauseLabelText;

    private Text _soundLabelText;

    private Text _continueLabelText;

    private Text _gameOverLabelText;

    private Text _youScoreLabelText;

    private Text _exitLabelText;

    private Text _yesLabelText;

    private Text _noLabelText;

    private Text _areYouSureLabelText;

    private Text _userTextBoxText;

    private Text _userNamePlaceHolderText;

    private Text _howPlayText;

    private Text _howPlayCaption;

    private Text _howPlayButtonText;

    #endregion

    private AudioSource _shipAddedAudioComponent;

    private AudioSource _shipDestroyedAudioComponent;

    private InterstitialAd _interstitial;
    #endregion
    #endregion

    #region Methods

    public void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        RequestInterstitial();
        // Seeds the ship draw from the current millisecond, a value from 0 to 999.
        UnityEngine.Random.seed = DateTime.Now.Millisecond;

        // These lookups must finish before UpdateLabels and Update run, since both dereference the
        // cached fields.
        _shipImageComponent = Ship.GetComponent<Image>();

        _lifesTextComponent = Lifes.GetComponent<Text>();

        _scoreTextComponent = Score.GetComponent<Text>();

        _gameOverScoreTextComponent = GameOverScore.GetComponent<Text>();

        _shipAddedAudioComponent = ShipAddedAudio.GetComponent<AudioSource>();

        _shipDestroyedAudioComponent = ShipDestroyedAudio.GetComponent<AudioSource>();

        _soundLabelText = SoundLabel.GetComponent<Text>();

        _scoreLabelText = ScoreLabel.GetComponent<Text>();

        _lifeslabelText = Lifeslabel.GetComponent<Text>();

        _nextShipLabelText = NextShipLabel.GetComponent<Text>();

        _pauseLabelText = PauseLabel.GetComponent<Text>();

        _continueLabelText = ContinueLabel.GetComponent<Text>();

        _youScoreLabelText = YouScoreLabel.GetComponent<Text>();

        _gameOverLabelText = GameOverLabel.GetComponent<Text>();

        _areYouSureLabelText = AreYouSureLabel.GetComponent<Text>();

        _exitLabelText = ExitLabel.GetComponent<Text>();

        _yesLabelText = YesLabel.GetComponent<Text>();

        _noLabelText = NoLabel.GetComponent<Text>();

        _userNamePlaceHolderText = UserNamePlaceHolder.GetComponent<Text>();

        _userTextBoxText = UserTextBox.GetComponent<Text>();

        _howPlayText = HowPlay.GetComponent<Text>();

        _howPlayButtonText = HowPlayButtonText.GetComponent<Text>();

        _howPlayCaption = HowPlayCaption.GetComponent<Text>();

        UpdateLabels();

        // Time.timeScale is global and outlives scene loads, so a game that ended paused at 0
        // would otherwise begin frozen.
        Unpause();

        // Requires a scene object named GA4 carrying GoogleAnalyticsV4; if Find returns null, this
        // line throws.
        ComponentAnalitycs = GameObject.Find("GA4").GetComponent<GoogleAnalyticsV4>();
        ComponentAnalitycs.StartSession();
        ComponentAnalitycs.LogScreen(GameModeManager.GameModeSceneName);
        ComponentAnalitycs.DispatchHits();
    }

    /// <summary>
    /// Copies the current GlobalManager.Locale text and the lives count into the cached Text
    /// components.
    /// </summary>
    public void UpdateLabels()
    {
        _lifesTextComponent.text = _lifes.ToString();
        _scoreLabelText.text = GlobalManager.Locale.Score;
        _lifeslabelText.text = GlobalManager.Locale.Lifes;
        _nextShipLabelText.text = GlobalManager.Locale.NextShip;
        _pauseLabelText.text = GlobalManager.Locale.Pause;
        _continueLabelText.text = GlobalManager.Locale.Continue;
        // Uses the same volume test as ChangeSoundState, which only ever sets 0 or 1.
        _soundLabelText.text = AudioListener.volume < 1 ? GlobalManager.Locale.SoundOff : GlobalManager.Locale.SoundOn;
        _youScoreLabelText.text = GlobalManager.Locale.YouScore;
        _gameOverLabelText.text = GlobalManager.Locale.GameOver;
        _areYouSureLabelText.text = GlobalManager.Locale.AreYouSureLabel;
        _yesLabelText.text = GlobalManager.Locale.Yes;
        _noLabelText.text = GlobalManager.Locale.No;
        _exitLabelText.text = GlobalManager.Locale.Exit;
        _userNamePlaceHolderText.text = GlobalManager.Locale.EnterYourName;
        _howPlayText.text = GlobalManager.Locale.HowPlayText;
        _howPlayButtonText.text = GlobalManager.Locale.HowPlay;
        _howPlayCaption.text = GlobalManager.Locale.HowPlay;
    }

    /// <summary>
    /// Loading starts in Start so the ad may be ready by game over; SendScoreAndLoadNextScene shows
    /// it only when IsLoaded is true.
    /// </summary>
    private void RequestInterstitial()
    {
        #region Load AdMob

        string adUnitId = "YOUR_AD_UNIT_ID";

        _interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        _interstitial.LoadAd(request);
        #endregion
    }

    public void Update()
    {
        // Checked every frame because the save continuation only sets the flag instead of loading
        // the scene itself.
        if (loadratings)
        {
            Application.LoadLevel(GameModeManager.RatingsSceneName);
        }

        #region Next ship

        // Random.Range with int bounds excludes the upper one, so any index from 0 to Count - 1
        // can be drawn.
        if (_nextShip == null)
        {
            _nextShip = Ships[UnityEngine.Random.Range(0, Ships.Count)];

            // Cycles 0, 1, 2, 3, 0 regardless of which prefab was drawn; after 3 it wraps to 0,
            // meaning no turn.
            _nextDirection = _nextDirection == 3 ? 0 : _nextDirection + 1;

            _shipImageComponent.sprite = _nextShip.GetComponent<SpriteRenderer>().sprite;

            #region Rotate ship picture
            this.RotateObject(_shipImageComponent.gameObject, _nextDirection);

            #endregion
        }

        #endregion

        #region Placing Space Ship

        // Unity reports the first touch as mouse button 0 by default, so one tap places one ship.
        if (!Input.GetMouseButtonDown(0))
            return;

        // Taps that land on UI elements are left to the UI and place no ship.
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(_fingerID))
            return;

        // Pause and game over set timeScale to 0, which blocks placement here.
        if (Time.timeScale < 1)
            return;

        var itemPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // This moves and turns the prefab itself; Instantiate then clones it with that pose, and
        // RotateObject's reset keeps turns from piling up on the prefab.
        _nextShip.transform.position = new Vector3(itemPosition.x, itemPosition.y, 0);

        this.RotateObject(_nextShip, _nextDirection);

        Instantiate(_nextShip);

        UpdateScore();

        // Clearing it makes the next Update draw and preview another ship.
        _nextShip = null;
        #endregion
    }

    /// <summary>
    /// Removes one life, shows the new count and vibrates; at zero it opens the game-over window
    /// with the final score and pauses, which also stops placement through Update's timeScale
    /// check.
    /// </summary>
    private void DecreaseLifes()
    {
        this._lifes--;

        this._lifesTextComponent.text = _lifes.ToString();

        Handheld.Vibrate();
        Handheld.Vibrate();

        if (this._lifes == 0)
        {
            this.GameOverWindow.SetActive(true);

            // Offline, the name field is hidden, because SendScoreAndLoadNextScene restarts the
            // game without uploading in that case.
            this.HideUserInput();

            this._gameOverScoreTextComponent.text = this._score.ToString();

            this.Pause();
        }
    }

    /// <summary>
    /// Sets a facing: direction 1, 2 or 3 turns about z by 90, 180 or 270 degrees from zero, 0
    /// keeps zero, and any other value leaves the reset rotation.
    /// </summary>
    private void RotateObject(GameObject gameObject, int direction)
    {
        #region Set current state to 0
        // Applies the negated Euler angles in local space; for a rotation about z alone, which is
        // all this method produces, that returns to 0 before the new turn.
        gameObject.transform.Rotate(
            -gameObject.transform.rotation.eulerAngles.x,
            -gameObject.transform.rotation.eulerAngles.y,
            -gameObject.transform.rotation.eulerAngles.z);
        #endregion

        switch (direction)
        {
            case 1:
                gameObject.transform.Rotate(Vector3.forward, 90);
                break;
            case 2:
                gameObject.transform.Rotate(Vector3.forward, 180);
                break;
            case 3:
                gameObject.transform.Rotate(Vector3.forward, 270);
                break;
            case 0:
                gameObject.transform.Rotate(Vector3.forward, 0);
                break;
        }
    }

    private void UpdateScore()
    {
        this._score += GameModeManager.ScorePerShip;

        // The 10th ship brings the score to 1000, and 1000 % 1000 == 0, so lives rise, for example
        // from 5 to 6; the 11th ship at 1100 adds none.
        if (_score % GameModeManager.RewardScore == 0)
        {
            this._lifes++;

            this._lifesTextComponent.text = _lifes.ToString();
        }


        this._scoreTextComponent.text = _score.ToString();

        this._shipAddedAudioComponent.Play();
    }

    /// <summary>
    /// Plays the sound on every call but costs a life only on every second one: calls 1 and 2 lose
    /// one life and reset the counter, while call 3 only plays the sound. The ship argument is not
    /// read.
    /// </summary>
    public void ShipDestroyed(GameObject ship)
    {
        this._shipDestroyedAudioComponent.Play();

        this._justDestroyed++;

        if (this._justDestroyed != 2)
        {
            return;
        }

        this.DecreaseLifes();

        this._justDestroyed = 0;
    }

    /// <summary>
    /// Awake runs before Start and the first Update, so touch id 0 is set before any pointer check.
    /// </summary>
    public void Awake()
    {
        _fingerID = 0;
    }

    public void Pause()
    {
        this.GamePanel.SetActive(false);

        Time.timeScale = 0;
    }

    public void Unpause()
    {
        this.GamePanel.SetActive(true);

        Time.timeScale = 1;
    }

    public void ChangeSoundState()
    {
        // Any nonzero volume becomes 0 and 0 becomes 1.
        AudioListener.volume = AudioListener.volume > 0 ? 0 : 1;

        this._soundLabelText.text = AudioListener.volume < 1 ? GlobalManager.Locale.SoundOff : GlobalManager.Locale.SoundOn;
    }

    /// <summary>
    /// Shows the ad if it has loaded, then picks the next step. Offline, it restarts the game
    /// scene. With an empty name, it opens the ratings without saving. Otherwise it saves a
    /// GameScore object and leaves the scene change to Update.
    /// </summary>
    public void SendScoreAndLoadNextScene()
    {
        if (_interstitial.IsLoaded())
        {
            _interstitial.Show();
        }

        if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            Application.LoadLevel(GameModeManager.GameModeSceneName);
            return;
        }

        if (string.IsNullOrEmpty(_userTextBoxText.text))
        {
            Application.LoadLevel(GameModeManager.RatingsSceneName);
            return;
        }
        var score = new ParseObject(GameScoreObjectName);

        // Stored before the save starts, so the static field holds this object while the upload is
        // still running.
        GlobalManager.LastObject = score;
        score[UserScore] = _score;
        score[UserName] = _userTextBoxText.text;
        // The continuation does not inspect the task, so the flag is set once the task ends,
        // whatever its outcome.
        score.SaveAsync().ContinueWith(task => { loadratings = true; });
    }

    public void HideUserInput()
    {
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            UserNameField.SetActive(false);
        }
    }

    /// <summary>
    /// Uses the same connectivity rule without saving: offline returns to GameMode, online goes to
    /// Ratings.
    /// </summary>
    public void LoadLevelOnGameOver()
    {
        Application.LoadLevel(Application.internetReachability.Equals(NetworkReachability.NotReachable) ? GameModeSceneName : RatingsSceneName);
    }
    #endregion
}
