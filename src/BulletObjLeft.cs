/*
 * Drives one left-firing projectile that is reused rather than destroyed. StartBuillet activates
 * it beside the given player transform, gives it a down-left velocity and schedules HidenObj as a
 * lifetime cap. Collisions with ground and box tags bounce it up-left, while box tiles and flag or
 * check triggers freeze it in place and play its explosion. HidenObj and hidenbullet return it to
 * the idle state: inactive, at local origin, kinematic, unconstrained and showing its starting
 * sprite.
 */
using UnityEngine;

public class BulletObjLeft : MonoBehaviour
{
    public Rigidbody2D _rigi;
    private EventPlayer evPlayer;
    public GameObject _particle;

    GameObject eff;
    Animator CtrAnim;
    Sprite spdefaul;
    SpriteRenderer sp;


    void Start()
    {
        CtrAnim = GetComponent<Animator>();
        sp = GetComponent<SpriteRenderer>();
        // The starting sprite is captured once so both reset methods can restore it after the
        // sprite has been changed.
        spdefaul = sp.sprite;

        GameObject _player = GameObject.FindGameObjectWithTag("Player");
        if (_player != null)
        {
            // evPlayer stays null when no object is tagged Player, and Showlbscore depends on it.
            evPlayer = _player.GetComponent<EventPlayer>();
        }
    }

    public void StartBuillet(Transform Player_trans)
    {
        gameObject.SetActive(true);
        _rigi.isKinematic = false;
        // Spawns 0.11 units left of the player at the same height and depth.
        transform.position = new Vector3(Player_trans.position.x - 0.11f,Player_trans.position.y, Player_trans.position.z);

        // Initial flight is left and slightly downward, so gravity-free or not, it heads toward
        // the ground.
        _rigi.velocity = new Vector3(-1.9f, -0.7f, 0f);

        // Lifetime cap: the bullet hides itself 1.2 s after launch if nothing hid it sooner; a
        // timer left from an earlier launch is cancelled first so it cannot cut this one short.
        CancelInvoke("HidenObj");
        Invoke("HidenObj", 1.2f);
    }

    void HidenObj()
    {
        gameObject.SetActive(false);
        transform.localPosition = new Vector3(0f,0f,0f);

        _rigi.isKinematic = true;
        _rigi.constraints = RigidbodyConstraints2D.None;
        sp.sprite = spdefaul;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.gameObject.tag)
        {
            case "BoxCheckRight":
                StartAnim();
                break;
            case "Flag01":
                StartAnim();
                break;
            case "Flag02":
                StartAnim();
                break;
            case "Flag03":
                StartAnim();
                break;
            case "Flag04":
                StartAnim();
                break;
            case "Flag05":
                StartAnim();
                break;
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        switch (other.gameObject.tag)
        {
            case "ResetRemove":
                // A bounce: the positive y turns a downward hit into an up-left hop at a faster
                // horizontal speed than launch.
                _rigi.velocity = new Vector3(-2.5f, 0.9f, 0f);
                break;
            case "BoxBrick":
                _rigi.velocity = new Vector3(-2.5f, 0.9f, 0f);
                break;
            case "BoxQuest":
                _rigi.velocity = new Vector3(-2.5f, 0.9f, 0f);
                break;
            case "Tile_Box":
                StartAnim();
                break;
            case "Tile_Ground":
                _rigi.velocity = new Vector3(-2.5f, 0.9f, 0f);
                break;
            case "Bullet":
                transform.localPosition = new Vector3(0f, 0f, 0f);

                gameObject.SetActive(false);
                _rigi.isKinematic = true;
                break;

            case "Enemy":
                other.gameObject.SetActive(false);
                break;
        }

        // Checks the parent's tag as well, so colliders that are children of ground or box tiles
        // react like the tiles.
        switch (other.transform.parent.tag)
        {
            case "Tile_Ground":
                _rigi.velocity = new Vector3(-2.5f, 0.9f, 0f);
                break;

            case "Tile_Box":
                StartAnim();
                break;
        }
    }

    public void StartAnim()
    {
        // Freezing position holds the bullet still while the explosion plays; the reset methods
        // clear this constraint.
        _rigi.constraints = RigidbodyConstraints2D.FreezePosition;


        CtrAnim.Play("BulletExplosive");
    }

    void hidenbullet()
    {
        // Same reset as HidenObj, but it also cancels the pending lifetime timer so it cannot fire
        // on a later launch.
        CancelInvoke("HidenObj");
        transform.localPosition = new Vector3(0f, 0f, 0f);
        
        gameObject.SetActive(false);
        _rigi.isKinematic = true;
        _rigi.constraints = RigidbodyConstraints2D.None;
        sp.sprite = spdefaul;
    }

    public void Showlbscore(int upscore, Vector2 tran)
    {
        // Appending an empty string turns the score into the text EventPlayer expects.
        evPlayer.Showlbscore(upscore + string.Empty, tran);
    }
}
