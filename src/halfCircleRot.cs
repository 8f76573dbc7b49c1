using UnityEngine;

public class halfCircleRot : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns one degree about z every frame, so speed follows frame rate.
        transform.Rotate(new Vector3(0,0,1) , 1);
    }
}
