/*
 * A block hit from below by a collider tagged "TopPlayer" pays out its configured item. In coin
 * mode it plays the "PlayHiden" animation, a sound, one coin and a 200-point popup on each hit, up
 * to GetNumerCoin hits; the other modes activate one item object once. When the block is spent,
 * the top sprite is swapped, the collider becomes solid and oneplayanim is cleared, so later
 * contacts do nothing. Each accepted hit also shows CheckMushroom, and EnableCheckMushroom hides
 * it again 0.3 seconds later.
 */
using UnityEngine;

public class BoxHidenCheck : MonoBehaviour
{
	public SpriteRenderer Topsprite;
	public Sprite spritechange;
	public int GetNumerCoin;
	private Animator animControl;
	private BoxCollider2D boxcolider;
	public GameObject CheckMushroom;
	public bool oneplayanim=true;
	public GameObject Redmushroom;
	public GameObject Greenmushroom;
	public GameObject Star;
	public GameObject Flower;
	public IsItem IschooseItem = IsItem.Coin;
	public enum IsItem { Coin = 0, Mushroom=1,Greenmushroom=2, Star=3 }
	/// <summary>
	/// Coin hits paid so far. With GetNumerCoin 3, the first two hits pay only, and the third pays
	/// and then spends the block.
	/// </summary>
	private int countkick;
	private int EatScore=200;
	void Start ()
	{
		this.animControl = this.GetComponentInParent<Animator>();
		this.boxcolider = this.GetComponent<BoxCollider2D> ();
		countkick = 0;
	}
	void OnTriggerEnter2D (Collider2D other)
	{
		if (this.oneplayanim) {
			if (other.tag == "TopPlayer") {
						CheckMushroom.SetActive (true);
						Invoke ("EnableCheckMushroom", 0.3f);
					
						switch (IschooseItem) {
						case IsItem.Coin:
								// If GetNumerCoin is zero or less, no coin is ever paid and the
								// block is never spent, but CheckMushroom still flashes on every
								// hit.
								if (countkick < GetNumerCoin) {
										animControl.SetTrigger ("PlayHiden");
										countkick++;
										MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatcoin ();
										MonoSingleton<ControlManager>.Instance.UpCoin (1);
										MonoSingleton<ControlManager>.Instance.Showlbscore (EatScore, this.transform.position);
										if (countkick == GetNumerCoin) {
												Topsprite.sprite = spritechange;
												this.boxcolider.isTrigger = false;
												oneplayanim = false;

										}
								}
								break;
						case IsItem.Mushroom:
								MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom ();
								this.boxcolider.isTrigger = false;
				
								oneplayanim=false;
								// The EventPlayer sits on the parent of the "TopPlayer" collider.
								// Its size flag picks the item: a small player gets Redmushroom
								// and any other state gets Flower.
								var evplayer = other.transform.parent.gameObject.GetComponent<EventPlayer> ();
								if (evplayer.stateIsSmall) {
										Redmushroom.SetActive (true);
								} else {
				
										Flower.SetActive (true);				
								}
								Topsprite.sprite = spritechange;
								this.boxcolider.isTrigger = false;
								break;
						case IsItem.Star:

								MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom ();
								this.boxcolider.isTrigger = false;
				
								oneplayanim=false;
								Star.SetActive (true);
								Topsprite.sprite = spritechange;
								this.boxcolider.isTrigger = false;
								break;
						case IsItem.Greenmushroom:

								MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom ();
								this.boxcolider.isTrigger = false;
				
								oneplayanim=false;
								Greenmushroom.SetActive (true);
								Topsprite.sprite = spritechange;
								this.boxcolider.isTrigger = false;
								break;
						}
				
				
				}
		}
	}
	void EnableCheckMushroom ()
	{
		CheckMushroom.SetActive (false);
	}
}
