/*
 * Holds three clips and plays each through NGUITools.PlaySound; as a MonoSingleton it is reached
 * through Instance.
 */
using UnityEngine;

public class AudioControler : MonoSingleton<AudioControler>
{
	public AudioClip soundBoxEatcoin;
	public AudioClip soundBoxEatRedMushroom;
	public AudioClip soundBox;

	public void PlaySoundBoxEatcoin ()
	{
		NGUITools.PlaySound (soundBoxEatcoin);
	}

	public void PlaySoundBoxEatRedMushroom ()
	{
		NGUITools.PlaySound (soundBoxEatRedMushroom);
	}

	public void PlaySoundBox ()
	{
		NGUITools.PlaySound (soundBox);
	}
}
