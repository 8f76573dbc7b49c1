/*
 * Cycles a laser: beam, particles and collider are active for beamLife seconds, then hidden for
 * two more seconds before the timer resets.
 */
using UnityEngine;

public class laserControl : MonoBehaviour
{

    public GameObject laserBeam;
    public GameObject particles;
    public GameObject collider;

    public float beamLife;
    float timer;

    void Start()
    {
        collider.SetActive(false);
    }
    void Update()
    {
        
        if (timer >= beamLife)
        {
            laserBeam.SetActive(false);
            particles.SetActive(false);
            collider.SetActive(false);

            // With beamLife 3, the laser is on from 0 to 3 seconds and off until 5.
            if (timer>= (beamLife +2))
            {
                timer = 0;
            }
        }
        else
        {
            laserBeam.SetActive(true);
            particles.SetActive(true);
            collider.SetActive(true);
        }
        
        timer += Time.deltaTime;
    }
}
