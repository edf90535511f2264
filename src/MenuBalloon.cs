using UnityEngine;

public class MenuBalloon : MonoBehaviour
{
    private float randomMin = -6;
    private float randomMax = 6;
    private float speed;
    
    // Start is called before the first frame update
    void Start()
    {
        speed = 2f;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 position = transform.position;
        
        position.y += speed * Time.deltaTime;

        // Once past the top at 6.5 the balloon wraps to the bottom edge.
        if (position.y > 6.5f)
        {
            position.x = Random.Range(randomMax, randomMin);
            position.y = -6.5f;
        }
        

        transform.position = position;
    }
}
