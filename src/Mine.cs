/*
 * Once its child MineArea reports the player, the mine homes in on the player and destroys itself
 * when the player is far below.
 */
using UnityEngine;

public class Mine : MonoBehaviour {

    public GameObject MineArea;
    private bool playerEnter = false;


    // Use this for initialization
    void Start () {
	
	}

    void PlayerEntered()
    {
        playerEnter = true;
    }

    void FixedUpdate()
    {
        if (playerEnter)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            // Moves -(normal fall speed) / 1.5 units per second, so -7 gives about 4.67; it is
            // destroyed once the player is more than 40 units lower.
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, -(player.GetComponent<ThisPlayer>().GetNormalFallSpeed() * Time.deltaTime)/1.5f);
            if (player.transform.position.y + 40f < transform.position.y)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
