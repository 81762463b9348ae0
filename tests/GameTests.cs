/*
 * Plays the game through Play.Load and Play.Frame and checks the score, floor contact, jumping,
 * coins, platform spawning and falling. Frames(n) plays n empty frames of 0.1 s, so ten frames
 * make one second. Player and Body read Play.player each time they are used, so after every Load
 * they point to the new objects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, since the scene is shared; each test plays frames from a fresh Play.Load().
public class GameTests
{
    static PlayerScript Player => Play.player.GetComponent<PlayerScript>();
    static Rigidbody2D Body => Play.player.GetComponent<Rigidbody2D>();

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Play.Frame("");
    }

    [Fact]
    public void ScoresOnePointEachSecondOnTheText()
    {
        Play.Load();
        // Nine frames are 0.9 s and must still show "0"; the tenth reaches one second.
        Frames(9);
        Assert.Equal("0", Play.scoreText.text);
        Frames(1);
        Assert.Equal(1f, Player.playerScore);
        Assert.Equal("1", Play.scoreText.text);
    }

    [Fact]
    public void FloorContactSetsGroundedUntilLeft()
    {
        Play.Load();
        Play.Frame("Wall");
        Assert.False(Player.script.isGrounded);
        Play.Frame("Floor");
        // An enter sent directly with its own collider must keep isGrounded true after the exit
        // that Frame("") sends for Floor; only the exit with this same collider must clear it.
        var other = new GameObject { tag = "Floor" }.AddComponent<Collider2D>();
        Player.script.gameObject.SendMessage("OnTriggerEnter2D", other);
        Play.Frame("");
        Assert.True(Player.script.isGrounded);
        Player.script.gameObject.SendMessage("OnTriggerExit2D", other);
        Assert.False(Player.script.isGrounded);
    }

    [Fact]
    public void JumpsOnlyFromTheFloorAndShortensOnRelease()
    {
        Play.Load();
        // Space without floor contact must leave the speed at 0.
        Play.Frame("Space");
        Assert.Equal(0f, Body.velocity.y);
        Play.Frame("Floor");
        Play.Frame("Floor Space");
        Assert.Equal(24f, Body.velocity.y);
        // Releasing Space halves the rise from 24 to 12, and W jumps just as Space does.
        Play.Frame("Floor");
        Assert.Equal(12f, Body.velocity.y);
        Play.Frame("Floor W");
        Assert.Equal(24f, Body.velocity.y);
        // Releasing the key while falling must leave the speed at -3, so halving is expected only
        // on the way up.
        Body.velocity = new Vector2(0, -3);
        Play.Frame("Floor");
        Assert.Equal(-3f, Body.velocity.y);
    }

    [Fact]
    public void TouchingASpawnedCoinTakesItAndAddsTwo()
    {
        Play.Load();
        // Coins spawn at random, so the loop waits up to 5000 frames; Single then requires exactly
        // one coin.
        for (int i = 0; i < 5000 && !GameObject.scene.Any(o => o.CompareTag("Coin")); i++)
            Play.Frame("");
        var coin = GameObject.scene.Single(o => o.CompareTag("Coin"));
        float score = Player.playerScore;
        // A Floor frame must leave the score unchanged; a Coin frame must remove the coin found in
        // the scene and add 2.
        Play.Frame("Floor");
        Assert.Equal(score, Player.playerScore);
        Play.Frame("Coin");
        Assert.DoesNotContain(coin, GameObject.scene);
        Assert.Equal(score + 2, Player.playerScore);
    }

    [Fact]
    public void PlatformsSpawnEachSecondAndScrollAway()
    {
        Play.Load();
        // Starting from Load's objects, seen.Add is true only for objects that are new in this
        // frame.
        var seen = new HashSet<GameObject>(GameObject.scene);
        var spawnedAt = new Dictionary<GameObject, int>();
        for (int frame = 1; frame <= 1000; frame++)
        {
            Play.Frame("");
            var fresh = GameObject.scene.Where(seen.Add).ToList();
            Assert.Equal(frame % 10 == 0 ? 1 : 0, fresh.Count(o => o.CompareTag("Floor")));
            foreach (var platform in fresh.Where(o => o.CompareTag("Floor")))
            {
                Assert.Equal(12f, platform.transform.position.x);
                Assert.InRange(platform.transform.position.y, -4f, 3f);
                // A coin spawned in the same frame must sit 1.2 above its platform.
                foreach (var coin in fresh.Where(o => o.CompareTag("Coin")))
                    Assert.Equal(platform.transform.position.y + 1.2f, coin.transform.position.y, 4);
            }
            foreach (var o in fresh)
                spawnedAt[o] = frame;
            foreach (var (o, born) in spawnedAt)
            {
                // Objects move 0.6 a frame from x 12: at age 53 x is 12 - 31.8 = -19.8, and by age
                // 54 they must be gone.
                int age = frame - born;
                Assert.Equal(age <= 53, GameObject.scene.Contains(o));
                if (age <= 53)
                    Assert.Equal(12 - 0.6f * age, o.transform.position.x, 3);
            }
        }
        Assert.Contains(spawnedAt.Keys, o => o.CompareTag("Coin"));
    }

    [Fact]
    public void FallenPlayerLeavesAtOnce()
    {
        Play.Load();
        Play.Frame("-4");
        Assert.Contains(Play.player, GameObject.scene);
        Play.Frame("-6");
        Assert.DoesNotContain(Play.player, GameObject.scene);
    }
}
