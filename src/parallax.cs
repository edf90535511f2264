using UnityEngine;

public class parallax : MonoBehaviour
{
    public float speed;
    
    // Update is called once per frame
    void Update()
    {
        Vector2 position = transform.position;
        //Move forward
        position.x = position.x - speed * Time.deltaTime;

        if (position.x < -21f)
        {
            // Jumping 42 units assumes two 42-unit-wide copies tiled side by side, so the loop has
            // no gap.
            position.x += 42;
        }
        
        transform.position = position;
    }
}
