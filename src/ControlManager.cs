using UnityEngine;

/// <summary>
/// The level's coin and score counts, and the count of hidden boxes found, which outlives the level.
/// </summary>
public class ControlManager : MonoSingleton<ControlManager>
{
	public int coin;
	public int score;
	public GameObject effBoxBrick;
	private static int boxHiden;

	public void UpCoin (int number)
	{
		coin += number;
	}

	public void UpScore (int number)
	{
		score += number;
	}

	// Adds the score and shows it on the player's label at that position.
	public void Showlbscore (int upscore, Vector3 position)
	{
		UpScore (upscore);
		GameObject objp = GameObject.FindGameObjectWithTag ("Player");
		if (objp != null) {
			objp.GetComponent<EventPlayer> ().Showlbscore ("" + upscore, position);
		}
	}

	public void ShowEffBoxBrick (Vector3 position)
	{
		Instantiate (effBoxBrick, position, Quaternion.identity);
	}

	public static void SetBoxHident ()
	{
		boxHiden++;
	}

	public static int GetBoxHiden ()
	{
		return boxHiden;
	}
}
