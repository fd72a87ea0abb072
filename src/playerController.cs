/*
 * Moves the player from input axes, drives the running animation from movement keys, caps Health
 * at 3, loses health on Enemies triggers and ends the game at zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class playerController : MonoBehaviour
{
    public float speed = .1f;
    public float Health = 3;
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (this.Health <= 0)
        {
            Destroy(gameObject);
            SceneManager.LoadScene("GameOver");
        }
        // This trims health added elsewhere, so a pickup taken at 3 health leaves it at 3.
        if(this.Health >= 3)
        {
            this.Health = 3;
        }
        // Scaling by deltaTime makes speed a per-second rate.
        float hMove = Input.GetAxis("Horizontal") * Time.deltaTime * speed;
        float vMove = Input.GetAxis("Vertical") * Time.deltaTime * speed;
        transform.Translate(hMove, vMove, 0);

        if (Input.GetKey("a") || Input.GetKey("s") || Input.GetKey("d") || 
            Input.GetKey("w") || Input.GetKey("left") || Input.GetKey("down") ||
            Input.GetKey("right") || Input.GetKey("up"))
        {
            anim.SetBool("isRunning", true);
        }
        else
        {
            anim.SetBool("isRunning", false);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals("Enemies"))
        {
            Health--;
        }
    }
    public void ChangeWeapon(Weapons weaponToEqiup)
    {
        Destroy(GameObject.FindGameObjectWithTag("Weapons"));
        // Passing transform parents the new weapon to the player so it follows; the old one is
        // found by the Weapons tag.
        Instantiate(weaponToEqiup, transform.position, transform.rotation, transform);
    }
}
