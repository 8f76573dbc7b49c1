using UnityEngine;

public class ChangeSceneTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag.Equals ("Player")) {
			// Each Player entry adds one more to the multiplier, so repeated entries keep
			// stacking.
			GameObject.Find ("Player").GetComponent<ThisPlayer>().SendMessage ("IncreaseSpeed");
			GameObject.Find ("Player").GetComponent<ThisPlayer>().coinScoreMultiplier += 1;
		}

	}

}
