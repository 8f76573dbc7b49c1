/*
 * Spawns copies of three coloured squares in a random order at this object's position, then fades
 * them out one after another in a loop. Start picks the order, instantiates the copies and
 * destroys the objects the public fields point to, so Update works only on the copies held in the
 * local fields. Update reads each copy's material alpha to choose the stage: the first fades out,
 * then the second, then the third, then the first fades back in, and startAgain reopens the cycle.
 */
using UnityEngine;

public class ColourChange : MonoBehaviour {
	
	public GameObject ColourSquare1;
	public GameObject ColourSquare2;
	public GameObject ColourSquare3;
	
	private GameObject localColourSquare1;
	private GameObject localColourSquare2;
	private GameObject localColourSquare3;
	
	private float colour1Alpha = 1;
	private float colour2Alpha = 1;
	private float colour3Alpha = 1;
	
	/// <summary>
	/// Gates the first stage; it is cleared once the second square starts fading and set again only
	/// when the first square's stored alpha passes 1.
	/// </summary>
	private bool startAgain = true;
	
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the upper bound, so rnd is 1, 2 or 3 and exactly one
		// branch below runs.
		int rnd = Random.Range(1, 4);
		if(rnd == 1)
		{
			localColourSquare1 = ColourSquare1;
			localColourSquare2 = ColourSquare2;
			localColourSquare3 = ColourSquare3;
		}
		if(rnd == 2)
		{
			localColourSquare1 = ColourSquare2;
			localColourSquare2 = ColourSquare1;
			localColourSquare3 = ColourSquare3;
		}
		if(rnd == 3)
		{
			// Order 3 puts the third square first, the first square second and the second square
			// last.
			localColourSquare1 = ColourSquare3;
			localColourSquare3 = ColourSquare2;
			localColourSquare2 = ColourSquare1;
		}
		
		localColourSquare1 = Instantiate(localColourSquare1, this.transform.position, this.transform.localRotation) as GameObject;
		localColourSquare2 = Instantiate(localColourSquare2, this.transform.position, this.transform.localRotation) as GameObject;
		localColourSquare3 = Instantiate(localColourSquare3, this.transform.position, this.transform.localRotation) as GameObject;
		
		Destroy(ColourSquare1.gameObject);
		Destroy(ColourSquare2.gameObject);
		Destroy(ColourSquare3.gameObject);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if((localColourSquare1.GetComponent<Renderer>().material.color.a > 0) && startAgain == true)
		{
			colour2Alpha = 1;
			localColourSquare2.GetComponent<Renderer>().material.color = new Color(1, 1, 1, colour1Alpha);
			colour3Alpha = 1;
			localColourSquare3.GetComponent<Renderer>().material.color = new Color(1, 1, 1, colour1Alpha);
			
			// At a rate of 2 per second, a fade from 1 to 0 takes about half a second.
			colour1Alpha -= Time.deltaTime * 2;
			localColourSquare1.GetComponent<Renderer>().material.color = new Color(1, 1, 1, colour1Alpha);
		}
			if(localColourSquare2.GetComponent<Renderer>().material.color.a > 0)
			{
				if(localColourSquare1.GetComponent<Renderer>().material.color.a <= 0)
				{
					startAgain = false;
				colour2Alpha -= Time.deltaTime * 2;
				localColourSquare2.GetComponent<Renderer>().material.color = new Color(1, 1, 1, colour2Alpha);
				}
			}
		if(localColourSquare3.GetComponent<Renderer>().material.color.a > 0)
		{
			if(localColourSquare2.GetComponent<Renderer>().material.color.a <= 0)
			{
				colour3Alpha -= Time.deltaTime * 2;
				localColourSquare3.GetComponent<Renderer>().material.color = new Color(1, 1, 1, colour3Alpha);
			}
		}
			if(localColourSquare3.GetComponent<Renderer>().material.color.a <= 0)
			{
				if(localColourSquare1.GetComponent<Renderer>().material.color.a < 1)
				{
					colour1Alpha += Time.deltaTime *2;
					localColourSquare1.GetComponent<Renderer>().material.color = new Color(1, 1, 1, colour1Alpha);
				}
			}
				if(localColourSquare1.GetComponent<Renderer>().material.color.a > 1)
				{
					startAgain = true;
				}
	}
}
