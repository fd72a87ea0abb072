using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenChange : MonoBehaviour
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
        // Scene names must match entries in the build settings.
        SceneManager.LoadScene("SampleScene");
    }
    public void AboutScreen()
    {
        SceneManager.LoadScene("AboutScene");
    }
}
