/*
 * Spawns a platform at this object's x about once per second, choosing one of three ground prefabs
 * at a random height and sometimes adding a coin above it. Time builds up in Timer, and a spawn
 * happens on the frame when its whole-second part reads 1, after which the timer restarts.
 */
using UnityEngine;
using System;

public class GroundSpawnScript : MonoBehaviour
{
    [SerializeField]
    private GameObject GroundTypeOne;

    [SerializeField]
    private GameObject GroundTypeTwo;

    [SerializeField]
    private GameObject GroundTypeThree;

    [SerializeField]
    private GameObject Coin;
    private float Timer;
    private float minHeight = -4.0f;
    private float maxHeight = 3f;
    private float randomHeight;
    
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Heights range from -4 to 3; a new height is drawn every frame, but only the value drawn
        // on a spawn frame is used.
        randomHeight = UnityEngine.Random.Range(minHeight, maxHeight);
        Timer += Time.deltaTime;
        if ((int)Timer == 1)
        {
            Timer = 0;

            int RandomType = UnityEngine.Random.Range(1, 4);

            // Integer Range excludes its upper bound, so this gives 1 to 5, and a coin appears one
            // time in five.
            int RandomCoin = UnityEngine.Random.Range(1, 6);

            if (RandomType == 1)
            {
                if (RandomCoin == 5)
                {
                    // The coin is placed 1.2 units above the platform, so a platform at -2 gets
                    // its coin at -0.8.
                    Instantiate(Coin, new Vector2(transform.position.x, randomHeight + 1.2f), Quaternion.identity);
                }

                Instantiate(GroundTypeOne, new Vector2(transform.position.x, randomHeight), Quaternion.identity);
                Timer = 0;
            }

            if (RandomType == 2)
            {
                if (RandomCoin == 5)
                {
                    Instantiate(Coin, new Vector2(transform.position.x, randomHeight + 1.2f), Quaternion.identity);
                }

                Instantiate(GroundTypeTwo, new Vector2(transform.position.x, randomHeight), Quaternion.identity);
                Timer = 0;
            }

            if (RandomType == 3)
            {
                if (RandomCoin == 5)
                {
                    Instantiate(Coin, new Vector2(transform.position.x, randomHeight + 1.2f), Quaternion.identity);
                }

                Instantiate(GroundTypeThree, new Vector2(transform.position.x, randomHeight), Quaternion.identity);
                Timer = 0;
            }
        }
    }
}
