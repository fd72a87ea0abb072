using UnityEngine;

public class PickUp : MonoBehaviour
{
    public Weapons weaponToEqiup;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            // Assumes the Player-tagged collider carries a playerController.
            collision.GetComponent<playerController>().ChangeWeapon(weaponToEqiup);
            Destroy(gameObject);
        }
    }
}
