/*
 * Fades this object in over about a second and keeps it for aliveTime seconds of being active. It
 * then fades out over about half a second, deactivates itself and sets melted.
 */
using UnityEngine;

public class Frost : MonoBehaviour {

	public float aliveTime = 5;
	private float alpha;
	public float time;
	private bool melt;
	public bool melted;
	// Use this for initialization
	void Start () {
	GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
	}
	
	// Update is called once per frame
	void Update () {
	// While melted stays true, every frame begins from alpha 0.
	if (melted)
	{
		alpha = 0;
		melt = false;
	}
	
		if(this.gameObject.active && alpha < 1 && melt == false)
		{
			GetComponent<Renderer>().material.color = new Color(1, 1, 1, alpha);
			alpha += Time.deltaTime / 1f;
		}
		
		if(this.gameObject.active)
		{
			time += Time.deltaTime;
		}
		
		if(time >= aliveTime)
		{
			melt = true;
			GetComponent<Renderer>().material.color = new Color(1, 1, 1, alpha);
			alpha -= Time.deltaTime / 0.5f;
		}
		
		if((alpha <= 0) && melt == true)
		{
			time = 0;
			melt = false;
			melted = true;
			this.gameObject.active = false;
		}
	}
}
