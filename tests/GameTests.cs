using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so that no two tests share the stand-in's static state at once
public class GameTests
{
    public GameTests()
    {
        // With empty builders, a script can load Start or Level without building anything, and
        // only the loaded name is left to check.
        SceneManager.scenes["Start"] = SceneManager.scenes["Level"] = SceneManager.scenes["Test"] = () => { };
        SceneManager.LoadScene("Test");
    }

    static T Make<T>(Component on = null) where T : Component, new()
    {
        // Given on, the component joins that object; otherwise it gets a new object named after
        // its type.
        return (on?.gameObject ?? new GameObject(typeof(T).Name)).AddComponent<T>();
    }

    // Where the object is a frame of 0.1 s after (x, y)
    static Vector2 From(Component moved, float x, float y = 0)
    {
        moved.transform.position = new Vector2(x, y);
        Engine.Frame(0.1f);
        return moved.transform.position;
    }

    static Balloon MakeBalloon()
    {
        var balloon = Make<Balloon>();
        balloon.rigidbody2d = Make<Rigidbody2D>(balloon);
        // Without gravity, velocity changes only through the balloon's own code.
        balloon.rigidbody2d.gravityScale = 0;
        Make<Collider2D>(balloon);
        balloon.pop = Make<AudioSource>(balloon);
        balloon.hiss = Make<AudioSource>(balloon);
        return balloon;
    }

    [Theory, InlineData(KeyCode.Space), InlineData(KeyCode.Mouse0)]
    public void BalloonRisesWithAHissOnAKey(KeyCode key)
    {
        var balloon = MakeBalloon();
        Engine.Frame(0.02f);
        // With no key pressed, the velocity stays at 0.
        Assert.Equal(0, balloon.rigidbody2d.velocity.y);
        Engine.Frame(0.02f, key);
        // One pressed key leaves a vertical velocity of 2, to three decimals.
        Assert.Equal(2, balloon.rigidbody2d.velocity.y, 3);
        Assert.Contains(balloon.hiss, AudioSource.played);
    }

    [Theory, InlineData(4.4f), InlineData(-5.4f)]
    public void BalloonPopsOutOfTheSky(float y)
    {
        var balloon = MakeBalloon();
        // Starting at y 4.4 or -5.4, the balloon pops within one 0.1 s frame and Start loads.
        From(balloon, 0, y);
        Assert.Contains(balloon.pop, AudioSource.played);
        Assert.Equal("Start", SceneManager.loadedScene);
    }

    [Fact]
    public void BalloonPopsOnABirdThatStops()
    {
        var balloon = MakeBalloon();
        var bird = Make<Bird>();
        Make<Collider2D>(bird);
        // The bird starts half a unit from the balloon at the origin, inside the 1 by 1 overlap.
        var hitAt = From(bird, 0.5f);
        Assert.Contains(balloon.pop, AudioSource.played);
        // Another 0.3 s leaves the scene and the bird's position unchanged; Start loads only after
        // a further 0.1 s.
        Engine.Frame(0.3f);
        Assert.Equal("Test", SceneManager.loadedScene);
        Assert.Equal(hitAt, bird.transform.position);
        Engine.Frame(0.1f);
        Assert.Equal("Start", SceneManager.loadedScene);
    }

    [Fact]
    public void BirdScoresOncePerPassAndWraps()
    {
        var bird = Make<Bird>();
        bird.score = Make<AddScore>();
        bird.score.scoreText = Make<UnityEngine.UI.Text>(bird);
        (bird.randomHeightMax, bird.randomHeightMin) = (3, 1);
        From(bird, -5.9f);
        // A second frame still shows a score of 1, so a pass scores once, and the score is also
        // stored as "Previous score".
        Engine.Frame(0.1f);
        Assert.Equal("Score: 1", bird.score.scoreText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Previous score"));
        // Starting at x -11.9, the bird moves to x 12 at a random height between the bounds 1 and
        // 3.
        var wrapped = From(bird, -11.9f);
        Assert.Equal(12, wrapped.x);
        Assert.InRange(wrapped.y, 1, 3);
        From(bird, -5.9f);
        Assert.Equal(2, bird.score.GetScore());
    }

    [Fact]
    public void FastBirdScoresAndScreechesFarRight()
    {
        var bird = Make<FastBird>();
        bird.score = Make<AddScore>();
        bird.score.scoreText = Make<UnityEngine.UI.Text>(bird);
        bird.Screech = Make<AudioSource>(bird);
        From(bird, -5.9f);
        Assert.Equal(1, bird.score.GetScore());
        // The fast bird wraps to an x from 120 to 200 and screeches; frames starting at x 100 or
        // 20 play no sound.
        Assert.InRange(From(bird, -11.9f).x, 120, 200);
        Assert.Contains(bird.Screech, AudioSource.played);
        From(bird, 100);
        Assert.Empty(AudioSource.played);
        From(bird, 20);
        Assert.Empty(AudioSource.played);
    }

    [Fact]
    public void MenuLoadsLevel()
    {
        Make<Menu>().LoadLevel();
        Assert.Equal("Level", SceneManager.loadedScene);
    }

    [Fact]
    public void MenuBalloonRisesAndWraps()
    {
        var balloon = Make<MenuBalloon>();
        // It rises 0.2 in 0.1 s; starting at y 6.45, it wraps to y -6.5 at a random x from -6 to
        // 6.
        Assert.Equal(0.2f, From(balloon, 0).y, 3);
        var wrapped = From(balloon, 0, 6.45f);
        Assert.Equal(-6.5f, wrapped.y);
        Assert.InRange(wrapped.x, -6, 6);
    }

    [Fact]
    public void CloudDriftsLeftAndWraps()
    {
        var cloud = Make<RandomMovement>();
        (cloud.randomHeightMax, cloud.randomHeightMin) = (3, 1);
        // It drifts 0.2 to 0.8 left in 0.1 s and wraps from x -12.9 to 13.
        Assert.InRange(From(cloud, 0).x, -0.8f, -0.2f);
        var wrapped = From(cloud, -12.9f);
        Assert.Equal(13, wrapped.x);
        Assert.InRange(wrapped.y, 1, 3);
    }

    [Fact]
    public void ParallaxScrollsAndJumps42()
    {
        var background = Make<parallax>();
        background.speed = 3;
        // At speed 3 it moves 0.3 left per 0.1 s; from -20.9 that gives -21.2, and adding 42 gives
        // 20.8.
        Assert.Equal(-0.3f, From(background, 0).x, 3);
        Assert.Equal(20.8f, From(background, -20.9f).x, 3);
    }
}
