/*
 * Tests the fireball scripts for both directions by building a bare bullet under a pool parent and
 * sending contacts to it. Bullet creates the object with an Animator, a sprite and a Rigidbody2D,
 * then injects that body through the public _rigi field. This way the script moves the same body
 * the test reads. Each test steps one frame before firing, then checks the launch position and
 * velocity, bounces, hits, and the timed hide that returns the bullet to local x 0.
 */
using UnityEngine;
using Xunit;

public class BulletTests : Level
{
    static T Bullet<T>(out Rigidbody2D rigi) where T : MonoBehaviour
    {
        GameObject go = new GameObject("bullet");
        go.transform.parent = new GameObject("pool").transform;
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>().sprite = new Sprite();
        rigi = go.AddComponent<Rigidbody2D>();
        T bullet = go.AddComponent<T>();
        // If the type has no public _rigi field, GetField returns null and this call throws.
        typeof(T).GetField("_rigi").SetValue(bullet, rigi);
        return bullet;
    }

    [Fact]
    public void FireballRightBouncesHitsAndHidesAfterItsTime()
    {
        EventPlayer player = Player(true);
        player.transform.position = new Vector3(2, 1, 0);
        BulletObj bullet = Bullet<BulletObj>(out Rigidbody2D rigi);
        Sprite sprite = bullet.GetComponent<SpriteRenderer>().sprite;
        Engine.Step(0.1f);
        // Fired from a player at (2, 1), the bullet spawns 0.11 ahead at x 2.11, turns dynamic and
        // launches at (1.9, -0.7).
        bullet.StartBuillet(player.transform);
        Assert.Equal((2.11f, 1f, false), (bullet.transform.position.x, bullet.transform.position.y, rigi.isKinematic));
        Assert.Equal((1.9f, -0.7f), (rigi.velocity.x, rigi.velocity.y));
        // Ground is recognised by the parent's Tile_Ground tag, and the bounce sets the velocity
        // to (2.5, 0.9).
        Collide(bullet, Body("Untagged", "Tile_Ground"));
        Assert.Equal((2.5f, 0.9f), (rigi.velocity.x, rigi.velocity.y));
        Collider2D enemy = Body("Enemy");
        // An Enemy hit deactivates the enemy but leaves the bullet moving, with constraints still
        // None.
        Collide(bullet, enemy);
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Equal(RigidbodyConstraints2D.None, rigi.constraints);
        Collide(bullet, Body("Bowser"));
        Assert.Equal((RigidbodyConstraints2D.FreezePosition, "BulletExplosive"), (rigi.constraints, bullet.GetComponent<Animator>().state));
        // A fresh sprite is swapped in, so the last check proves the original sprite is put back
        // on hide.
        bullet.GetComponent<SpriteRenderer>().sprite = new Sprite();
        bullet.Showlbscore(300, new Vector2(4, 2));
        Assert.Equal("300", player.lbscore.text);
        // The bullet is still active 1.1 s after firing and hidden by 1.2 s.
        Engine.Step(1.1f);
        Assert.True(bullet.gameObject.activeSelf);
        Engine.Step(0.1f);
        Assert.False(bullet.gameObject.activeSelf);
        // On hide it returns to local x 0, turns kinematic and drops its constraints, ready for
        // reuse.
        Assert.Equal((0f, true, RigidbodyConstraints2D.None), (bullet.transform.localPosition.x, rigi.isKinematic, rigi.constraints));
        Assert.Same(sprite, bullet.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void FireballHiddenAtOnceAndFiredAgainKeepsItsFullTime()
    {
        Player(true);
        BulletObj bullet = Bullet<BulletObj>(out Rigidbody2D rigi);
        Engine.Step(0.1f);
        bullet.StartBuillet(bullet.transform);
        Engine.Step(0.5f);
        bullet.hidenbullet();
        Assert.False(bullet.gameObject.activeSelf);
        Engine.Step(0.5f);
        // It is refired 0.5 s after the early hide and must still be active 0.5 s later, so the
        // first firing's countdown does not cut the new flight short.
        bullet.StartBuillet(bullet.transform);
        Engine.Step(0.5f);
        Assert.True(bullet.gameObject.activeSelf);
    }

    [Fact]
    public void FireballsExplodeOnWallsAndBoxTiles()
    {
        BulletObj right = Bullet<BulletObj>(out Rigidbody2D rigi);
        BulletObjLeft left = Bullet<BulletObjLeft>(out Rigidbody2D rigiLeft);
        Engine.Step(0.1f);
        // Flag03 arrives as a trigger for the right bullet and Tile_Box as a collision for the
        // left one; both explode.
        Touch(right, Body("Flag03"));
        Collide(left, Body("Untagged", "Tile_Box"));
        Assert.Equal(RigidbodyConstraints2D.FreezePosition, rigi.constraints);
        Assert.Equal("BulletExplosive", left.GetComponent<Animator>().state);
    }

    [Fact]
    public void FireballLeftMirrorsAndABulletHidesIt()
    {
        EventPlayer player = Player(true);
        BulletObjLeft bullet = Bullet<BulletObjLeft>(out Rigidbody2D rigi);
        Engine.Step(0.1f);
        bullet.StartBuillet(player.transform);
        // The left fireball mirrors the right one: from a player at the origin it spawns at -0.11
        // and launches at (-1.9, -0.7).
        Assert.Equal((-0.11f, -1.9f, -0.7f), (bullet.transform.position.x, rigi.velocity.x, rigi.velocity.y));
        // BoxBrick also counts as a surface to bounce from.
        Collide(bullet, Body("BoxBrick"));
        Assert.Equal((-2.5f, 0.9f), (rigi.velocity.x, rigi.velocity.y));
        Collider2D enemy = Body("Enemy");
        Collide(bullet, enemy);
        Assert.False(enemy.gameObject.activeSelf);
        // Hitting another Bullet hides and resets it at once.
        Collide(bullet, Body("Bullet"));
        Assert.Equal((false, 0f, true), (bullet.gameObject.activeSelf, bullet.transform.localPosition.x, rigi.isKinematic));
        Engine.Step(0.5f);
        bullet.StartBuillet(player.transform);
        Engine.Step(0.9f);
        Assert.True(bullet.gameObject.activeSelf);
    }
}
