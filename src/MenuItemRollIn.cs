/*
 * Slides a menu item toward x = 0, from the right when moveLeft is set and from the left
 * otherwise, speeding up as it goes and pinning it at 0 once it overshoots.
 */
using UnityEngine;

public class MenuItemRollIn : MonoBehaviour {

    float PosXPlus;
    bool rollout;
    public bool moveLeft = true;

	// Use this for initialization
	void Start () {
	
	}

    void RollOut()
    {
        rollout = true;
    }

	// Update is called once per frame
	void Update () {

        // PosXPlus changes by 0.5 per second and is added to x every frame, so each step grows
        // larger; it is never reset, and the checks below snap any overshoot back to 0.
        if (this.transform.position.x > 0 && moveLeft == true)
        {
            PosXPlus -= Time.deltaTime / 2;
            this.transform.position = new Vector3(transform.position.x + PosXPlus, transform.position.y, transform.position.z);
        }
		
        if(this.transform.position.x < 0 && moveLeft == true)
        {
            this.transform.position = new Vector3(0, transform.position.y, transform.position.z);
        }

        if (this.transform.position.x < 0 && moveLeft == false)
        {
            PosXPlus += Time.deltaTime / 2;
            this.transform.position = new Vector3(transform.position.x + PosXPlus, transform.position.y, transform.position.z);
        }

        if (this.transform.position.x > 0 && moveLeft == false)
        {
            this.transform.position = new Vector3(0, transform.position.y, transform.position.z);
        }
	}
}
