using UnityEngine;

public class BoxHiden : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	
}
