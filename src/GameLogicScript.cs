using UnityEngine;
using UnityEngine.UI;

public class GameLogicScript : MonoBehaviour
{
    [SerializeField]
    private Text myText;
    [SerializeField]
    private GameObject Player;
    public PlayerScript script;
    private float BestScore;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float score = script.playerScore;
        myText.text = script.playerScore.ToString();
        // When the score has not risen this frame the method returns early, so the fall check
        // below runs only on frames where a new best is set.
        if (score > BestScore)
        {
            BestScore = score;
        }
        else
        {
            return;
        }

        // A y of -5 or lower counts as falling off.
        if (Player.transform.position.y <= -5)
        {
            Destroy(Player);
            Debug.Log(BestScore);
        }
    }
}
