/*
 * Drives a ship that gets a single push. On Start it receives one impulse in the direction its Z
 * rotation faces and picks a re-entry point on the opposite edge of an 18-by-18 square centered at
 * the origin. Update teleports it to that point whenever it leaves the square, so it wraps around.
 * On any collision it spawns and plays the GameModeManager's explosion at its position, reports
 * itself to ShipDestroyed, and destroys itself.
 */
using UnityEngine;

public class Ship : MonoBehaviour {

    private const string GameModeManagerComponentName = "GameModeManager";

    private Rigidbody2D _rigidBody;
    /// <summary>
    /// The square spans x and y from -9 to 9. Both the wrap check and the restart points use these
    /// edges.
    /// </summary>
    private Rect _screenSize  = new Rect(-9, -9, 18, 18);
    private Vector3 _restartPoint;
    private GameModeManager _gameModeManager;

    public void Start() {
        _rigidBody = gameObject.GetComponent<Rigidbody2D>();
        _gameModeManager = GameObject.Find(GameModeManagerComponentName).GetComponent<GameModeManager>();

        // The Z rotation is rounded so that 89.99 counts as 90 and 359.99 as 0. Any angle other than
        // 0, 90, 180 or 270 gets no push, and the restart point stays at the origin.
        int direction = (int)System.Math.Round(_rigidBody.transform.rotation.eulerAngles.z) % 360; 

        switch (direction) {
            case 0:
                // Rotation 0 pushes up the screen, so re-entry is on the bottom edge at the x the
                // ship had at Start. A ship spawned at x 3 that exits at (3, 9.1) returns to (3,
                // -9).
                _rigidBody.AddForce(new Vector2(0, 2.5f), ForceMode2D.Impulse);
                _restartPoint = new Vector3(gameObject.transform.position.x, _screenSize.yMin, 0);

                break;

            case 90:
                _rigidBody.AddForce(new Vector2(-2.5f, 0), ForceMode2D.Impulse);
                _restartPoint = new Vector3(_screenSize.xMax, gameObject.transform.position.y, 0);
                break;

            case 180:
                _rigidBody.AddForce(new Vector2(0, -2.5f), ForceMode2D.Impulse);
                _restartPoint = new Vector3(gameObject.transform.position.x, _screenSize.yMax, 0);
                break;

            case 270:
                _rigidBody.AddForce(new Vector2(2.5f, 0), ForceMode2D.Impulse);
                _restartPoint = new Vector3(_screenSize.xMin, gameObject.transform.position.y, 0);
                break;
        }
    }

    public void Update() {
        Vector3 shipPosition = gameObject.transform.position;

        if (shipPosition.y < _screenSize.yMin || shipPosition.y > _screenSize.yMax
            || shipPosition.x < _screenSize.xMin || shipPosition.x > _screenSize.xMax) {
            // The restart point lies on the boundary itself. Because the check uses strict
            // comparisons, the ship is not moved again on the next frame.
            gameObject.transform.position = _restartPoint;
        }
    }

    public void OnCollisionEnter2D(Collision2D collision) {
        // Instantiate clones the manager's explosion object, which is moved to the ship's position
        // before playing so the particles start where the ship was.
        GameObject currentExplosion = Instantiate(_gameModeManager.Exposion);
        currentExplosion.transform.position = gameObject.transform.position;
        currentExplosion.GetComponent<ParticleSystem>().Play();

        // ShipDestroyed receives the game object while it is still valid. Destroy only takes
        // effect at the end of the frame.
        _gameModeManager.ShipDestroyed(gameObject);

        Destroy(gameObject);
    }
}
