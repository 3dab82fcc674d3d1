/*
 * Drives the game through the host's text commands and checks the returned screen text, the
 * objects on the ball and the saved best score. Each test gets a fresh host start and its own
 * settings file, which is deleted when xUnit disposes the class. Some tests call the touch
 * listener directly and step the engine themselves to watch what happens between a throw and its
 * result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// Each test plays the start's scene through the start's commands, with a best score of its own.
/// </summary>
public class GameTests : IDisposable {
    public GameTests() {
        // A new file name per instance keeps PlayerPrefs values, the best score among them, from
        // passing between tests.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        Host.start();
    }

    public void Dispose() => File.Delete(PlayerPrefs.path);

    /// <summary>
    /// Searches only direct children of the ball, which is where blades, pickups and shield meshes
    /// are looked for.
    /// </summary>
    static List<GameObject> onBall<T>() where T : Component {
        List<GameObject> found = new List<GameObject>();
        Transform ball = GameScene.current.ball.transform;
        for (int i = 0; i < ball.childCount; i++)
            if (ball.GetChild(i).GetComponent<T>() != null)
                found.Add(ball.GetChild(i).gameObject);
        return found;
    }

    [Fact]
    public void aTapThrowsABladeThatSticksScoresAndTurnsTheBallAboutItsLine() {
        Host.run("play");
        string screen = Host.run("tap 1040 1460");
        Assert.Contains("score 1 |", screen);
        Assert.Contains("ball: 1 blades", screen);
        Assert.Same(GameScene.current.dangerMaterial, onBall<ThrowMovement>()[0].GetComponent<MeshRenderer>().material);
        Transform ball = GameScene.current.ball.transform;
        Vector3 line = new Vector3(1, 1, 0).normalized;
        // A near-zero cross product means the holder's up axis lies along (1,1,0), in either
        // direction.
        Assert.True(Vector3.Cross(ball.parent.up, line).magnitude < 1e-4f);
        Quaternion before = ball.rotation;
        Engine.Step(0.5f);
        // The change in world rotation over the step: a turn about the line leaves the line fixed,
        // while the z axis, being off it, must move.
        Quaternion turn = ball.rotation * Quaternion.Inverse(before);
        Assert.True((turn * line - line).magnitude < 1e-4f);
        Assert.True((turn * new Vector3(0, 0, 1) - new Vector3(0, 0, 1)).magnitude > 0.05f);
    }

    [Fact]
    public void aBladeOnABladeEndsTheGameAndOnlyABetterScoreIsANewBest() {
        Host.run("play");
        Host.run("tap 540 1900");
        // The second tap at the same spot lands a blade on the first; a score of 1 beats the empty
        // best, so it is saved.
        Assert.Contains("game over on, new best 1 |", Host.run("tap 540 1900"));
        Assert.False(GameScene.current.insideGame.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt(Statics.HIGH_SCORE_PREFS_INT));
        int blades = onBall<ThrowMovement>().Count;
        Host.run("tap 0 960");
        Assert.Equal(blades, onBall<ThrowMovement>().Count);

        Assert.StartsWith("score 0 | best 1 |", Host.run("restart"));
        Host.run("play");
        Host.run("tap 540 1900");
        // Scoring 1 again only equals the best, so no new best is reported and the saved value
        // stays 1.
        Assert.Contains("game over on |", Host.run("tap 540 1900"));
        Assert.Equal(1, PlayerPrefs.GetInt(Statics.HIGH_SCORE_PREFS_INT));
    }

    [Fact]
    public void pickupsAppearAtScoresOneTwoThreeFourAndSix() {
        Host.run("play");
        string[] taps = { "tap 540 1460", "tap 973 1210", "tap 107 1210", "tap 107 710", "tap 973 710", "tap 540 460" };
        // Pickups created so far after each tap: a new one at scores 1, 2, 3, 4 and 6, none at 5.
        int[] spawned = { 1, 2, 3, 4, 4, 5 };
        for (int i = 0; i < taps.Length; i++) {
            Assert.Contains($"score {i + 1} |", Host.run(taps[i]));
            // A pickup that a throw collected is counted among the bombs.
            List<GameObject> pickups = onBall<BombCollectableCollisionHandler>();
            // The counter shows 1 before any collection, as the next test also expects, so
            // subtracting 1 leaves only what was collected.
            Assert.Equal(spawned[i], pickups.Count + int.Parse(GameScene.current.bombs.text) - 1);
            foreach (GameObject pickup in pickups)
                Assert.Equal(Statics.BOMB_COLLECTABLE_OFFSET, pickup.transform.position.magnitude, 4);
        }
    }

    [Fact]
    public void onlyAMovingThrowCollectsAPickup() {
        Host.run("play");
        Host.run("tap 540 1900");
        GameObject pickup = onBall<BombCollectableCollisionHandler>()[0];
        // On the spin axis, in the way of a throw from below.
        pickup.transform.position = new Vector3(0, -0.6f, 0);
        // Switched off first, so being on again can only come from the collection.
        GameScene.current.bombButton.interactable = false;
        // The direct call throws without stepping; the loop runs 60 steps per second for up to two
        // seconds, stopping once the counter changes.
        GameObject.FindGameObjectWithTag(Statics.INPUT_LAYER_TAG).GetComponent<TouchListener>()
            .OnPointerClick(new PointerEventData { position = new Vector2(540, 0) });
        for (int i = 0; i < 120 && GameScene.current.bombs.text == "1"; i++)
            Engine.Step(1f / 60);
        Assert.Equal("2", GameScene.current.bombs.text);
        Assert.True(GameScene.current.bombButton.interactable);
        Assert.False(pickup.GetComponent<MeshRenderer>().enabled);
        // The collected pickup is hidden at once and destroyed between 0.45 s and 0.55 s later.
        Engine.Step(0.45f);
        Assert.True(pickup != null);
        Engine.Step(0.1f);
        Assert.True(pickup == null);

        // Onto the tip of the blade that stuck on top.
        GameObject second = onBall<BombCollectableCollisionHandler>()[0];
        second.transform.position = new Vector3(0, 0.6f, 0);
        // A stuck blade collects nothing: a second later the count is unchanged and the pickup
        // remains.
        Engine.Step(1f);
        Assert.Equal("2", GameScene.current.bombs.text);
        Assert.True(second != null);
    }

    [Fact]
    public void aBombIsChosenWithTheButtonAndBlowsNearbyBladesAway() {
        // Pickups lie at random: they are taken out of the throws' way.
        void clearPickups() {
            foreach (GameObject pickup in onBall<BombCollectableCollisionHandler>())
                UnityEngine.Object.Destroy(pickup);
        }
        Host.run("play");
        Host.run("tap 540 1900");
        clearPickups();
        Host.run("tap 540 0");
        // Each command toggles the choice, so the third leaves the bomb chosen for the next throw.
        Assert.Contains("(button on, bomb selected)", Host.run("bomb"));
        Assert.Contains("(button on, blade selected)", Host.run("bomb"));
        Host.run("bomb");
        clearPickups();
        Transform holder = GameScene.current.ball.transform.parent;
        Quaternion axis = holder.rotation;
        string screen = Host.run("tap 540 1900");
        Assert.Contains("bombs 0 (button off, blade selected)", screen);
        Assert.Contains("ball: 1 blades", screen);
        // Unlike a stuck blade, the bomb leaves the spin axis as it was.
        Assert.Equal(axis, holder.rotation);
        Assert.True(GameObject.FindGameObjectWithTag("Explosion").transform.position.y > 0.5f);
        // The same spot now takes a blade instead of ending the game, because the blade there was
        // blown away.
        Assert.Contains("ball: 2 blades", Host.run("tap 540 1900"));
    }

    [Fact]
    public void threeStuckBladesMakeAShieldOnTheBall() {
        Host.run("play");
        Host.run("tap 540 1460");
        Host.run("tap 790 1393");
        Assert.Contains("ball: 3 blades, 1 shields", Host.run("tap 290 1393"));
        Mesh shield = onBall<MeshFilter>()[0].GetComponent<MeshFilter>().mesh;
        // The first (Length - 1) / 2 vertices form the inner layer, which lies on the curvature
        // radius.
        for (int i = 0; i < (shield.vertices.Length - 1) / 2; i++)
            Assert.Equal(Statics.CURVATURE_RADIUS, shield.vertices[i].magnitude, 4);
    }

    [Fact]
    public void menuPanelsOpenAndCloseAndZoomStopsAtItsLimits() {
        Assert.Contains("menu on, rules on, credits off", Host.run("howto"));
        Assert.Contains("menu on, rules off, credits off", Host.run("back"));
        Assert.Contains("rules off, credits on", Host.run("credits"));
        Assert.Contains("rules off, credits off", Host.run("back"));
        Assert.Contains("menu off", Host.run("play"));
        // Zooming stops at z -10 going out and at -1.5 going in, and further commands do not pass
        // those limits.
        Assert.Contains("camera z -9 |", Host.run("zoomout"));
        Host.run("zoomout");
        Assert.Contains("camera z -10 |", Host.run("zoomout"));
        for (int i = 0; i < 8; i++)
            Host.run("zoomin");
        Assert.Contains("camera z -1.5 |", Host.run("zoomin"));
        Assert.Contains("camera z -1.5 |", Host.run("zoomin"));
    }
}
