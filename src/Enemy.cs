/*
 * Chases the object tagged Player while it is within targetRange, halts at stopDis, loses health
 * to Bullet triggers, and on death may drop a pickup and a health item before destroying itself.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{ 
    public float health = 3;
    public float stopDis;
    public float speed;
    public float targetRange = 10;
    private Transform target;
    private Animator anim;
    public int pickupChance;
    public int healthChance;
    public GameObject pickups;
    public GameObject healhItem;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        target = GameObject.FindGameObjectWithTag("Player").
            GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (health <= 0)
        {
            // Range(0, 101) on ints returns 0 to 100, so a chance of 30 spawns for roll 0 to 29,
            // about 30%.
            int roll = Random.Range(0, 101);
            // One roll feeds both checks, so with pickupChance 30 and healthChance 50 a roll of 10
            // drops both and a roll of 40 drops only health.
            if (roll < pickupChance)
            {
                Instantiate(pickups, transform.position, transform.rotation);
            }
            if(roll < healthChance)
            {
                Instantiate(healhItem, transform.position, transform.rotation);
            }
            Destroy(gameObject);
        }
        if(target != null) 
        {
            // This range check uses 3D distance, so a z gap counts, while the stop check below
            // uses 2D distance and ignores z.
            if(Vector3.Distance(transform.position, target.position) < targetRange)
            {
                if(Vector2.Distance(transform.position, target.position) > stopDis)
                {
                    // With speed times deltaTime the enemy moves at most speed units per second
                    // and never passes the target.
                    transform.position = Vector2.MoveTowards(transform.position,
                    target.position, speed * Time.deltaTime);
                    anim.SetBool("isRunning", true);
                }
                else
                {
                    anim.SetBool("isRunning", false);
                }
            }
            else
            {
                anim.SetBool("isRunning", false);
            }

        }
        else
        {
            anim.SetBool("isRunning", false);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals("Bullet"))
        {
            // Each hit removes one point; death is handled in Update.
            health--;
            Destroy(other.gameObject);
        }
    }
}
