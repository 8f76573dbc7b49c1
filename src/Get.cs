using UnityEngine;

public class Get : MonoBehaviour {

	public GameObject Player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// UI hook that forwards to the player's GiveAmount handler through SendMessage.
	/// </summary>
	public void GiveAmount (){
	Player.SendMessage("GiveAmount");
	}
}
