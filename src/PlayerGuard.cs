using UnityEngine;

/// <summary>
/// The guard on the player: one segment shows per life left, and it hides once the lives go below
/// zero.
/// </summary>
public class PlayerGuard : MonoBehaviour {

	public GameObject[] Segments;
	public float growSpeed = 4f;
	private Vector3 fullScale;
	private float growth = 1;

	void Awake () {
		fullScale = transform.localScale;
	}

	public void Pickup()
	{
		gameObject.SetActive(true);
	}

	public void LifeDown(int lives)
	{
		for(int i = 0; i < Segments.Length; i++)
		{
			Segments[i].SetActive(i < lives);
		}
		if(lives < 0)
		{
			gameObject.SetActive(false);
		}
	}

	public void animate()
	{
		growth = 0.1f;
		transform.localScale = fullScale * growth;
	}

	// Update is called once per frame
	void Update () {
		if(growth < 1)
		{
			growth += Time.deltaTime * growSpeed;
			if(growth > 1)
			{
				growth = 1;
			}
			transform.localScale = fullScale * growth;
		}
	}
}
