/*
 * Reports an achievement as fully complete through Social.ReportProgress and logs whether the
 * report succeeded.
 */
using UnityEngine;

/// <summary>
/// The platform's achievements.
/// </summary>
public class MobieNative : MonoSingleton<MobieNative>
{
	public const string getboxhiden5 = "getboxhiden5";

	public void UnlookAchievement (string id)
	{
		Social.ReportProgress (id, 100.0, success => Debug.Log ("Achievement " + id + ": " + success));
	}
}
