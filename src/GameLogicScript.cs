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
        if (score > BestScore)
        {
            BestScore = score;
        }

        // A y of -5 or lower counts as falling off.
        if (Player && Player.transform.position.y <= -5)
        {
            Destroy(Player);
            Debug.Log(BestScore);
        }
    }
}
