/*
 * When the player hits this object, every object tagged HighScoreSingleLine is made to float
 * upward, spin and lose some opacity.
 */
using UnityEngine;

public class HighScoreLine : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag.Equals("Player"))
		{
			GameObject[] AllPieces = GameObject.FindGameObjectsWithTag("HighScoreSingleLine");
			foreach(GameObject single in AllPieces)
			{
				single.GetComponent<Rigidbody2D>().gravityScale = -0.4f;
				// Integer Random.Range(-1, 2) gives -1, 0 or 1, so the spin is -300, 0 or 300.
				single.GetComponent<Rigidbody2D>().angularVelocity = Random.Range(-1, 2) * 300;
				// The fade step is deltaTime over fixedDeltaTime over 3. When the two step lengths
				// are equal, this lowers alpha by a third per collision, so about three player
				// collisions fade out and destroy a fully opaque piece.
				single.GetComponent<Renderer>().material.color = new Color (single.GetComponent<Renderer>().material.color.r, single.GetComponent<Renderer>().material.color.g, single.GetComponent<Renderer>().material.color.b, single.GetComponent<Renderer>().material.color.a - Time.deltaTime / Time.fixedDeltaTime / 3);
				
				if(single.GetComponent<Renderer>().material.color.a <= 0)
				{
					Destroy(single.gameObject);
				}
			}			
		}
	}
}
