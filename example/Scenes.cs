/*
 * Builds the scenes by hand. Load empties the shared scene list and makes one of three fixed
 * layouts, and Wire gives each manager script's public GameObject fields an object carrying the
 * component that script needs. Nothing here starts a script: Awake and Start wait for the next
 * Host.Frame. Script looks only in whatever scene was loaded last.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's three scenes as their scene files would, in place of Unity's scene loading.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Holds the name passed to Load, even when the name matches no case and the scene stays empty.
    /// </summary>
    public static string Current { get; private set; }

    /// <summary>
    /// The old scene's objects go; the statics stay.
    /// </summary>
    public static void Load(string name)
    {
        GameObject.Scene.Clear();
        Current = name;
        switch (name)
        {
            case "Menu":
                Wire(new GameObject("Menu").AddComponent<MenuManager>()).gameObject.AddComponent<Buttons>();
                break;
            case "GameMode":
                var manager = Wire(new GameObject("GameModeManager").AddComponent<GameModeManager>());
                new GameObject("GA4").AddComponent<GoogleAnalyticsV4>();
                for (int i = 0; i < 3; i++)
                {
                    // Made with inScene false, so each ship is a template outside the scene.
                    // Frames neither move it nor start its scripts, and placed ships come from
                    // Object.Instantiate.
                    var ship = new GameObject("Ship" + i, false);
                    ship.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Ship" + i };
                    ship.AddComponent<Rigidbody2D>();
                    ship.AddComponent<global::Ship>();
                    manager.Ships.Add(ship);
                }
                // Wire creates GameOverWindow active, so it is hidden here until the game ends.
                manager.GameOverWindow.SetActive(false);
                break;
            case "Ratings":
                Wire(new GameObject("Ratings").AddComponent<ScoresManager>()).gameObject.AddComponent<Buttons>();
                for (int i = 0; i < 10; i++)
                {
                    Label("PlayerName" + i);
                    Label("Score" + i);
                    Label(i.ToString());
                }
                // The user's own row uses "-" for its position label, where the top ten rows use
                // their index.
                Label("-");
                Label("PlayerNameUser");
                Label("ScoreUser");
                break;
        }
    }

    /// <summary>
    /// The loaded scene's first script of type T.
    /// </summary>
    public static T Script<T>()
    {
        // Searches in creation order; LINQ's First throws if no object carries a T.
        return GameObject.Scene.Select(o => o.GetComponent<T>()).First(s => s != null);
    }

    /// <summary>
    /// Fills each public GameObject field of the script with an object named after the field, carrying
    /// the component that the script looks up on it.
    /// </summary>
    private static T Wire<T>(T script) where T : MonoBehaviour
    {
        // Only fields typed exactly GameObject are filled, so a list field such as Ships is left
        // alone.
        foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            GameObject value;
            switch (field.Name)
            {
                case "GamePanel":
                case "GameOverWindow":
                case "UserNameField":
                case "TopScoresButton":
                    value = new GameObject(field.Name);
                    break;
                case "Ship":
                    value = new GameObject(field.Name);
                    value.AddComponent<Image>();
                    break;
                case "ShipAddedAudio":
                case "ShipDestroyedAudio":
                    value = new GameObject(field.Name);
                    value.AddComponent<AudioSource>();
                    break;
                // Made outside the scene like the ship templates, so explosions appear only as
                // copies named Exposion(Clone).
                case "Exposion":
                    value = new GameObject(field.Name, false);
                    value.AddComponent<ParticleSystem>();
                    break;
                // Any other field name gets a Text label, so a new text field needs no case here.
                default:
                    value = Label(field.Name);
                    break;
            }
            field.SetValue(script, value);
        }
        return script;
    }

    private static GameObject Label(string name)
    {
        var label = new GameObject(name);
        label.AddComponent<Text>();
        return label;
    }
}
