using UnityEngine;

public class UnlockButton : MonoBehaviour {
	public GameObject TrailSelect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Light()
	{
		GetComponent<Renderer>().material.color = new Color (1, 1, 1, 1);
	}
	public void Dim()
	{
		GetComponent<Renderer>().material.color = new Color (1, 1, 1, 0.5f);
	}
	/// <summary>
	/// Message target that forwards the press to the TrailSelect object.
	/// </summary>
	void Unlock()
	{
		Debug.Log ("unlock pressed");
		TrailSelect.GetComponent<TrailSelect>().SendMessage("TryToUnlock");
	}
}
