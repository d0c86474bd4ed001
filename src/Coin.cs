/*
 * Collects the coin when something tagged CheckMushroom touches it.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.tag)
        {
            case "CheckMushroom":
                gameObject.SetActive(false);

                MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatcoin();
                MonoSingleton<ControlManager>.Instance.UpCoin(1);
                // Each coin adds one to the coin count and shows a 200 score label at the coin's
                // position.
                MonoSingleton<ControlManager>.Instance.Showlbscore(200, transform.position);
                break;
        }
    }
}
