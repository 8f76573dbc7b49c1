/*
 * Repeatedly pushes a wall right by moveDistance at fastMoveSpeed, then eases it back to its start
 * x at slowMoveSpeed; movingBack separates the two phases.
 */
using UnityEngine;

public class ClosingWallLeft : MonoBehaviour {
	float timer;
	
	bool movingBack;
	
	float originalPositionX;
	float timeToSlowMove = 0.4f;
	
	float slowMoveSpeed = 1;
	float fastMoveSpeed = 8;
	float holdPositionTime = 1;
	
	float moveDistance = 2.75f;
	
	// Use this for initialization
	void Start () {
		originalPositionX = transform.position.x;
	
	}
	
	// Update is called once per frame
	void Update () {
				
		if (transform.position.x < originalPositionX + moveDistance && !movingBack)
		{
			transform.position = new Vector3 (transform.position.x + (Time.deltaTime * fastMoveSpeed), transform.position.y, transform.position.z);
		}
		else
		{
			// Out-stroke done: 2.75 units at 8 per second took about 0.34 s, and the return starts
			// this same frame.
			movingBack = true;
		}
		if (movingBack == true)
		{
			if (transform.position.x > originalPositionX)
			{
				
				transform.position = new Vector3 (transform.position.x - (Time.deltaTime * slowMoveSpeed), transform.position.y, transform.position.z);
				
			}
			else
			{
				movingBack = false;
			}
		}
	}
}
