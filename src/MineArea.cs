using UnityEngine;

public class MineArea : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Tells the parent mine to start homing when the player enters this area.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag.Equals("Player"))
        {
            transform.parent.SendMessage("PlayerEntered");
        }
    }
}
