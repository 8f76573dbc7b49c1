/*
 * Lets the player drag TrailMenu-tagged objects sideways. A press hit-tests the point under the
 * mouse and records the object's offset from the mouse ray. While the button is held, the object's
 * x follows the mouse, clamped between -7 and 4.88, with y unchanged.
 */
using UnityEngine;

public class TrailMenu : MonoBehaviour {

	private Transform hitObject;
	private Vector3 offSet;
	float rightBound = -7f;
	float leftBound = 4.88f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Input.GetButtonDown("Fire1"))
		{
			if(!hitObject)
			{
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				if(hit.collider != null && hit.collider.gameObject.tag.Equals("TrailMenu"))
				{
					hitObject = hit.transform;
					// Keeping the grab offset stops the object from jumping to sit centred under
					// the pointer.
					offSet = hitObject.position - ray.origin;

				}	
			}

		}
		else if(Input.GetButtonUp("Fire1"))
		{
			hitObject = null;
		}
		
		if(hitObject)
		{
			hitObject.position = new Vector3(ray.origin.x + offSet.x, hitObject.position.y, ray.origin.z+offSet.z); 
			if(hitObject.position.x<rightBound)
			{
				hitObject.position = new Vector3(rightBound, hitObject.position.y, ray.origin.z+offSet.z);
			}
			if(hitObject.position.x>leftBound)
			{
				hitObject.position = new Vector3(leftBound, hitObject.position.y, ray.origin.z+offSet.z);
			}
		}
	}
}
