/*
 * Menu swatch for one trail colour. Each frame it shows the padlock unless PlayerPrefs holds
 * "unlocked" under colour. When a TrailSelect-tagged collider enters, it grows to 0.6 and passes
 * its colour to ActivateTrail, then shrinks to 0.5 when that collider leaves.
 */
using UnityEngine;

public class TrailColour : MonoBehaviour {
	Vector3 originalScale;
	public GameObject Padlock;
	float maxUpScalePercent = 10f;
	public string colour;
	GameObject Player;
	// Use this for initialization
	void Start () {
		originalScale = transform.localScale;
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
	
		if(PlayerPrefs.GetString(colour).Equals("unlocked"))
		{
			Padlock.SetActive (false);
		}
		else
		{
			Padlock.SetActive(true);
		}
	}
	
	public void ScaleUp()
	{
		transform.localScale = new Vector3 (.6f, .6f, .6f);
	}
	
	public void ScaleDown()
	{ 
		transform.localScale = new Vector3 (.5f, .5f, .5f);
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag.Equals("TrailSelect"))
		{
			ScaleUp();

			other.GetComponent<TrailSelect>().ActivateTrail(colour);
		}
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.tag.Equals("TrailSelect"))
		{
			ScaleDown();
		}
	}
}
