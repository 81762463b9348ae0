using UnityEngine;

public class LevelMovement : MonoBehaviour
{
    private float moveSpeed = 6f;
    private float deadZone = -20.0f;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves left at 6 units per second regardless of frame rate.
        transform.position = transform.position + (Vector3.left * moveSpeed) * Time.deltaTime;
        // Objects past x = -20 are destroyed so spawned platforms and coins do not accumulate.
        if (transform.position.x <= deadZone)
        {
            Destroy(gameObject);
        }
    }
}
