using UnityEngine;

/// <summary>
/// Turns on snowfall once the player enters this trigger; it is never turned off here.
/// </summary>
public class Snowfalltriger : MonoBehaviour
{
    public SnowFalling SnowFallinghandler;
    
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag=="Player")
        {
            SnowFallinghandler.isSnow = true;
        }
    }
}
