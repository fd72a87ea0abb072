using UnityEngine;

public class NinjaStar : MonoBehaviour
{
    public float fireSpeed = 0.1f;
    public float duration = 5.0f;
    public float damage = 1.0f;
    private float timeTotal;

    // Start is called before the first frame update
    void Start()
    {
        // The star removes itself after duration seconds even if it hits nothing.
        Destroy(gameObject, duration);
    }

    // Update is called once per frame
    void Update()
    {
        timeTotal += Time.deltaTime;
        // Moves along local up, which Weapons aligns with the aim direction.
        transform.Translate(0, fireSpeed * Time.deltaTime, 0);
    }

    public void GetRidOfMe()
    {
        Destroy(gameObject);
    }
}
