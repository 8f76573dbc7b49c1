/*
 * Stores each trail's lock state in PlayerPrefs under its Name. It also answers the messages
 * ThisPlayer broadcasts to Trails: Enable and Disable toggle this component, and TimeZero and
 * TimeNorm set the trail time to 0 or 0.2 seconds.
 */
using UnityEngine;

public class Trail : MonoBehaviour {
	public bool isActive;
	public string Name;
	public bool IsLocked = true;
	public int cost = 100;
	void Awake()
	{
		// Any stored value other than "unlocked", including none, is rewritten as "locked".
		if(PlayerPrefs.GetString(Name).Equals(string.Empty) || !PlayerPrefs.GetString(Name).Equals("unlocked"))
		{
			PlayerPrefs.SetString(Name, "locked");
		}
		if(PlayerPrefs.GetString(Name).Equals ("unlocked"))
		{
			PlayerPrefs.SetString(Name, "unlocked");
			IsLocked = false;
		}
	}
	
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetString(Name).Equals(string.Empty) || !PlayerPrefs.GetString(Name).Equals("unlocked"))
		{
			PlayerPrefs.SetString(Name, "locked");
		}
		if(PlayerPrefs.GetString(Name).Equals ("unlocked"))
		{
			PlayerPrefs.SetString(Name, "unlocked");
			IsLocked = false;
		}

	}

	/// <summary>
	/// Only writes the preference; IsLocked changes on the next Awake or Start.
	/// </summary>
	public void unlock()
	{
		PlayerPrefs.SetString(Name, "unlocked");
	}
	
	// Update is called once per frame
	void Update () {
	// An inactive trail switches its own GameObject off on its first Update.
	if(isActive == false)
		{
			gameObject.active = isActive;
		}
	}
	void DeActivate()
	{
		gameObject.active = false;
	}
	void Disable()
	{
		enabled = false;
	}
	void Enable()
	{
		enabled = true;
	}
	void TimeZero()
	{
		GetComponent<TrailRenderer>().time = 0;
	}
	void TimeNorm()
	{
		GetComponent<TrailRenderer>().time = 0.2f;
	}
}
