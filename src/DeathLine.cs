/*
 * Moves this object up and down to show how far the player is from the death line, and warns when
 * that gap is small. Each frame the vertical distance is divided by heightEnergyBar, offset by the
 * starting local y and clamped to plus or minus 2.8. Below -1.3 the warning text appears, and the
 * AudioSource is unmuted if the SFX preference is "yes".
 */
using UnityEngine;

public class DeathLine : MonoBehaviour {

	public GameObject Player;
	public GameObject theDeathLine;
	public GameObject warningText;
	public AudioClip WarningSound;
	private bool SFX;
	private float startPosition;
	private float initialDifference;
	private float heightEnergyBar = 2.876093f;
	// Use this for initialization
	void Start () {
	startPosition = this.transform.localPosition.y;
		initialDifference = Player.transform.position.y - theDeathLine.transform.position.y;
		warningText.SetActive(false);
		if(PlayerPrefs.GetString("SFX").Equals("yes"))
		{
			SFX = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	SFX = PlayerPrefs.GetString("SFX").Equals("yes");
	float currentDifference = Mathf.Abs(Player.transform.position.y - theDeathLine.transform.position.y);
		// For example, a start y of 0 and a gap of 2.876093 give a scale of 1, so the local y
		// becomes 1.
		float currentScale = currentDifference / heightEnergyBar;
		this.transform.localPosition = new Vector3(this.transform.localPosition.x, -(startPosition - currentScale), this.transform.localPosition.z);
		
		if(this.transform.localPosition.y > 2.8)
		{
			this.transform.localPosition = new Vector3(this.transform.localPosition.x, 2.8f, this.transform.localPosition.z);
		}
		if(this.transform.localPosition.y < -2.8)
		{
			this.transform.localPosition = new Vector3(this.transform.localPosition.x, -2.8f, this.transform.localPosition.z);
		}
		
		if(this.transform.localPosition.y < -1.3f)
			{
			if(SFX)
			{
				GetComponent<AudioSource>().mute = false;
			}
			warningText.SetActive(true);
		
			}
			else
			{
				GetComponent<AudioSource>().mute = true;
				warningText.SetActive(false);
			}
	}
}
