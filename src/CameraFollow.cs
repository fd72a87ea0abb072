/*
 * Moves the camera after the object tagged Player, jumping to it at start and then easing toward
 * its clamped position each frame.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    private Transform player;
    public float offset = -10f;
    public float speed;

    public float minX;
    public float maxX;
    public float minY;
    public float maxY;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        transform.position = player.position;
    }

    private void LateUpdate()
    {
        if (player != null)
        {
            float newX = Mathf.Clamp(player.position.x, minX, maxX);
            float newY = Mathf.Clamp(player.position.y, minY, maxY);
            // speed is the share of the remaining gap closed each frame: 1 snaps, 0.1 closes a
            // tenth; z is held at offset.
            transform.position = Vector3.Lerp(transform.position, 
                new Vector3(newX, newY, offset), speed);
        }
    }
}
