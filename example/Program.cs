// The start: does Unity's part for the game's scripts. It loads the scenes, runs frames, presses buttons
// by calling what their OnClick calls, taps the screen, and prints what each screen shows.
// dotnet run --project example -- [--rus] [--offline] NAME...   (one game per name; "" submits none)
using UnityEngine;
using UnityEngine.UI;

var names = args.Where(a => !a.StartsWith("--")).ToList();
if (args.Contains("--offline"))
{
    Application.internetReachability = NetworkReachability.NotReachable;
}
var taps = new System.Random(1);

Open("Menu");
if (args.Contains("--rus"))
{
    Scenes.Script<Buttons>().SetRus();
    Scenes.Script<MenuManager>().UpdateLabels();
    Show("Menu (Russian)");
}
foreach (var name in names)
{
    if (Scenes.Current != "GameMode")
    {
        Scenes.Script<Buttons>().LoadLevel("GameMode");
        FollowLevel();
    }
    var game = Scenes.Script<GameModeManager>();
    for (int frame = 0; !game.GameOverWindow.activeSelf; frame++)
    {
        if (frame % 40 == 0)
        {
            Input.Tap(new Vector3(taps.Next(-80, 81) / 10f, taps.Next(-80, 81) / 10f, 0));
        }
        Host.Frame();
    }
    string nameField = game.UserNameField.activeSelf ? "" : ", name field hidden";
    Console.WriteLine($"Game over: score {TextOf(game.GameOverScore)}, lives {TextOf(game.Lifes)}{nameField}");
    game.UserTextBox.GetComponent<Text>().text = name;
    game.SendScoreAndLoadNextScene();
    FollowLevel();
}

/// Runs frames until a level is asked for, then opens it.
void FollowLevel()
{
    for (int frame = 0; Application.requestedLevel == null; frame++)
    {
        if (frame == 5000)
        {
            throw new TimeoutException("no level was asked for");
        }
        Host.Frame();
        Thread.Sleep(1);
    }
    Open(Application.requestedLevel);
}

void Open(string level)
{
    Application.requestedLevel = null;
    Scenes.Load(level);
    Host.Frame();
    Show(level);
    if (level == "Ratings")
    {
        // The query runs in the background; the table is filled on the frame after it completes.
        for (int frame = 0; frame < 200 && string.IsNullOrEmpty(TextOf(GameObject.Find("Score0"))); frame++)
        {
            Host.Frame();
            Thread.Sleep(5);
        }
        foreach (var row in Enumerable.Range(0, 10).Select(i => i.ToString()).Append("User"))
        {
            var position = GameObject.Find(row == "User" ? "-" : row).GetComponent<Text>();
            var player = GameObject.Find("PlayerName" + row).GetComponent<Text>();
            var score = GameObject.Find("Score" + row).GetComponent<Text>();
            if (!string.IsNullOrEmpty(player.text))
            {
                string mark = player.color.Equals(default(Color)) ? " " : "*";
                Console.WriteLine($"{mark} {(row == "User" ? "..." : position.text),3}  {player.text,-16} {score.text,8}");
            }
        }
    }
}

void Show(string screen)
{
    Console.WriteLine($"== {screen}");
    foreach (var item in GameObject.Scene)
    {
        string text = TextOf(item);
        if (!item.activeSelf)
        {
            Console.WriteLine($"   {item.name}: (hidden)");
        }
        else if (!string.IsNullOrEmpty(text) && !char.IsDigit(item.name[^1]) && !item.name.EndsWith("User"))
        {
            Console.WriteLine($"   {item.name}: {text.Replace(Environment.NewLine, " / ")}");
        }
    }
}

string TextOf(GameObject item)
{
    return item?.GetComponent<Text>()?.text;
}
