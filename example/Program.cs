// Does the host's part: builds the scenes, loads "Start" and plays a frame for each input line.
using UnityEngine;
using UnityEngine.SceneManagement;

// Both are set by the scene builders and read by the input loop; score is null in Start, so the
// printed line shows nothing in its place.
Menu menu = null;
AddScore score = null;

// The GameObject constructor adds the new object to Engine.objects, so each object made here is
// live in the next frame.
T Make<T>(string name, float x, float y) where T : Component, new()
{
    var gameObject = new GameObject(name);
    gameObject.transform.position = new Vector2(x, y);
    return gameObject.AddComponent<T>();
}

// Apply runs this builder after clearing Engine.objects and pending invokes, so every load
// rebuilds the scene from scratch.
SceneManager.scenes["Start"] = () =>
{
    for (int i = 0; i < 3; i++)
    {
        // With x = 4i - 4 and y = 2i - 6, the balloons start at (-4, -6), (0, -4) and (4, -2).
        Make<MenuBalloon>("MenuBalloon" + i, 4 * i - 4, 2 * i - 6);
    }
    menu = Make<Menu>("Play", 0, 0);
    score = null;
};

SceneManager.scenes["Level"] = () =>
{
    score = Make<AddScore>("Score", 0, 4);
    score.scoreText = score.gameObject.AddComponent<UnityEngine.UI.Text>();
    score.scoreText.text = "Score: 0";
    var balloon = Make<Balloon>("Balloon", -2, 0);
    balloon.rigidbody2d = balloon.gameObject.AddComponent<Rigidbody2D>();
    balloon.rigidbody2d.gravityScale = 2;
    (balloon.pop, balloon.hiss) = (Make<AudioSource>("pop", 0, 0), Make<AudioSource>("hiss", 0, 0));
    var bird = Make<Bird>("Bird", 12, -2);
    (bird.score, bird.randomHeightMax, bird.randomHeightMin) = (score, -0.5f, -4);
    var fastBird = Make<FastBird>("FastBird", 40, 2);
    (fastBird.score, fastBird.randomHeightMax, fastBird.randomHeightMin) = (score, 3.5f, 0.5f);
    fastBird.Screech = Make<AudioSource>("Screech", 0, 0);
    balloon.gameObject.AddComponent<Collider2D>();
    bird.gameObject.AddComponent<Collider2D>();
    fastBird.gameObject.AddComponent<Collider2D>();
    Make<RandomMovement>("Cloud", 13, 3);
    Make<parallax>("Background1", 0, 0).speed = Make<parallax>("Background2", 42, 0).speed = 1;
};

// Outside a frame, LoadScene applies at once, so menu is set before the first line is read.
SceneManager.LoadScene("Start");
string line;
for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
{
    if (line == "Play" && SceneManager.loadedScene == "Start")
    {
        // Called between frames, this loads Level at once, before the frame below runs.
        menu.LoadLevel();
    }
    // A line naming a KeyCode ("Space" or "Mouse0") presses that key for this 0.02 s frame; any
    // other line, such as "Play", presses none.
    Engine.Frame(0.02f, Enum.GetValues<KeyCode>().Where(key => $"{key}" == line).ToArray());
    var objects = Engine.objects.Select(o => $"{o.name} ({o.transform.position.x:0.00}, {o.transform.position.y:0.00})");
    var played = AudioSource.played.Select(s => s.gameObject.name);
    Console.WriteLine($"{frame} {SceneManager.loadedScene} {score?.scoreText.text} | {string.Join(" ", objects)} | {string.Join(" ", played)}");
}
// GetInt gives 0 when no score was ever stored.
Console.WriteLine("Previous score: " + PlayerPrefs.GetInt("Previous score"));
