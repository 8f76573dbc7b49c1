/*
 * Resizes a sprite vertically so its height follows the ratio of Energy to MaxEnergy, and moves it
 * to match the new size.
 */
using UnityEngine;

public class EnergyBar : MonoBehaviour {

	public float Energy = 100f;
	public float MaxEnergy = 100f;
	
	private float maxScale = 72f;
	private float currentScale = 1;
	public GameObject engerySprite;
	private float initialOffset = 2.85f;
	private float positionOffset;
	
	private float oldScale;
	
	private float oldPositionOffset;
	private float positionY;
	// Use this for initialization
	void Start () {
	positionY = engerySprite.transform.localPosition.y;
	oldPositionOffset = 0;
		engerySprite.transform.localScale = new Vector3 (engerySprite.transform.localScale.x, currentScale, engerySprite.transform.localScale.z);
		positionOffset = engerySprite.transform.localScale.y * (initialOffset / maxScale);
		
		engerySprite.transform.localPosition = new Vector3(0, positionY - initialOffset + positionOffset, 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	
		// Scale is Energy times maxScale over MaxEnergy, so 50 of 100 gives 36.
		currentScale = Energy / (MaxEnergy / maxScale);
		
		
		engerySprite.transform.localScale = new Vector3(engerySprite.transform.localScale.x, currentScale, engerySprite.transform.localScale.z);
		// The offset grows with the scale: at 72 it is 2.85 and the sprite sits at its starting y,
		// while at 36 it sits 1.425 lower.
		positionOffset = engerySprite.transform.localScale.y * (initialOffset / maxScale);
		engerySprite.transform.localPosition = new Vector3(0, positionY - initialOffset + positionOffset, 0);
		
	}
}
