using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public Balloon balloon;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Meant to be hooked to a UI button; loads the play scene by name.
    /// </summary>
    public void LoadLevel()
    {
        SceneManager.LoadScene("Level");
    }
}
