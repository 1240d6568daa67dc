using UnityEngine;

/// <summary>
/// Spins a wheel mesh about its X axis, either from WheelCollider rpm or from a fixed rate while on
/// waypoints.
/// </summary>
public class TireRotation : MonoBehaviour
{
    public WheelCollider Wheel;
    public bool OnWayPoint;
    public float SpeedOfTireRot = 150f;  
    // Use this for initialization
    void Start ()
    {
		
	}

    public void StopWayPoint()
    {
        OnWayPoint = false ;
    }
	
	// Update is called once per frame
	void Update ()
    {
        //there are 2 ways 
        //one where player is the agent with controls (not on waypoints and this integrated formula is runned);
        //another is where we are setting waypoints for the ai then the tires are going forward automatically 
        //.... we can string up an bool to set if it is currently onwaypoint or not so there is no conflict

        //if on waypoint
        if (OnWayPoint)   //sTheEquatonForONWAyPoint for use (For WaypointsTires)
        {
            // Rate is in revolutions per minute: 150 / 60 * 360 gives 900 degrees a second.
            transform.Rotate(SpeedOfTireRot / 60 * 360 * Time.deltaTime, 0, 0);
        }
        else  //rcc // controls control // original
        {
            //this is the rcc controls formula
            transform.Rotate((Wheel.rpm / 60) * 360 * Time.deltaTime, 0, 0);   //(for Controls)
            //source -- http://answers.unity3d.com/questions/555339/rotating-wheel-by-wheelcollider.html
        
        }

    }
}
