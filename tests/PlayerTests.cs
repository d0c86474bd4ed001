/*
 * Tests the checkpoint flags and the touch-to-kill hazard against a player carrying a
 * SmartPlatformController, whose CheckPoint field holds the respawn transform. Flag builds a wired
 * CheckPoint at a given x, so its renderer and sprite fields exist. Contacts are then sent to
 * flags and the hazard, and the tests check which flag is stored and shown and where the player
 * ends up.
 */
using CreativeSpore.SmartColliders;
using UnityEngine;
using Xunit;

public class PlayerTests : Level
{
    static CheckPoint Flag(float x)
    {
        CheckPoint flag = Wire(new GameObject("flag").AddComponent<CheckPoint>());
        flag.transform.position = new Vector3(x, 0, 0);
        return flag;
    }

    [Fact]
    public void CheckpointStoresTheLastFlagAndSwitchesTheOldOneOff()
    {
        EventPlayer player = Player(true);
        SmartPlatformController controller = player.gameObject.AddComponent<SmartPlatformController>();
        CheckPoint first = Flag(1), second = Flag(5);
        Engine.Step(0.1f);
        // After start-up, each flag shows the sprite named Deactivated.
        Assert.Equal("Deactivated", first.FlagSprRenderer.sprite.name);
        Touch(first, player.GetComponent<Collider2D>());
        Assert.Same(first.transform, controller.CheckPoint);
        Touch(second, player.GetComponent<Collider2D>());
        // An Enemy touching the old flag changes neither the stored checkpoint nor the sprites.
        Touch(first, Body("Enemy"));
        Assert.Same(second.transform, controller.CheckPoint);
        Assert.Equal("Deactivated", first.FlagSprRenderer.sprite.name);
        Assert.Equal("Activated", second.FlagSprRenderer.sprite.name);
    }

    [Fact]
    public void KillerSendsThePlayerBackToItsCheckpoint()
    {
        EventPlayer player = Player(true);
        player.gameObject.AddComponent<SmartPlatformController>().CheckPoint = Flag(5).transform;
        GameObject enemy = Body("Enemy").gameObject;
        enemy.AddComponent<SmartPlatformController>().CheckPoint = Flag(1).transform;
        KillsOnTouch killer = new GameObject("killer").AddComponent<KillsOnTouch>();
        player.transform.position = new Vector3(9, 3, 0);
        Engine.Step(0.1f);
        // The enemy is ignored even though it has its own controller and checkpoint, so it stays
        // at local x 0.
        SmartTouch(killer, enemy.GetComponent<Collider2D>(), Vector3.up);
        SmartTouch(killer, player.GetComponent<Collider2D>(), Vector3.up);
        // The player at (9, 3) is moved to its checkpoint at (5, 0).
        Assert.Equal((5f, 0f), (player.transform.position.x, player.transform.position.y));
        Assert.Equal(0, enemy.transform.localPosition.x);
    }
}
