using UnityEngine;

public class Bird : MonoBehaviour
{
    public AddScore score;

    private bool addedToScore = false;
    private float speed;

    public float randomHeightMax;
    public float randomHeightMin;

    //Random speed
    // Start is called before the first frame update
    void Start()
    {
        speed = Random.Range(2f, 8f);
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 position = transform.position;
        //Move forward
        position.x = position.x - speed * Time.deltaTime;

        // The flag makes a pass past x = -6 score exactly one point, not one per frame.
        if (position.x < -6f && !addedToScore)
        {
            score.IncreaseScore();
            addedToScore = true;
        }
        
        // After going 6 units further left the bird wraps to x = 12 at a new height and can score
        // again.
        if (position.x < -12f)
        {
            position.y = Random.Range(randomHeightMax, randomHeightMin);
            position.x = 12f;
            addedToScore = false;
        }
        

        transform.position = position;
    }

    //If bird hits something, stop it
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Speed stays zero until the scene reloads, since it is only set in Start.
        speed = 0;
    }
}
