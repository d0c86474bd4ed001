/*
 * A question block reacting to triggers. A "BoxCheckHidenObj" contact hides the parent object. The
 * first "TopPlayer" contact spends the block: it makes the collider solid, flashes CheckMushroom
 * for 0.3 seconds and pays the chosen item. A coin plays "ToGetCoin" and adds a coin, 200 score
 * and a popup. Other items play "Box_Kick" and activate the star, the green mushroom, or a red
 * mushroom or flower depending on the player's size.
 */
using UnityEngine;

public class Boxquestion : MonoBehaviour {
	public  GameObject redmushRoom;
	public  GameObject greenmushRoom;
	public  GameObject FlowerItem;
	public  GameObject StarItem;
	public  GameObject CheckMushroom;
	private Animator animControl;
	private BoxCollider2D boxcolider;
	public bool oneplayanim=true;
	public enum IsItem { Mushroom=0,GreenMushroom=1,Star=2,Coin=3 }
	public IsItem ChooseItem=IsItem.Coin;
	private int EatScore=200;
	void Start () {
		this.animControl = this.GetComponentInParent<Animator>();
		this.boxcolider = this.GetComponent<BoxCollider2D> ();
	}
	void OnTriggerEnter2D (Collider2D other)
	{
		switch (other.tag) {
		case "BoxCheckHidenObj":
			this.transform.parent.gameObject.SetActive(false);
			break;
		case "Player":

			break;
		case "TopPlayer":
			if(oneplayanim){
				// The flag is cleared before anything else, so every later "TopPlayer" entry skips
				// the payout.
				oneplayanim=false;
				CheckMushroom.SetActive(true);
				Invoke ("EnableCheckMushroom",0.3f);
				this.boxcolider.isTrigger = false;
				// EventPlayer is read from the parent of the "TopPlayer" collider. It is used both
				// for the coin popup and for the size check in the Mushroom case.
				var evplayer = other.transform.parent.gameObject.GetComponent<EventPlayer> ();
			switch (ChooseItem) {
				case IsItem.Coin:
					MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatcoin ();
					animControl.SetTrigger ("ToGetCoin");
					MonoSingleton<ControlManager>.Instance.UpCoin (1);	

					MonoSingleton<ControlManager>.Instance.UpScore (EatScore);						
					// The popup is placed 0.2 units above the parent's position. EatScore+"" turns
					// 200 into the text "200".
					evplayer.Showlbscore (EatScore+"", new Vector3(transform.parent.position.x, transform.parent.position.y + 0.2f, transform.parent.position.z));
					break;
				case IsItem.Star:

					MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom ();
						animControl.SetTrigger ("Box_Kick");
						this.StarItem.SetActive (true);
					break;
				case IsItem.GreenMushroom:
					MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom ();
					animControl.SetTrigger ("Box_Kick");
					greenmushRoom.SetActive (true);
					break;
				case IsItem.Mushroom:
					MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom ();
					if (evplayer.stateIsSmall == true) {
						animControl.SetTrigger ("Box_Kick");
							redmushRoom.SetActive (true);
					} else {
						animControl.SetTrigger ("Box_Kick");
							this.FlowerItem.SetActive (true);
					}
					break;
			default:
				break;
				}
			
			}
			break;
		}
		}
	void EnableCheckMushroom ()
	{
		CheckMushroom.SetActive (false);
	}
}
