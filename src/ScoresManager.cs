/*
 * Shows an online leaderboard. Start queries Parse for the ten GameScore records with the highest
 * Score, and Update polls that task each frame until it finishes, then fills the numbered row
 * labels once. If GlobalManager.LastObject matches a row by name and score, that row is tinted.
 * Otherwise LastObject is shown on a separate line below a dotted separator. With no network at
 * Start, nothing is queried and the label fields stay unset.
 */
using Assets.Scripts;
using Parse;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Screen = UnityEngine.Screen;

public class ScoresManager : MonoBehaviour {

    /// <summary>
    /// The Parse class that is queried for the leaderboard.
    /// </summary>
    private const string GameScore = "GameScore";
    /// <summary>
    /// This is both the Parse column name and the prefix of the scene objects Score0, Score1, … and
    /// ScoreUser.
    /// </summary>
    private const string UserScore = "Score";
    /// <summary>
    /// This is both the Parse column name and the prefix of the scene objects PlayerName0,
    /// PlayerName1, … and PlayerNameUser.
    /// </summary>
    private const string UserName = "PlayerName";
    private const string User = "User";
    /// <summary>
    /// The name of the scene object that holds the dotted separator. It is not text that gets
    /// displayed.
    /// </summary>
    private const string Dot = "-";
    
    public GameObject NewGameButton;
    public GameObject ExitButton;
    public GameObject TopScores;
    public GameObject Score;
    public GameObject PlayerName;
    public GameObject YesLabel;
    public GameObject NoLabel;
    public GameObject AreYouSureLabel;

    private Text _newGameButtonText;
    private Text _exitButtonText;
    private Text _topScoresText;
    private Text _scoreText;
    private Text _playerNameText;
    private Text _yesLabelText;
    private Text _noLabelText;
    private Text _areYouSureLabelText;

    /// <summary>
    /// Set when a matching row is tinted, so at most one row gets the highlight color.
    /// </summary>
    private bool _highlighted;
    /// <summary>
    /// The pending leaderboard query. It is cleared after one table fill or a fault so that Update
    /// stops polling.
    /// </summary>
    private Task<IEnumerable<ParseObject>> _task;
    
	public void Start () {

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

	    // UpdateLabels depends on the caching below, so it is only reached after this reachability
	    // check passes.
	    if (Application.internetReachability.Equals(NetworkReachability.NotReachable)) {
              return;
        }

        // FindAsync runs in the background and the task is only read from Update. Limit(10) keeps
        // i between 0 and 9 in UpdateTable's name lookups.
        _task = ParseObject.GetQuery(GameScore)
            .OrderByDescending(UserScore)
            .Limit(10)
            .FindAsync();

	    _newGameButtonText = NewGameButton.GetComponent<Text>();
	    _exitButtonText = ExitButton.GetComponent<Text>();
	    _topScoresText = TopScores.GetComponent<Text>();
	    _scoreText = Score.GetComponent<Text>();
	    _playerNameText = PlayerName.GetComponent<Text>();
	    _yesLabelText = YesLabel.GetComponent<Text>();
	    _noLabelText = NoLabel.GetComponent<Text>();
	    _areYouSureLabelText = AreYouSureLabel.GetComponent<Text>();

        UpdateLabels();
    }

    public void UpdateLabels() {
        _newGameButtonText.text = GlobalManager.Locale.NewGame;
        _exitButtonText.text = GlobalManager.Locale.Exit;
        _scoreText.text = GlobalManager.Locale.Score;
        _playerNameText.text = GlobalManager.Locale.PlayerName;
        _topScoresText.text = GlobalManager.Locale.TopScores;
        _yesLabelText.text = GlobalManager.Locale.Yes;
        _noLabelText.text = GlobalManager.Locale.No;
        _areYouSureLabelText.text = GlobalManager.Locale.AreYouSureLabel;
    }

    /// <summary>
    /// Expects scene objects named PlayerName{i}, Score{i} and {i} for each returned row, plus
    /// PlayerNameUser, ScoreUser and "-" for the separate line. GameObject.Find returns null for a
    /// missing name, and the GetComponent call that follows would then throw.
    /// </summary>
    private void UpdateTable(IEnumerable<ParseObject> rows) {

        // The result is materialized once so that Count and indexing don't re-enumerate it.
        IList<ParseObject> list = rows.ToList();

        for (int i = 0; i < list.Count; i++) {

            GameObject userObject =  GameObject.Find(UserName + i );
            GameObject scoreObject = GameObject.Find(UserScore + i);
            GameObject positionObject = GameObject.Find(i.ToString());

            Text userText = userObject.GetComponent<Text>();
            Text scoreText = scoreObject.GetComponent<Text>();
            Text positionText = positionObject.GetComponent<Text>();
            
            // Cells show the raw column values through ToString. Positions are 1-based, so row
            // index 0 shows 1.
            userText.text = list[i][UserName].ToString();
            scoreText.text = list[i][UserScore].ToString();
            positionText.text = (i+1).ToString();

            if (GlobalManager.LastObject == null)
                continue;
            
            // A row matches only if the names are equal and both scores convert to the same long.
            // For example, a boxed int 42 and a boxed long 42 compare equal after conversion,
            // although Equals on the boxed values would not.
            if (list[i][UserName].Equals(GlobalManager.LastObject[UserName])){
                if (System.Convert.ToInt64(list[i][UserScore]).Equals(System.Convert.ToInt64(GlobalManager.LastObject[UserScore])))
                {
                    // If several rows share the same name and score, only the first one listed is
                    // tinted.
                    if(_highlighted)
                        continue;

                    userText.color = new Color(0.63f, 0, 1, 1);
                    scoreText.color = new Color(0.63f, 0, 1, 1);
                    positionText.color = new Color(0.63f, 0, 1, 1);
                    _highlighted = true;
                }
            } 
        }

        // The separate line is skipped when the result already appears among the rows, or when
        // there is no LastObject at all.
        if (_highlighted) 
            return; 

        if (GlobalManager.LastObject == null) 
            return; 

        GameObject lastUserObject = GameObject.Find(UserName + User);
        GameObject lastScoreObject = GameObject.Find(UserScore + User);
        GameObject dotObject = GameObject.Find(Dot);

        Text lastUserText = lastUserObject.GetComponent<Text>();
        Text lastScoreText = lastScoreObject.GetComponent<Text>();
        Text dotsText = dotObject.GetComponent<Text>();
        
        dotsText.text = "..............................................................................";
        lastUserText.text = GlobalManager.LastObject[UserName].ToString();
        lastScoreText.text = GlobalManager.LastObject[UserScore].ToString();
        lastUserText.color = new Color(0.63f, 0, 1, 1);
        lastScoreText.color = new Color(0.63f, 0, 1, 1);
    }

    /// <summary>
    /// Polling here keeps UpdateTable, and all its Unity object access, on the main thread,
    /// whichever thread completes the Parse task.
    /// </summary>
    public void Update () {

        // A null task means either there was no network at Start, the query failed or the table has
        // already been filled once.
        if (_task == null)
            return;

	    // While offline, polling pauses without discarding the task, and it resumes once
	    // reachability returns.
	    if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
            return;

        if (!_task.IsCompleted) 
            return;

	    // IsCompleted is also true for faulted tasks, whose Result would rethrow every frame.
	    if (_task.IsFaulted) {
	        _task = null;
	        return;
	    }
	    // Result returns at once here because the task has already completed without a fault.
	    UpdateTable(_task.Result);

	    _task = null;
	}
}
