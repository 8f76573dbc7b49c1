using UnityEngine;

public class Earn : MonoBehaviour {

	public GameObject Player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Button handler that asks the player to show an ad, then hides itself so it fires only once.
	/// </summary>
	public void ShowAd () {
		Player.SendMessage("ShowAd");
		this.gameObject.active = false;
	}
	
}
