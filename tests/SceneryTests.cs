/*
 * Covers the background, decoration and camera scripts. Some move on their own each frame; others
 * react to the wrap trigger BoxCheckHidenObj, the reveal trigger CheckEnableFirst or the cleaning
 * contacts. Each test builds bare objects, sets public fields, steps the engine and checks
 * positions, rotations and active flags.
 */
using UnityEngine;
using Xunit;

public class SceneryTests : Level
{
    [Fact]
    public void BackgroundPanelWrapsAndResets()
    {
        BackgroundSetting setting = new GameObject("background").AddComponent<BackgroundSetting>();
        BackgroundEvent panel = new GameObject("bg1").AddComponent<BackgroundEvent>();
        panel.transform.localPosition = new Vector3(100, 5, 0);
        Touch(panel, Body("BoxCheckHidenObj"));
        // A wrap contact moves the panel from x 100 to 3940 and keeps y at 5.
        Assert.Equal((3940f, 5f), (panel.transform.localPosition.x, panel.transform.localPosition.y));
        (setting.bg1, setting.bg2, setting.bg3) = (panel.transform, new GameObject("bg2").transform, new GameObject("bg3").transform);
        // ResetDefaul lines the three panels up at 0, 1280 and 2560, 1280 apart.
        setting.ResetDefaul();
        Assert.Equal((0f, 1280f, 2560f), (setting.bg1.localPosition.x, setting.bg2.localPosition.x, setting.bg3.localPosition.x));
    }

    [Fact]
    public void CloudDriftsAndWraps()
    {
        Cloud cloud = new GameObject("cloud").AddComponent<Cloud>();
        Rigidbody2D rigi = cloud.gameObject.AddComponent<Rigidbody2D>();
        cloud.transform.localPosition = new Vector3(-900, 50, 0);
        Engine.Step(0.1f);
        // After start-up the cloud drifts left at 0.05.
        Assert.Equal((-0.05f, 0f), (rigi.velocity.x, rigi.velocity.y));
        Touch(cloud, Body("BoxCheckHidenObj"));
        // A wrap contact sends the cloud to x 820 with a new height between 0 and 200.
        Assert.Equal(820, cloud.transform.localPosition.x);
        Assert.InRange(cloud.transform.localPosition.y, 0, 200);
    }

    [Fact]
    public void DemoAndLeftoverItemsAreHidden()
    {
        CheckDemo demo = new GameObject("demo").AddComponent<CheckDemo>();
        CheckHidenItem cleaner = new GameObject("cleaner").AddComponent<CheckHidenItem>();
        // The cleaner hides Coin, BoxQuest and BoxCheck, but leaves Enemy active.
        Collider2D[] items = { Body("Coin"), Body("BoxQuest"), Body("BoxCheck"), Body("Enemy") };
        foreach (Collider2D item in items) Touch(cleaner, item);
        // CheckEndBox hides the demo object itself.
        Touch(demo, Body("CheckEndBox"));
        Assert.False(demo.gameObject.activeSelf);
        Assert.Equal(new[] { false, false, false, true }, System.Array.ConvertAll(items, i => i.gameObject.activeSelf));
    }

    [Fact]
    public void BrickAndEnemyAreRevealedOnceWithOrWithoutAnEnemy()
    {
        CheckShowBoxBrick brick = Script<CheckShowBoxBrick>();
        CheckShowEnemy show = Script<CheckShowEnemy>();
        show.Enemy.transform.position = new Vector3(4, 2, 0);
        CheckShowEnemy empty = Script<CheckShowEnemy>();
        // With no Enemy, the reveal contact must still work and disable the collider.
        empty.Enemy = null;
        Engine.Step(0.1f);
        // At start-up the show script moves to its enemy's position, x 4.
        Assert.Equal(4, show.transform.position.x);
        foreach (MonoBehaviour s in new MonoBehaviour[] { brick, show, empty }) Touch(s, Body("CheckEnableFirst"));
        Assert.True(brick.sptop.activeSelf && brick.bottom.activeSelf && brick.sptopplane.activeSelf);
        Assert.True(show.Enemy.activeSelf);
        // Each revealer disables its own collider, so it reacts only once.
        Assert.All(new MonoBehaviour[] { brick, show, empty }, s => Assert.False(s.GetComponent<BoxCollider2D>().enabled));
    }

    [Fact]
    public void ObjectsOrbitEvenlyOnTheCircle()
    {
        CircularMovingObjects orbit = new GameObject("orbit").AddComponent<CircularMovingObjects>();
        for (int i = 0; i < 4; i++) new GameObject("ball").transform.parent = orbit.transform;
        (orbit.Radious, orbit.Frequency) = (2, 2);
        // Reset gathers the four children into ObjectList.
        orbit.gameObject.SendMessage("Reset");
        Assert.Equal(4, orbit.ObjectList.Count);
        Engine.Step(0.5f);
        Engine.Step(0.5f);
        // After 1 s with radius 2, the first ball is at y 2 and the second at x -2.
        Assert.Equal(2, orbit.ObjectList[0].localPosition.y, 4);
        Assert.Equal(-2, orbit.ObjectList[1].localPosition.x, 4);
    }

    [Fact]
    public void ShipRocksWithTheNoise()
    {
        DemoPirateShip rocker = new GameObject("rocker").AddComponent<DemoPirateShip>();
        rocker.PirateShip = new GameObject("ship");
        (rocker.TimeScale, rocker.NoiseScale, rocker.SlerpTime) = (0.7f, 40, 1);
        Engine.Step(0.5f);
        Engine.Step(0.5f);
        // Expected tilt: noise sampled at 0.35 and centred on 0 by subtracting 0.5. NoiseScale 40
        // scales it to within 20 degrees either way, and the result is in radians.
        float angle = (Mathf.PerlinNoise(0.35f, 0) - 0.5f) * 40 * Mathf.PI / 180;
        Assert.NotEqual(0, angle);
        // Rotating by that angle about z gives an up vector whose x is -sin(angle).
        Assert.Equal(-Mathf.Sin(angle), rocker.PirateShip.transform.up.x, 4);
    }

    [Fact]
    public void CameraFollowsRightAndNeverLeft()
    {
        FollowController cam = new GameObject("camera").AddComponent<FollowController>();
        cam.Target = new GameObject("player").transform;
        cam.Target.position = new Vector3(3, 0, 0);
        for (int i = 0; i < 50; i++) Engine.Step(0.1f);
        // After 5 s of following, the camera settles at 3.4, 0.4 ahead of the target at x 3.
        Assert.Equal(3.4f, cam.transform.position.x, 2);
        cam.Target.position = new Vector3(-5, 0, 0);
        Engine.Step(0.1f);
        // Moving the target back to -5 leaves the camera at 3.4.
        Assert.Equal(3.4f, cam.transform.position.x, 2);
    }

    [Fact]
    public void SpriteFacesItsTargetOrStaysWithout()
    {
        LookAt2D look = new GameObject("eye").AddComponent<LookAt2D>();
        LookAt2D idle = new GameObject("idle").AddComponent<LookAt2D>();
        look.transform.position = new Vector3(1, 1, 0);
        look.Target = new GameObject("target").transform;
        look.Target.position = new Vector3(4, 5, 0);
        Engine.Step(0.1f);
        // From (1, 1) to (4, 5) the direction is (3, 4) with length 5, so up becomes (0.6, 0.8).
        Assert.Equal((0.6f, 0.8f), (Round(look.transform.up.x), Round(look.transform.up.y)));
        // Without a Target, the rotation stays at identity.
        Assert.Equal(Quaternion.identity, idle.transform.rotation);
    }

    /// <summary>
    /// Rounds to four places so float results compare exactly inside tuple Equal.
    /// </summary>
    static float Round(float f) { return System.MathF.Round(f, 4); }
}
