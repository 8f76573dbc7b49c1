/*
 * Switches an ice blast on and off on a timer. For aliveTime seconds the collider is active and
 * particles live 2 seconds; for the following restTime seconds the collider is off and new
 * particles get zero lifetime.
 */
using UnityEngine;

public class IceBlower : MonoBehaviour {

	public GameObject Particles1;
	public GameObject Particles2;
	public GameObject collider;
	private float timer = 0;
	public float aliveTime = 4;
	public float restTime = 4;
	
	// Use this for initialization
	void Start () {
		Particles1.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0.5f);
		Particles2.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		if(timer > aliveTime)
		{
			collider.SetActive(false);
			Particles1.GetComponent<ParticleSystem>().startLifetime = 0;
			Particles2.GetComponent<ParticleSystem>().startLifetime = 0;
		}
		// With both times at 4, the blast runs from 0 to 4 seconds and rests until 8, when the
		// timer resets.
		if(timer > (aliveTime + restTime))
		{
		collider.SetActive(true);
			Particles1.GetComponent<ParticleSystem>().startLifetime = 2;
			Particles2.GetComponent<ParticleSystem>().startLifetime = 2;
		timer = 0;
		}
		timer += Time.deltaTime;
	}
}
