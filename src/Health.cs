using UnityEngine;

public class Health : MonoBehaviour
{
    public float size1;
    public float size2;
    // Start is called before the first frame update
    void Start()
    {
        // Each axis is rolled separately, so the item may be stretched unevenly.
        transform.localScale = new Vector3(Random.Range(size1, size2), 
            Random.Range(size1, size2), 0);
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            // The player caps health at 3 in its own Update, so pickups at full health are wasted.
            GameObject.Find("BabyNinja").GetComponent<playerController>().Health++;
            Destroy(gameObject);
        }
    }
}
