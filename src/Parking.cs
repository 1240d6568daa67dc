using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One parking spot. Staying inside drains the fill bar until it empties, then it reports to
/// LevelsArchitecture on its parent.
/// </summary>
public class Parking : MonoBehaviour
{
    public bool last;
    public GameObject ParkingBar;
    public Image InnerParking;
    /// <summary>
    /// Fill lost per physics step while the player stays inside; at .01 a full bar empties in about
    /// 100 steps.
    /// </summary>
    public float speed = .01f;
    //everytime a parking is turn on we activate it parking bar . that is seen on game 
    //when the player interacts with the parking object the 3 doted on are set on.
    //those are actually representing 3 different parking we are minimizing each of them seprately
    //this gonna be little tiring but will give way better result than using 1 on the others
    //we are making changes on it through images.

    void OnTriggerEnter(Collider other)
    {
        //if the player enters check for the fill amount if its 1 or near then it is going to on the 3 dots 
        //other wise it is already set to on and it will just keep adjusting between the dots which gonna be anoying as well
        if (other.gameObject.tag == "Player" && InnerParking.fillAmount > 0)
            ParkingBar.SetActive(true);

    }

    /// <summary>
    /// Drains each physics step while the player is inside, and completes when the fill reaches
    /// zero.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

            //incase the player is inside the collider and inner parking amount is less or equal to 0 then remove that 3 dots from visibility
            //deactivate the bar and go to next step to select new parking object
            if (InnerParking.fillAmount <= 0)
            {
                //switch to next expect when the parking is the last
                if (last == true)
                {
                    // The parent object must carry LevelsArchitecture.
                    this.transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(true);
                }
                else
                    //set the inner dot back to 1 to set up back to as it was already . otherwise it was gonna remain empty when this dot came back to picture
                    //it will be removed from the visibility when it is inner fill amount goes to 0
                    this.transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(false);


                // Resetting fill to 1 lets the spot start fresh if it is activated again.
                gameObject.SetActive(false);
                InnerParking.fillAmount = 1;
                ParkingBar.SetActive(false);
            }
            else
                InnerParking.fillAmount -= speed;
        }
    }
}
