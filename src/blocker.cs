using UnityEngine;

public class blocker : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Removed once it is more than 15 units above the object named Player.
		if(this.transform.position.y>GameObject.Find("Player").transform.position.y+15)
		{
			Destroy(this.gameObject);
			Destroy(this.gameObject);
		}
	}
}
