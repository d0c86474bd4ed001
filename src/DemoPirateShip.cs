/*
 * Rocks PirateShip about the z axis each frame toward a Perlin-noise angle of roughly plus or
 * minus NoiseScale/2 degrees, easing by SlerpTime per frame.
 */
using UnityEngine;

public class DemoPirateShip : MonoBehaviour {

    public GameObject PirateShip;
    public float TimeScale = 1;
    public float NoiseScale = 1;
    public float SlerpTime = 0.2f;

	// Use this for initialization
	void Start () {
	}


	// Update is called once per frame
	void Update () {
        // Sampling at y=0 walks a single noise line, and TimeScale sets how fast it moves.
        float noise = Mathf.PerlinNoise(TimeScale* Time.timeSinceLevelLoad, 0) - 0.5f;        
        float angle = noise * NoiseScale;
        PirateShip.transform.rotation = Quaternion.Slerp(PirateShip.transform.rotation, Quaternion.Euler(0,0,angle), SlerpTime);
	}
}
