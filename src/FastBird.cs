using UnityEngine;

public class FastBird : MonoBehaviour
{
    public AddScore score;

    private bool addedToScore = false;
    private float speed;

    public float randomHeightMax;
    public float randomHeightMin;

    //Sound
    public AudioSource Screech;
    
    //Random speed
    // Start is called before the first frame update
    void Start()
    {
        // Picked once per scene load, so every pass of this bird uses the same speed.
        speed = Random.Range(10f, 15f);
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 position = transform.position;
        //Move forward
        position.x = position.x - speed * Time.deltaTime;

        if (position.x < -6f && !addedToScore)
        {
            score.IncreaseScore();
            addedToScore = true;
        }
        
        if (position.x < -12f)
        {
            position.y = Random.Range(randomHeightMax, randomHeightMin);
            // Respawning at x 120 to 200 leaves a long gap before it returns on screen.
            position.x = Random.Range(120f, 200f);
            addedToScore = false;
        }
        

        transform.position = position;

        // While the bird is far off to the right, the screech plays through and then again as it
        // approaches.
        if (position.x > 30 && !Screech.isPlaying)
        {
            Screech.Play();
        }
    }
}
