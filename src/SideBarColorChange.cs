/*
 * Picks one of three materials from the "TruckSelected" preference and puts it in material slot 4
 * of this object's renderer.
 */
using UnityEngine;

public class SideBarColorChange : MonoBehaviour
{

	//This is used to change color of truck

    public Material [] colors;
    private Material[] mats;
	// Use this for initialization
	void Start ()
    {
         // Without a renderer nothing runs; a preference of 2 uses colors[2], 1 uses colors[1],
         // and any other value uses colors[0].
         Renderer rend = GetComponent<Renderer>();
        if(rend!=null)
            if (PlayerPrefs.GetInt("TruckSelected", 0) == 2)
            {
                // The materials array has to be written back for the change to apply; slot 4 needs
                // at least five materials on the renderer.
                mats = rend.materials;
                mats[4] = colors[2];
                Debug.Log("truck 1");
                rend.materials = mats;
            }
        else if (PlayerPrefs.GetInt("TruckSelected", 0) == 1)
        {
            mats = rend.materials;
            mats[4] = colors[1];
            Debug.Log("truck 2");
            rend.materials = mats;
        }
         else
            {
            mats = rend.materials;
            mats[4] = colors[0];
            rend.materials = mats;
        }
        
		
	}
}
