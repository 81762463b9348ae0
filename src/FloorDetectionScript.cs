using UnityEngine;

/// <summary>
/// Trigger collider that tracks whether it overlaps anything tagged "Floor"; PlayerScript reads
/// isGrounded to allow jumps.
/// </summary>
public class FloorDetectionScript : MonoBehaviour
{
    [SerializeField]
    private GameObject player;
    public bool isGrounded;
    private int floorCount;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    // Update is called once per frame

    void Update()
    {
    
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
    if (collision.gameObject.CompareTag("Floor"))
        {
            floorCount++;
            isGrounded = true; // The player is touching the ground
            Debug.Log("isGrounded = true");
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Floor") && --floorCount == 0)
        {
            isGrounded = false; // The player is not touching the ground
            Debug.Log("isGrounded = false");
        }
    }
}
