// Stand-in for NGUI's NGUITools, which no registry serves: there is no sound device here, so the
// clip played is logged.
using UnityEngine;

public static class NGUITools
{
    public static void PlaySound(AudioClip clip)
    {
        Debug.Log("PlaySound " + clip?.name);
    }
}
