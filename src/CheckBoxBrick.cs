/*
 * Handles the player's head striking a brick box. Each hit plays the kick animation and shows
 * CheckMushroom for 0.3 s. A big player breaks the box: sound, effect, hidden top sprite, score,
 * then the parent is hidden 0.4 s later.
 */
using UnityEngine;
using System.Collections;

public class CheckBoxBrick : MonoBehaviour {

    private Animator animControl;
    private BoxCollider2D boxcolider;
    public bool oneplayanim = true;
    public GameObject CheckMushroom;
    public int EatScore = 100;

    public SpriteRenderer spritop;
    public AudioClip soundBoxbrick;

    void Start()
    {
        animControl = GetComponentInParent<Animator>();
        boxcolider = GetComponent<BoxCollider2D>();
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.tag)
        {
            case "BoxCheckHidenObj":

                transform.parent.gameObject.SetActive(false);
                break;
            case "Player":

                break;

            case "TopPlayer":
                
                if (oneplayanim)
                {
                    animControl.SetTrigger("KickBoxbrick");

                    CheckMushroom.SetActive(true);
                    Invoke("EnableCheckMushroom", 0.3f);

                    EventPlayer plyer = other.transform.parent.GetComponent<EventPlayer>();
                    if (plyer.stateIsSmall==false)
                    {
                        NGUITools.PlaySound(soundBoxbrick);

                        // Cleared only when the box breaks, so a small player can keep bumping it.
                        oneplayanim = false;

                        MonoSingleton<ControlManager>.Instance.ShowEffBoxBrick(transform.position);
                        spritop.enabled = false;
                        plyer.Showlbscore(EatScore + string.Empty, transform.position);
                        MonoSingleton<ControlManager>.Instance.UpScore(EatScore);

                        StartCoroutine(HidenObj());
                    }
                    else
                    {
                        // A small player only gets the bump sound; the box stays.
                        MonoSingleton<AudioControler>.Instance.PlaySoundBox();
                    }
                }
                break;
        }
    }

    IEnumerator HidenObj()
    {
        yield return new WaitForSeconds(0.4f);
        transform.parent.gameObject.SetActive(false);
    }

    void EnableCheckMushroom()
    {
        CheckMushroom.SetActive(false);
    }
}
