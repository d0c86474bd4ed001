using UnityEngine;

/// <summary>
/// The player's size and its score label.
/// </summary>
public class EventPlayer : MonoBehaviour
{
	public bool stateIsSmall = true;
	public TextMesh lbscore;

	public void Showlbscore (string score, Vector3 position)
	{
		lbscore.text = score;
		lbscore.transform.position = position;
	}
}
