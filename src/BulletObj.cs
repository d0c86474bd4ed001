/*
 * A reusable player projectile. StartBuillet activates it beside the player, switches physics on,
 * sets a fixed forward-downward velocity and schedules HidenObj after 1.2 seconds. Ground, brick
 * and question boxes bounce it upward. Flags, side checks, Tile_Box, bullets and Bowser freeze it
 * and play the explosion; enemies it touches are deactivated. HidenObj and hidenbullet both park
 * it again: inactive, at local origin, kinematic, unconstrained and showing its default sprite.
 */
using UnityEngine;
public class BulletObj : MonoBehaviour
{
	public Rigidbody2D _rigi;
	private EventPlayer evPlayer;
	public GameObject _particle;
	private GameObject eff;
	private Animator CtrAnim;
	private Sprite spdefaul;
	private SpriteRenderer sp;
	// Use this for initialization
	void Start ()
	{
		CtrAnim = GetComponent<Animator> ();
		sp = GetComponent<SpriteRenderer> ();
		// The starting sprite is captured so each reset can restore it after the explosion
		// animation changes it.
		spdefaul = sp.sprite;
		GameObject objp = GameObject.FindGameObjectWithTag ("Player");
		if (objp != null) {
			evPlayer = objp.GetComponent<EventPlayer> ();
		}
	}
	public void StartBuillet (Transform Player_trans)
	{
		gameObject.SetActive (true);
		_rigi.isKinematic = false;
		transform.position = new Vector3 (Player_trans.position.x + 0.11f, Player_trans.position.y, Player_trans.position.z);
		// A Vector3 is assigned to a 2D velocity, so z is dropped and the shot moves at (1.9,
		// -0.7).
		_rigi.velocity = new Vector3 (1.9f, -0.7f, 0);
		// Cancelling first means refiring within 1.2 seconds restarts the timer, instead of an
		// older timer hiding the new shot early.
		CancelInvoke ("HidenObj");
		Invoke ("HidenObj", 1.2f);
	}

	void HidenObj ()
	{
		gameObject.SetActive (false);
		transform.localPosition = new Vector3 (0, 0, 0);
		_rigi.isKinematic = true;
		_rigi.constraints = RigidbodyConstraints2D.None;
		sp.sprite = spdefaul;
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		switch (other.gameObject.tag) {
		case "Tile_Ground":
						StartAnim ();
						break;
		case "BoxCheckRight":
						StartAnim ();
						break;
		case "Flag01":
						StartAnim ();
						break;
		case "Flag02":
						StartAnim ();
						break;
		case "Flag03":
						StartAnim ();
						break;
		case "Flag04":
						StartAnim ();
						break;
		case "Flag05":
						StartAnim ();
						break;
		}
	}

	void OnCollisionEnter2D (Collision2D other)
	{
		switch (other.gameObject.tag) {
		case "ResetRemove":
						_rigi.velocity = new Vector3 (2.5f, 0.9f, 0);
						break;
		case "Bowser":
						StartAnim ();
						break;
		case "BoxBrick":
						_rigi.velocity = new Vector3 (2.5f, 0.9f, 0);
						break;
		case "BoxQuest":
						_rigi.velocity = new Vector3 (2.5f, 0.9f, 0);
						break;
		case "Bullet":
						StartAnim ();
						break;
		case "Tile_Box":
						StartAnim ();
						break;
					
		case "Enemy":
						other.gameObject.SetActive (false);
						break;
		case "Tile_Ground":
						_rigi.velocity = new Vector3 (2.5f, 0.9f, 0);
						break;
		}
		// This second check reads the parent's tag, so any collider hit here is expected to have a
		// parent transform.
		switch (other.transform.parent.tag) {
		case "Tile_Ground":
						_rigi.velocity = new Vector3 (2.5f, 0.9f, 0);
						break;
		case "Tile_Box":
						StartAnim ();
						break;
		}

	}
	public void StartAnim ()
	{
		// Freezing position holds the bullet in place during the explosion; both resets set
		// constraints back to None.
		_rigi.constraints = RigidbodyConstraints2D.FreezePosition;
		CtrAnim.Play ("BulletExplosive");
	}

	public void hidenbullet ()
	{
		// Cancelling the pending HidenObj means the timer cannot fire on a later shot after this
		// early reset.
		CancelInvoke ("HidenObj");
		transform.localPosition = new Vector3 (0, 0, 0);
		gameObject.SetActive (false);
		_rigi.isKinematic = true;
		_rigi.constraints = RigidbodyConstraints2D.None;
		sp.sprite = spdefaul;
	}

	public void Showlbscore (int upscore, Vector2 tran)
	{
		// evPlayer is set only if an object tagged "Player" existed at Start; otherwise the score
		// popup is skipped.
		if (evPlayer != null) {
			evPlayer.Showlbscore ("" + upscore, tran);
		}
	}
}
