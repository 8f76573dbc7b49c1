using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The selector of the customise menu: shows the trail of the colour under it, saves it when it is
/// unlocked, and offers a locked one for its cost in coins.
/// </summary>
public class TrailSelect : MonoBehaviour {

	public GameObject Trails;
	public GameObject AmountText;
	public GameObject UnlockButton;
	private Trail chosen;

	// Runs before Main.Start deactivates the selector: puts the saved trail (at first, the one the
	// scene shows) on the player.
	void Awake()
	{
		foreach(Transform child in Trails.transform)
		{
			Trail trail = child.GetComponent<Trail>();
			if(trail != null && trail.isActive && PlayerPrefs.GetString("Trail").Equals(string.Empty))
			{
				PlayerPrefs.SetString("Trail", trail.Name);
			}
		}
		ActivateTrail(PlayerPrefs.GetString("Trail"));
	}

	public void ActivateTrail(string colour)
	{
		chosen = null;
		foreach(Transform child in Trails.transform)
		{
			Trail trail = child.GetComponent<Trail>();
			if(trail == null)
			{
				continue;
			}
			trail.isActive = trail.Name.Equals(colour);
			if(trail.isActive)
			{
				chosen = trail;
				child.gameObject.SetActive(true);
			}
		}
		if(chosen == null)
		{
			return;
		}
		if(!IsLocked(chosen))
		{
			PlayerPrefs.SetString("Trail", colour);
			AmountText.GetComponent<Text>().text = "";
			return;
		}
		AmountText.GetComponent<Text>().text = chosen.cost.ToString();
		if(PlayerPrefs.GetInt("CoinScore") >= chosen.cost)
		{
			UnlockButton.GetComponent<UnlockButton>().Light();
		}
		else
		{
			UnlockButton.GetComponent<UnlockButton>().Dim();
		}
	}

	private bool IsLocked(Trail trail)
	{
		return trail.IsLocked && !PlayerPrefs.GetString(trail.Name).Equals("unlocked");
	}

	void TryToUnlock()
	{
		if(chosen == null || !IsLocked(chosen) || PlayerPrefs.GetInt("CoinScore") < chosen.cost)
		{
			return;
		}
		PlayerPrefs.SetInt("CoinScore", PlayerPrefs.GetInt("CoinScore") - chosen.cost);
		chosen.unlock();
		PlayerPrefs.SetString("Trail", chosen.Name);
		AmountText.GetComponent<Text>().text = "";
	}
}
