/*
 * Sets up each level when the scene loads, based on the "Selected_level" player preference. Awake
 * activates either the on-foot player with a truck or car, or the airplane, and moves them to
 * their spawn points. It then starts simplestart, which hides the gameplay buttons, shows the
 * objective after four seconds and brings the controls back a second later. Each Parking object
 * reports a finished stop to Parking_Done: intermediate stops move Counter through ParkingObjects,
 * retarget the arrow and may swap vehicles through ParkVehicleInTruck, while the last stop runs
 * GameComplete. The static gsh lets trigger scripts reach this instance and its fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelsArchitecture : MonoBehaviour
{
    /// <summary>
    /// Starting countdown value; Start copies it into the TimeScript on GamePlayScript.
    /// </summary>
    public float timerval;
    public GameObject thirdPersonPlayer_policeman;
    public GameObject thirdPersonPlayer_camera;
    public GameObject thirdPersonPlayer_controls;

    public GameObject Airplane_control;
    public GameObject Airplane_camera;
    public GameObject Airplane;
    public GameObject fadeToBlack;

    public GameObject Truck;
    public GameObject Bike;
    public GameObject car;
    public GameObject DummyTruck;
    public GameObject GamePlayScript;
    public GameObject[] GpButtons;

    public GameObject RcMainCam;
    public GameObject BikeCamera; 

    public int Total_Parkings;
    public GameObject[] ParkingObjects;
    /// <summary>
    /// Text passed to the in-game objective dialogue after each intermediate parking.
    /// </summary>
    public string middleparking;
    /// <summary>
    /// Assigned in Awake, so scripts that read it, such as PlayerEntering_Car, need this object to
    /// have woken first.
    /// </summary>
    public static LevelsArchitecture gsh;
    /// <summary>
    /// Parking_Done(false) uses ParkingObjects[Counter] before incrementing, so non-last stops must
    /// number fewer than ParkingObjects.Length; with 3 objects the first call activates index 1 and
    /// the second activates index 2.
    /// </summary>
    public  int Counter = 1 ;//Since Our parking object are separated in parent object 
    // so here we continue the enumerater from 1 because the initial object is spawned at the start . We are making the other enumerater 
    //so that we ran tell when the last arrow was came 
    public Transform truckspawn;
    /// <summary>
    /// Its Arrowm target always points at the parking object that is currently active.
    /// </summary>
    public GameObject arrow;
    /// <summary>
    /// GameComplete always enables this one; the trailer variant is also enabled for levels 3, 7
    /// and 8, and the car variant for level 2.
    /// </summary>
    public GameObject endCameraAnim;
    public GameObject endCameraCarTrailerAnim;
    public GameObject endCameraCarAnim;

    //Level 5 Controls UI
    public GameObject Bike_Canvas_level5;
    /// <summary>
    /// Shown by simplestart in level 8 in place of the gameplay buttons.
    /// </summary>
    public GameObject Bike_Canvas_level8;
    public GameObject Bike_Canvas_level12;

    public GameObject Rcc_canvas;
    public GameObject CameraButton;
    public GameObject TimeBar;

    /// <summary>
    /// Its first child carries the HelicopterController used in levels 5 and 9.
    /// </summary>
    public GameObject HeliData;
    public GameObject Helicontrols;
    public GameObject HeliArrow;
    public GameObject DummyHeli;

    /// <summary>
    /// Each level value has its own branch, and unlisted values such as 5 and 9 activate nothing
    /// here but still run simplestart; on-foot levels spawn at child 1 and airplane levels at child
    /// 0, so this transform needs at least two children.
    /// </summary>
    void Awake()
    {
        
       gsh = this;

        if (PlayerPrefs.GetInt("Selected_level", 1) == 1)
        {
            thirdPersonPlayer_policeman.SetActive(true);
            thirdPersonPlayer_camera.SetActive(true);
            thirdPersonPlayer_controls.SetActive(true);
            Truck.SetActive(true);

            // The second child of this object marks the on-foot spawn.
            thirdPersonPlayer_policeman.transform.position = transform.GetChild(1).position;
            thirdPersonPlayer_policeman.transform.rotation = transform.GetChild(1).rotation;

            // The vehicle waits at truckspawn, and ParkingObjects[0] becomes the first target,
            // which Start aims the arrow at.
            Truck.transform.position = truckspawn.position;
            Truck.transform.eulerAngles = truckspawn.eulerAngles;
            ParkingObjects[0].SetActive(true);


        }
        if (PlayerPrefs.GetInt("Selected_level", 1) == 2)
        {
            thirdPersonPlayer_policeman.SetActive(true);
            thirdPersonPlayer_camera.SetActive(true);
            thirdPersonPlayer_controls.SetActive(true);
            car.SetActive(true);

            thirdPersonPlayer_policeman.transform.position = transform.GetChild(1).position;
            thirdPersonPlayer_policeman.transform.rotation = transform.GetChild(1).rotation;

            car.transform.position = truckspawn.position ;
            car.transform.eulerAngles = truckspawn.eulerAngles;
            ParkingObjects[0].SetActive(true);
            // The RCC camera stays off until PlayerEntering_Car turns it back on when the player
            // reaches the vehicle.
            RcMainCam.SetActive(false);


        }
        if (PlayerPrefs.GetInt("Selected_level", 1) == 3)
        {
            thirdPersonPlayer_policeman.SetActive(true);
            thirdPersonPlayer_camera.SetActive(true);
            thirdPersonPlayer_controls.SetActive(true);
            Truck.SetActive(true);

            thirdPersonPlayer_policeman.transform.position = transform.GetChild(1).position;
            thirdPersonPlayer_policeman.transform.rotation = transform.GetChild(1).rotation;

            Truck.transform.position = truckspawn.position;
            Truck.transform.eulerAngles = truckspawn.eulerAngles;
            ParkingObjects[0].SetActive(true);
            RcMainCam.SetActive(false);


        }

        if (PlayerPrefs.GetInt("Selected_level", 1) == 4)
        {
            // Airplane levels start directly in the plane at the first child's pose, with no
            // on-foot phase.
            Airplane.SetActive(true);
            Airplane_camera.SetActive(true);
            Airplane_control.SetActive(true);

            Airplane.transform.position = transform.GetChild(0).position;
            Airplane.transform.rotation=transform.GetChild(0).rotation;
           ParkingObjects[0].SetActive(true);
        }

        if (PlayerPrefs.GetInt("Selected_level", 1) == 6)
        {
            thirdPersonPlayer_policeman.SetActive(true);
            thirdPersonPlayer_camera.SetActive(true);
            thirdPersonPlayer_controls.SetActive(true);
            Truck.SetActive(true);

            thirdPersonPlayer_policeman.transform.position = transform.GetChild(1).position;
            thirdPersonPlayer_policeman.transform.rotation = transform.GetChild(1).rotation;

            Truck.transform.position = truckspawn.position;
            Truck.transform.eulerAngles = truckspawn.eulerAngles;
            ParkingObjects[0].SetActive(true);
            RcMainCam.SetActive(false);

        }
        if (PlayerPrefs.GetInt("Selected_level", 1) == 7)
        {
            
            car.SetActive(true);
            thirdPersonPlayer_camera.SetActive(true);
            thirdPersonPlayer_controls.SetActive(true);
            thirdPersonPlayer_policeman.SetActive(true);

            thirdPersonPlayer_policeman.transform.position = transform.GetChild(1).position;
            thirdPersonPlayer_policeman.transform.rotation = transform.GetChild(1).rotation;

            car.transform.position = truckspawn.position;
            car.transform.eulerAngles = truckspawn.eulerAngles;
            ParkingObjects[0].SetActive(true);
            RcMainCam.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Selected_level", 1) == 8)
        {
            Airplane.SetActive(true);
            Airplane_camera.SetActive(true);
            Airplane_control.SetActive(true);

            Airplane.transform.position = transform.GetChild(0).position;
            Airplane.transform.rotation = transform.GetChild(0).rotation;
            ParkingObjects[0].SetActive(true);
        }

        if (PlayerPrefs.GetInt("Selected_level", 1) == 10)
        {
         
            thirdPersonPlayer_policeman.SetActive(true);
            thirdPersonPlayer_camera.SetActive(true);
            thirdPersonPlayer_controls.SetActive(true);
            Truck.SetActive(true);

            thirdPersonPlayer_policeman.transform.position = transform.GetChild(1).position;
            thirdPersonPlayer_policeman.transform.rotation = transform.GetChild(1).rotation;

            Truck.transform.position = truckspawn.position;
            Truck.transform.eulerAngles = truckspawn.eulerAngles;
            ParkingObjects[0].SetActive(true);

        }

        // Runs the timed intro for every level, including those with no setup branch above.
        StartCoroutine("simplestart");
    }

    /// <summary>
    /// Hides all GpButtons, waits four seconds, shows the objective, waits one more second, then
    /// restores controls depending on the level.
    /// </summary>
    IEnumerator simplestart()
    {

        for (int i = 0; i < GpButtons.Length; i++)
        {
            GpButtons[i].SetActive(false);
        }

        yield return new WaitForSeconds(4f);
        GamePlayScript.GetComponent<Gameplay_Script_Handler>().display_objective_dailoug();

        yield return new WaitForSeconds(1f);


        // The level test sits inside the loop, so in levels 8, 5 and 9 its branch runs once per
        // button and the buttons stay hidden; with an empty GpButtons array none of these branches
        // runs.
        for (int i = 0; i < GpButtons.Length; i++)
        {
            if (PlayerPrefs.GetInt("Selected_level", 1) == 8)
            {
                Bike_Canvas_level8.SetActive(true);
                Rcc_canvas.SetActive(false);
                TimeBar.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Selected_level", 1) == 5)
            {
                Helicontrols.SetActive(true);
                // Setting IsOnGround to false on the first child's controller lets the helicopter
                // leave the ground in levels 5 and 9.
                HeliData.transform.GetChild(0).GetComponent<HelicopterController>().IsOnGround = false;
                Rcc_canvas.SetActive(false);
                TimeBar.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Selected_level", 1) == 9)
            {
                Helicontrols.SetActive(true);
                HeliData.transform.GetChild(0).GetComponent<HelicopterController>().IsOnGround = false;
                Rcc_canvas.SetActive(false);
                TimeBar.SetActive(true);
            }
            else
            {
                GpButtons[i].SetActive(true);
            }

           
        }

    }
    /// <summary>
    /// Hands the countdown value to the timer and aims the arrow at ParkingObjects[0], which Awake
    /// has already activated.
    /// </summary>
    void Start()
    {
        
        GamePlayScript.GetComponent<TimeScript>().TimerVal = timerval;
        arrow.GetComponent<Arrowm>().target = ParkingObjects[0].transform;
    }

    /// <summary>
    /// Picks the end-camera animations by level, freezes the truck, hides the buttons, then opens
    /// the level-complete dialogue two seconds later.
    /// </summary>
    IEnumerator GameComplete()
    {

        if (PlayerPrefs.GetInt("Selected_level", 1) == 3 || PlayerPrefs.GetInt("Selected_level", 1) == 7 || PlayerPrefs.GetInt("Selected_level", 1) == 8 )
        {
            endCameraCarTrailerAnim.SetActive(true);
        }


        if (PlayerPrefs.GetInt("Selected_level", 1) == 2)
        {
            endCameraCarAnim.SetActive(true);
        }


        endCameraAnim.SetActive(true);
        RcMainCam.SetActive(false);
        Truck.GetComponent<Rigidbody>().isKinematic = true;
        for (int i = 0; i < GpButtons.Length; i++)
        {
            GpButtons[i].SetActive(false);
        }

        yield return new WaitForSeconds(2f);
        GamePlayScript.GetComponent<Gameplay_Script_Handler>().level_complete_dailoug();
        

    }

    //This function is called every time  a parking is done . It starts the complete cycle . Here we detect if its the last parking that is done . or not 
    //Note ::-- To call it we need reference Level_Architecture script and call it 
    public void Parking_Done(bool last)
    {
        // The flag comes from the calling Parking object's own last field.
        if (last)
        {
            
                StartCoroutine("GameComplete");
         
        }
        else
        {

            // Freezes the truck during the stop; ParkVehicleInTruck unfreezes it again after one
            // second in levels 2, 4, 7, 8 and 12.
            Truck.GetComponent<Rigidbody>().isKinematic = true;
            GamePlayScript.GetComponent<Gameplay_Script_Handler>().display_objective_dailoug_InGame(middleparking);
            // Activate, then retarget, then increment, so after this block Counter holds the index
            // of the next stop.
            ParkingObjects[Counter].SetActive(true);
            arrow.GetComponent<Arrowm>().target = ParkingObjects[Counter].transform;
            Counter++;
            
            // Levels 1, 16 and 17 are in this list, but ParkVehicleInTruck has no branch for them,
            // so for those levels the coroutine does nothing.
            if (PlayerPrefs.GetInt("Selected_level", 1) == 1 || PlayerPrefs.GetInt("Selected_level", 1) == 2 || PlayerPrefs.GetInt("Selected_level", 1) == 4 || PlayerPrefs.GetInt("Selected_level", 1) == 7 || PlayerPrefs.GetInt("Selected_level", 1) == 8 || PlayerPrefs.GetInt("Selected_level", 1) == 9 || PlayerPrefs.GetInt("Selected_level", 1) == 12 || PlayerPrefs.GetInt("Selected_level", 1) == 16 || PlayerPrefs.GetInt("Selected_level", 1) == 17)
            {                                                                                                                                                                                              
                StartCoroutine(ParkVehicleInTruck());
            }


            // Turns off the end camera and brings back the driving camera three seconds after each
            // intermediate parking.
            Invoke("EndCameraOff", 3f);

        }
    }
    /// <summary>
    /// Switches to the end camera animation and hides the RCC main camera.
    /// </summary>
    public void EndCameraOn()
    {
        endCameraAnim.SetActive(true);
        RcMainCam.SetActive(false);
    }
    /// <summary>
    /// Invoked three seconds after each intermediate parking to give control of the view back to
    /// the RCC main camera.
    /// </summary>
    public void EndCameraOff()
    {
        endCameraAnim.SetActive(false);
        RcMainCam.SetActive(true);
    }


    /// <summary>
    /// Swaps the player into the real truck after a one-second pause in levels 2, 7, 4, 8 and 12;
    /// level 9 switches to the helicopter immediately, without waiting.
    /// </summary>
    IEnumerator ParkVehicleInTruck()
    {


        if (PlayerPrefs.GetInt("Selected_level", 1) == 2 || PlayerPrefs.GetInt("Selected_level", 1) == 7)
        {

            yield return new WaitForSeconds(1f);
            car.SetActive(false);
            DummyTruck.SetActive(false);
            Truck.SetActive(true);

            // Levels 2 and 7 point the camera through SetPlayerCar, while the bike levels below
            // assign playerCar directly.
            RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(Truck);
            Truck.GetComponent<Rigidbody>().isKinematic = false;

        }

        if (PlayerPrefs.GetInt("Selected_level", 1) == 4 || PlayerPrefs.GetInt("Selected_level", 1) == 8 || PlayerPrefs.GetInt("Selected_level", 1) == 12)
        {
            yield return new WaitForSeconds(1f);
            Bike.SetActive(false);
            DummyTruck.SetActive(false);
            Rcc_canvas.SetActive(true);
            Truck.SetActive(true);

            // Assigned before the rigidbody is released, so the camera follows the truck as soon
            // as it can move.
            RcMainCam.GetComponent<RCC_Camera>().playerCar = Truck.transform;
            Truck.GetComponent<Rigidbody>().isKinematic = false;

        }

        if (PlayerPrefs.GetInt("Selected_level", 1) == 9)
        {

            HeliData.SetActive(true);
            DummyHeli.SetActive(false);
            car.SetActive(false);
            Rcc_canvas.SetActive(false);
            RcMainCam.SetActive(false);

            // Enables the first child of the helicopter object.
            HeliData.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);

            // Fixed to index 1, which matches the stop that Parking_Done activated just before
            // this coroutine started.
            HeliArrow.GetComponent<LookAtTargetController>().Target = ParkingObjects[1].transform;

            HeliData.transform.GetChild(0).GetComponent<HelicopterController>().IsOnGround = false;
        }
    }




    /// <summary>
    /// An argument of 1 shows the fade object, waits two seconds and chains the -1 phase; -1 sets
    /// the animator bool, waits two seconds and hides the object, so the full fade takes four
    /// seconds. Any other value does nothing.
    /// </summary>
    public IEnumerator initFadeToBlack(float animSpeed)
    {
        if (animSpeed == 1)
        {
            fadeToBlack.SetActive(true);
            yield return new WaitForSeconds(2.0f);
            StartCoroutine(initFadeToBlack(-1));
        }
        else if (animSpeed == -1)
        {
            fadeToBlack.GetComponent<Animator>().SetBool("fadeToBlack", true);
            yield return new WaitForSeconds(2.0f);
            fadeToBlack.SetActive(false);
        }
    }
}
