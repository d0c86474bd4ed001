/*
 * Exposes a public numGetCoin count; Start and Update do nothing.
 */
using UnityEngine;

public class CheckBoxMultiCoin : MonoBehaviour {

    public int numGetCoin;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
