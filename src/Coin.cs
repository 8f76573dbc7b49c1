using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component runs no logic of its own.
/// </summary>
public class Coin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
