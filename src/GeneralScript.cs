/*
 * Stores the camera's half extents as static edge values and, each frame, shows the BabyNinja
 * player's health and returns to MainMenu on Cancel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GeneralScript : MonoBehaviour
{
    public static float top;
    public static float bottom;
    public static float left;
    public static float right;
    private float playerHealth;
    public Text healthText;

    // Start is called before the first frame update
    void Start()
    {
        top = Camera.main.orthographicSize;
        // Half width is half height times aspect: size 5 at 16:9 gives right about 8.89 and left
        // about -8.89.
        right = top * Camera.main.aspect;

        left = right * -1f;
        bottom = top * -1f;
    }

    // Update is called once per frame
    void Update()
    {
        playerHealth = GameObject.Find("BabyNinja").GetComponent
            <playerController>().Health;
        if (Input.GetAxis("Cancel") != 0)
        {
            SceneManager.LoadScene("MainMenu");
        }
        healthText.text = "Health = " + playerHealth;
    }
}
