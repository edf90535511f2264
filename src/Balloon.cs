using UnityEngine;
using UnityEngine.SceneManagement;

public class Balloon : MonoBehaviour
{
    public Rigidbody2D rigidbody2d;

    public float yForce = 100;

    //Sounds
    public AudioSource pop, hiss;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // If the player presses space or clicks the left mouse button, add force on the balloon
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Mouse0))
        {
            Vector2 jump = new Vector2(0, yForce);
            rigidbody2d.AddForce(jump);
            hiss.Play();
        }
        
        Vector2 position = transform.position;

        //if balloon goes too high or too low, restart the game
        if (position.y > 4.3f || position.y < -5.3f)
        {
            // The scene change below may cut this sound short, unlike the trigger path which waits
            // before reloading.
            pop.Play();
            SceneManager.LoadScene("Start");
        }
    }

    //if balloon hits something, pop it and restart
    private void OnTriggerEnter2D(Collider2D collision)
    {
        pop.Play();
        
        // Restart game
        Invoke("reset", 0.35f);
    }

    void reset()
    {
        SceneManager.LoadScene("Start");
    }
}
