using UnityEngine;

/// <summary>
/// The shield on the player: a pickup shows it for sheildTime seconds, and ThisPlayer hides it once
/// GetSheildTime reaches zero.
/// </summary>
public class PlayerSheild : MonoBehaviour {

	public float sheildTime = 5f;
	private float timeLeft;

	public void Pickup()
	{
		gameObject.SetActive(true);
		timeLeft = sheildTime;
	}

	// Update is called once per frame
	void Update () {
		if(timeLeft > 0)
		{
			timeLeft -= Time.deltaTime;
		}
	}

	public float GetSheildTime()
	{
		return timeLeft;
	}
}
