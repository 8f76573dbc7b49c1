/*
 * Randomly keeps or removes the block's optional Shield and Guard when it starts.
 */
using UnityEngine;

public class Block : MonoBehaviour {

	public string type;
	public float length;
	public GameObject Shield;
	public GameObject Guard;

	void Start () {
		if (Shield != null)
		{
			// Integer Random.Range returns 0 to 4, so each piece survives one time in five.
			if (Random.Range(0,5) != 1)
			{
				Destroy(Shield.gameObject);
			}
		}
		
		if (Guard != null)
		{
			if (Random.Range(0,5) != 1)
			{
				Destroy(Guard.gameObject);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (player.transform.position.y < gameObject.transform.position.y - 150){
		}
	}
}
