using UnityEngine;

public class Spin : MonoBehaviour
{
    public float rot = 10;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rotates rot degrees per frame, so spin speed depends on frame rate.
        transform.Rotate(0, 0, rot);
    }
}
