using UnityEngine;
using UnityEngine.SceneManagement;

public class RandomMovement : MonoBehaviour
{
    private float speed;

    public float randomHeightMax;
    public float randomHeightMin;
    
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
        // Purely decorative: wraps from x = -13 to 13 at a new height without scoring or collision
        // handling.
        if (position.x < -13)
        {
            position.y = Random.Range(randomHeightMax, randomHeightMin);
            position.x = 13f;
        }

        transform.position = position;
    }
}
