/*
 * Tracks the player's score and jumping: the score rises by one each second and by two for each
 * coin touched, and jumps are allowed only when the floor detection script reports the player as
 * grounded.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public FloorDetectionScript script;
    private float jumpForce = 24f;
    [SerializeField]
    private Rigidbody2D rb;
    public float playerScore;
    private float Timer;


    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Timer += Time.deltaTime;
        if ((int)Timer == 1)
        {
            Timer = 0;
            playerScore += 1f;
        }

        if (Input.GetKeyDown(KeyCode.Space) && script.isGrounded == true || Input.GetKeyDown(KeyCode.W) && script.isGrounded == true)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpForce);
        }

        // Releasing the key while still rising halves the upward speed, so a short tap gives a
        // lower jump; a release at 10 units per second leaves 5.
        if (Input.GetKeyUp(KeyCode.Space) && rb.velocity.y > 0 || Input.GetKeyUp(KeyCode.W) && rb.velocity.y > 0)
        {
            rb.velocity = new Vector2(rb.velocity.x, rb.velocity.y * 0.5f);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Coin"))
        {
            Destroy(collision.gameObject);
            playerScore += 2f;
            Debug.Log("Coin collected");
            return;
        }
    }
}
