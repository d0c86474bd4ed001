/*
 * A hidden box reveals itself when a SmartColliders contact comes from below. It shows its visible
 * top objects, deactivates its own GameObject and plays a box sound. It then bumps the shared
 * hidden-box count in ControlManager and asks for an achievement when that count is 5. Finally it
 * grants the chosen item, either a coin with 200 score or an activated star, green-mushroom or
 * red-mushroom object.
 */
using UnityEngine;
using CreativeSpore.SmartColliders;

public class BoxQuestionHidenCheck : MonoBehaviour {
	public  GameObject redmushRoom;
	public  GameObject greenmushRoom;
	public  GameObject FlowerItem;
	public  GameObject StarItem;
	private Animator animControl;
	private BoxCollider2D boxcolider;
	public GameObject spritop;
	public GameObject spTopPlane;
	public enum IsItem { Mushroom=0,GreenMushroom=1,Star=2,Coin=3 }
	public bool oneplayanim=true;
	public IsItem ChooseItem=IsItem.Coin;
	// Use this for initialization
	void Start () {
		this.animControl = this.GetComponentInParent<Animator>();
		this.boxcolider = this.GetComponent<BoxCollider2D> ();
	}
	void OnSmartTriggerStay2D (SmartContactPoint smartContactPoint)
	{
		// A negative result means the contact normal points against the box's up axis, so the hit
		// counts as coming from below. For example, up (0,1) with normal (0,-1) gives -1.
		float dotResult = Vector3.Dot(transform.up, smartContactPoint.normal);
		
		if(dotResult < 0)
		{
			spTopPlane.SetActive(true);
			spritop.SetActive(true);
			// Deactivating itself stops further stay callbacks, so the reveal happens once. The
			// rest of this call still runs.
			gameObject.SetActive(false);
			MonoSingleton<AudioControler>.Instance.PlaySoundBox();
			ControlManager.SetBoxHident();
			// The exact equality means the achievement request is made only when the count is
			// exactly five.
			if (ControlManager.GetBoxHiden()==5){
					MonoSingleton<MobieNative>.Instance.UnlookAchievement(MobieNative.getboxhiden5);
				}
			switch (ChooseItem) {
				case IsItem.Coin:
										MonoSingleton<ControlManager>.Instance.UpCoin (1);
										MonoSingleton<ControlManager>.Instance.UpScore (200);
										MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatcoin ();
										break;
				case IsItem.Star:
					MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom ();
					this.StarItem.SetActive (true);
									break;
				case IsItem.GreenMushroom:
									MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom ();
									greenmushRoom.SetActive (true);
									break;
				case IsItem.Mushroom:							
					MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom ();
					GameObject playerobj=smartContactPoint.otherCollider.gameObject;
										EventPlayer evplayer = playerobj.GetComponent<EventPlayer> ();
										// A player that is not small gets no item in this case.
										if (evplayer.stateIsSmall == true) {
												redmushRoom.SetActive (true);
										}
									break;
		default:
									break;
			}
		}
	}
	void EnableCheckMushroom ()
	{
	}
}
