/*
 * Aims this weapon at the mouse and, while the left button is held, spawns a ninjaStar at its pose
 * at most once per timeBetShot seconds.
 */
using UnityEngine;

public class Weapons : MonoBehaviour
{
    public GameObject ninjaStar;
    public float timeBetShot;
    private float shotTime;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        Vector2 dirToMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition)
            - transform.position;
        // Subtracting 90 makes local up point at the mouse: a mouse straight to the right gives
        // atan2 0, so rotation -90.
        Quaternion desiredRotation = Quaternion.AngleAxis(Mathf.Atan2(dirToMouse.y,
            dirToMouse.x) * Mathf.Rad2Deg - 90.0f, Vector3.forward);
        transform.rotation = desiredRotation;
        if (Input.GetMouseButton(0) && Time.time >= shotTime)
            {
                Instantiate(ninjaStar, transform.position, transform.rotation);
                shotTime = Time.time + timeBetShot;
            }
    }
}
