using UnityEngine;

public class DeathZone : MonoBehaviour {

	public GameObject Player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Once this body falls at 98% of the player's normal fall speed or faster, it is reset to 92%
	// of that speed, so it always falls slower than the player; this only applies while
	// gravityScale is positive.
	if(this.GetComponent<Rigidbody2D>().velocity.y <= Player.GetComponent<ThisPlayer>().GetNormalFallSpeed() * 0.98f && this.GetComponent<Rigidbody2D>().gravityScale > 0)
		{
			this.GetComponent<Rigidbody2D>().velocity = new Vector3(0, Player.GetComponent<ThisPlayer>().GetNormalFallSpeed() * 0.92f, 0);
		}
	}
}
