using UnityEngine;
using UnityEngine.SceneManagement;

public class WInorLooseScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeScreen()
    {
        // Shared by both the win and lose screens to return to the menu.
        SceneManager.LoadScene("MainMenu");
    }
}
