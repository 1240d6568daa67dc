/*
 * Runs one gameplay scene from start to result. Awake turns on one random prop set and the level
 * object for the saved "Selected_level", then gathers the camera audio listeners. Play begins in
 * Ok_dailoug_pressed, which frees the Truck's Rigidbody and can start the LevelTimer_System light
 * cycle. It also looks up the tagged main camera after one second and shows the gameplay buttons
 * after two. Pause, resume, fail and complete all switch the same state: the Truck's kinematic
 * flag, the listeners, the buttons, Time.timeScale and the one-time end-result guard. Progress is
 * kept in the PlayerPrefs keys "Selected_level", "unlockLevel" and "XP".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ConsoliDLL;

public class Gameplay_Script_Handler : MonoBehaviour
{

    /// <summary>
    /// When true, Ok_dailoug_pressed starts the light cycle on lts; nothing else in this class
    /// reads it.
    /// </summary>
    public bool skyboxrotation;
    public bool displayobjective;
    public GameObject objective_dailoug;
    public GameObject gp_1;
    public GameObject gp_2;
    public GameObject gp_3;
    public GameObject main_camera;
    public GameObject second_camera;
    public GameObject third_camera;
    public GameObject loadingScreenObject;
    public GameObject pause_dailoug;
    public GameObject level_fail;
    public GameObject level_complete;
    /// <summary>
    /// loadLevel uses the level number directly as the index, so a saved level n activates element
    /// n.
    /// </summary>
    public GameObject[] totalLevels;
    public GameObject GP_sound;
    /// <summary>
    /// Set by whichever of level_fail_dailoug or level_complete_dailoug runs first; after that both
    /// return at once and Escape no longer pauses. Nothing here clears it, so only a scene load
    /// gives a fresh result.
    /// </summary>
    public bool level_complete_or_fail_event;
    public bool displayAdsOnce;
    public bool level_complete_test;
    public bool level_fail_test;
    /// <summary>
    /// Filled in Awake with fixed slots, 0 for main_camera, 1 for second_camera and 2 for
    /// third_camera; pause and resume switch every entry.
    /// </summary>
    public AudioListener[] audio;
    public GameObject rate_us_dialoug;
    /// <summary>
    /// Sets the length of audio, and each non-null camera writes its own fixed slot, so it must
    /// reach the highest slot used, for example 3 when all three cameras are set.
    /// </summary>
    public int totalCamerasUsed_MainCameras;
    public int selectedLevel_Prefs;
    public int unlockedLevel_Prefs;
    public LevelTimer_System lts;
    public AudioSource ButtonClick;
    public AudioSource HornSound;

    public GameObject Truck;
    public GameObject Bike;
    public GameObject Car;
    public GameObject camPos;
    public GameObject StartCamAnim;
    public GameObject carStartCam_2;
    public GameObject carStartCam_7;
    /// <summary>
    /// While true, Update copies Rcc_maincamera's local position into camPos each frame; pause,
    /// fail and complete clear it, and resume sets it again only if a camera was found.
    /// </summary>
    public bool isCameraGet;
    public DayNightChangerController DayNightChangerControllerHandler;
    public GameObject FreeMode;
    public Transform[] LongDriveRandomPositions;
    public GameObject healthBar;
    public GameObject FreeModeObjective;
    public GameObject[] LevelProps;
    public soundManagerGamePlay soundManagerGamePlayHandler;
    public GameObject LevelfailSound;
    public GameObject LevelCompletelSound;

    public bool isObjectiveOk;

    /// <summary>
    /// Set in Awake to the newest instance so other scripts can reach this one; a later instance
    /// would replace it.
    /// </summary>
    public static Gameplay_Script_Handler gbs;

    public GameObject Rcc_maincamera;

    void Awake()
    {
        gbs = this ;
			    
		// Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
		// Length-1 and the loop leaves exactly one prop set active; with an empty array the loop
		// does nothing.
		int selectedLevelProp = UnityEngine.Random.Range(0,LevelProps.Length);
		
		for(int i=0;i<LevelProps.Length;i++)
		{
		if(i==selectedLevelProp)
		{
		LevelProps[i].SetActive(true);
		}
		else
		{
		LevelProps[i].SetActive(false);
		}
		}

        
        Debug.Log("level " + PlayerPrefs.GetInt("Selected_level", 1));
        // acessing selectedLevel_prefs
        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);

        unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);

        // Time.timeScale carries over between scenes, and next_button_pressed loads a new scene
        // without resetting it, so the scale is set back to normal here.
        Time.timeScale = 1;
        gettingAllCameras_AudioListeners();
        // Levels above 18 load no level object, and loadLevel also skips numbers beyond
        // totalLevels.
        if (PlayerPrefs.GetInt("Selected_level", 1) <= 18)
        {
            loadLevel(PlayerPrefs.GetInt("Selected_level", 1));
            Debug.Log("Selected" + PlayerPrefs.GetInt("Selected_level", 1));
        }
    }

    void gettingAllCameras_AudioListeners()
    {
        audio = new AudioListener[totalCamerasUsed_MainCameras];
        if (main_camera != null)
        {
            audio[0] = main_camera.GetComponent<AudioListener>();
        }
        if (second_camera != null)
        {
            audio[1] = second_camera.GetComponent<AudioListener>();
        }
        if (third_camera != null)
        {
            audio[2] = third_camera.GetComponent<AudioListener>();
        }
    }

    void Start()
    {
        // Level 2 shows its own intro camera next to StartCamAnim; Ok_dailoug_pressed turns both
        // off.
        if (PlayerPrefs.GetInt("Selected_level", 1) == 2)
        {
            carStartCam_2.SetActive(true);
        }
        StartCamAnim.SetActive(true);
        soundManagerGamePlayHandler.playGp(true);
    }

    /// <summary>
    /// Runs through Invoke one second after Ok_dailoug_pressed; if no object has the MainCamera
    /// tag, isCameraGet stays false and Update does no tracking.
    /// </summary>
    public void Rcc_CameraGet()
    {
        if (GameObject.FindWithTag("MainCamera"))
        {
            isCameraGet = true;
            Rcc_maincamera = GameObject.FindWithTag("MainCamera");
        }

    }
    void Update()
    {

        if (isCameraGet)
        {
            camPos.transform.localPosition = Rcc_maincamera.transform.localPosition;
        }
        // The Escape key (the back button on mobiles) pauses the game, but not over the fail or
        // complete screen
        if (Input.GetKeyDown(KeyCode.Escape) && !level_complete_or_fail_event)
        {

            pause_game_play();

        }

        // Setting either test flag, for example from the Inspector, raises that dialog on the next
        // frame; the flag is cleared first, so the call happens once.
        if (level_complete_test)
        {
            level_complete_test = false;
            level_complete_dailoug();
        }

        if (level_fail_test)
        {
            level_fail_test = false;
            level_fail_dailoug();
        }

    }	// end of Update

    public void hide_all_game_play_buttons()
    {
        gp_1.SetActive(false);
        gp_2.SetActive(false);
        gp_3.SetActive(false);
    }
    public void show_all_game_play_buttons()
    {
        gp_1.SetActive(true);
        gp_2.SetActive(true);
        gp_3.SetActive(true);
    }

    public void display_objective_dailoug()
    {

        objective_dailoug.SetActive(true);
        objective_text();
    }
    public void display_objective_dailoug_InGame(string text)
    {
        // Sets Stop on the TimeScript attached to this object while the text shows;
        // Ok_dailoug_pressed sets it back to false.
        gameObject.GetComponent<TimeScript>().Stop = true;
        objective_dailoug.SetActive(true);
        objective_text_InGame(text);
    }
    public void objective_text_InGame(string text)
    {
        // The text component must sit at child 1 of the dialog, then that child's child 0;
        // objective_text reads the same path.
        Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
        oblectiveText.text = text;
    }
    private void objective_text()
    {
        // Picks the text by saved level; levels 1 to 17 each have a line, and any other value
        // leaves the dialog's current text unchanged.
        if (PlayerPrefs.GetInt("Selected_level", 1) == 1)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = "Hey Cadet! Deliver the police weaponry boxes to its location. Remember to keep your drive safe.";
        }

        if (PlayerPrefs.GetInt("Selected_level") == 2)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = "Here is your next task. Take the police car and park it onto the trailer truck.";
        }
        if (PlayerPrefs.GetInt("Selected_level") == 3)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = "Even better, Drive the heavy trailer truck and transport the police cars.";
        }
        if (PlayerPrefs.GetInt("Selected_level") == 4)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = "Cadet! Now it’s time to get your hands on the Airplane. Fly the police Airplane to it’s next transportation location.";
        }
        if (PlayerPrefs.GetInt("Selected_level") == 5)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = " Let's Fly the  police helicopter and delivered cargo to the next destination.";
        }
        if (PlayerPrefs.GetInt("Selected_level") == 6)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = "More Cargo Transport. Let’s complete the delivery fast.";
        }
        if (PlayerPrefs.GetInt("Selected_level") == 7)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = " Drive the police car, Load it onto the trailer truck and deliver it to the next location.";
        }
        if (PlayerPrefs.GetInt("Selected_level") == 8)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = " Cadet! Now it’s time to get your hands on the Airplane. Fly the police Airplane to it’s next transportation location.";
        }
        if (PlayerPrefs.GetInt("Selected_level") == 9)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = " Let's Fly the  police helicopter and delivered cargo to the next destination..";
        }
        if (PlayerPrefs.GetInt("Selected_level") == 10)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = "Even better, Drive the heavy trailer truck and transport the police cars.";
        }
        if (PlayerPrefs.GetInt("Selected_level") == 11)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = "More Cargo Transport. Let’s complete the delivery fast.";
        }
        if (PlayerPrefs.GetInt("Selected_level") == 12)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = "Drive police moto bike, Load it onto the trailer truck and deliver it to the next location.";
        }
        if (PlayerPrefs.GetInt("Selected_level") == 13)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = "Another cargo delivery task, Let’s get on the driving seat and start your task.";
        }
        if (PlayerPrefs.GetInt("Selected_level") == 14)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = "More Cargo Transport. Let’s complete the delivery fast.";
        }


        if (PlayerPrefs.GetInt("Selected_level") == 15)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = "Hey Cadet! Deliver the police weaponry boxes to its location. Remember to keep your drive safe.";
        }

        if (PlayerPrefs.GetInt("Selected_level") == 16)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = "Drive heavy car trailer truck and transport police motor on offroad destination.";
        }
        if (PlayerPrefs.GetInt("Selected_level") == 17)
        {
            Text oblectiveText = objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            oblectiveText.text = "GET ON YOUR TRUCK AND MAKE SOME DELIVERIES!";
        }

    }

    public void Ok_dailoug_pressed()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();

        FreeModeObjective.SetActive(false);
        objective_dailoug.SetActive(false);

        if (skyboxrotation)
        {
            lts.callDay_lightSystem();
        }

        // Clears the Stop set by display_objective_dailoug_InGame, so the timer runs again once
        // the dialog closes.
        gameObject.GetComponent<TimeScript>().Stop = false;
        StartCamAnim.SetActive(false);
        carStartCam_2.SetActive(false);
        carStartCam_7.SetActive(false);
        // this disable time is for 2 sec when you can not play game before 2 seconds
        StartCoroutine(disable_game_play_buttons_on_start(2));
        // Once the Rigidbody simulates again, the Truck can move; pause, fail and complete set it
        // back to kinematic.
        Truck.GetComponent<Rigidbody>().isKinematic = false;

        // Rcc_CameraGet runs one second later, before the buttons come back at two seconds; both
        // delays count scaled time.
        Invoke("Rcc_CameraGet", 1);
    }

    IEnumerator disable_game_play_buttons_on_start(float disable_time)
    {
        // WaitForSeconds counts scaled time, so a pause during the wait holds the buttons back;
        // resume_game_play shows them on its own in any case.
        yield return new WaitForSeconds(disable_time);
        show_all_game_play_buttons();
        // Levels 4, 5, 8, 9 and 12 keep gp_2 hidden, and resume_game_play checks the same list, so
        // the two lists must change together.
        if (PlayerPrefs.GetInt("Selected_level", 1) == 4 || PlayerPrefs.GetInt("Selected_level", 1) == 5 || PlayerPrefs.GetInt("Selected_level", 1) == 8 || PlayerPrefs.GetInt("Selected_level", 1) == 9 || PlayerPrefs.GetInt("Selected_level", 1) == 12)
        {
            gp_2.SetActive(false);
        }
    }


    public void change_camera_prespective()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();

        // Cycles main, then second, then third, then back to main; if no camera is active, no
        // branch matches and nothing changes.
        if (main_camera.activeSelf == true)
        {
            main_camera.SetActive(false);
            second_camera.SetActive(true);
            third_camera.SetActive(false);
        }
        else if (second_camera.activeSelf == true)
        {
            main_camera.SetActive(false);
            second_camera.SetActive(false);
            third_camera.SetActive(true);
        }
        else if (third_camera.activeSelf == true)
        {
            main_camera.SetActive(true);
            second_camera.SetActive(false);
            third_camera.SetActive(false);
        }
    }


    public void ResetTruck()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();

        // Hands the reset to ResetCar on the Truck's car controller component.
        Truck.GetComponent<RCC_CarControllerV3>().ResetCar();
    }


    public void pause_game_play()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();

        // Stops Update from copying the camera position while paused, so camPos keeps the last
        // position from before the pause.
        isCameraGet = false;
        Truck.GetComponent<Rigidbody>().isKinematic = true;
        soundManagerGamePlayHandler.playGp(false);

        foreach (AudioListener item in audio)
        {
            item.enabled = false;
        }

        hide_all_game_play_buttons();
        pause_dailoug.SetActive(true);
        ConsoliGSSUtills.showAd(3);
        // Uses a near-zero scale rather than 0; resume_game_play, restart_game_play and home each
        // set it back to 1.
        Time.timeScale = 0.0000001f;
    }

    public void resume_game_play()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();
        if (Rcc_maincamera != null)
        {
            isCameraGet = true;
            // Puts the found camera back at the camPos position saved before the pause, with y
            // moved by an offset scaled by Time.deltaTime.
            Rcc_maincamera.transform.localPosition = new Vector3(camPos.transform.localPosition.x, camPos.transform.localPosition.y + 70f * Time.deltaTime, camPos.transform.localPosition.z);
        }
        Truck.GetComponent<Rigidbody>().isKinematic = false;

        foreach (AudioListener item in audio)
        {
            item.enabled = true;
        }

        soundManagerGamePlayHandler.playGp(true);
        show_all_game_play_buttons();
        // The same levels as in disable_game_play_buttons_on_start keep the second button hidden.
        if (PlayerPrefs.GetInt("Selected_level", 1) == 4 || PlayerPrefs.GetInt("Selected_level", 1) == 5 || PlayerPrefs.GetInt("Selected_level", 1) == 8 || PlayerPrefs.GetInt("Selected_level", 1) == 9 || PlayerPrefs.GetInt("Selected_level", 1) == 12)
        {
            gp_2.SetActive(false);
        }
        Time.timeScale = 1;
        pause_dailoug.SetActive(false);
    }

    public void restart_game_play()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();

        Time.timeScale = 1;
        // Reloads the current scene by name; timeScale is set to 1 first because the paused value
        // would carry into the new scene.
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void home()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();

        Time.timeScale = 1;
        ConsoliGSSUtills.showAd(1);
        ConsoliGSSUtills.logScreen("Back to Main Manu");
        Application.LoadLevel("Main_Menu");
    }

    public void level_fail_dailoug()
    {
        // The guard makes fail and complete mutually exclusive: whichever runs first wins, and
        // later calls to either do nothing.
        if (!level_complete_or_fail_event)
        {
            level_complete_or_fail_event = true;
            isCameraGet = false;
            soundManagerGamePlayHandler.playGp(false);
            soundManagerGamePlayHandler.playLevelFail();
            level_fail.SetActive(true);
            hide_all_game_play_buttons();
            Handheld.Vibrate();
            Truck.GetComponent<Rigidbody>().isKinematic = true;
            ConsoliGSSUtills.logScreen("Level Fail");
            // TimeScaleSet lets the scene run two more scaled seconds at the current speed, then
            // slows it to 0.0001 under the dialog.
            StartCoroutine("TimeScaleSet");
            ConsoliGSSUtills.showAd(2);
        }
    }

    public void level_complete_dailoug()
    {
        if (!level_complete_or_fail_event)
        {
            level_complete_or_fail_event = true;
            isCameraGet = false;

            // Each completion adds 500 XP, replays of earlier levels included.
            int XPPoints = PlayerPrefs.GetInt("XP", 0);
            XPPoints = XPPoints + 500;
            PlayerPrefs.SetInt("XP", XPPoints);

            //For Unlocking LEVELS
            if (PlayerPrefs.GetInt("Selected_level", 1) == PlayerPrefs.GetInt("unlockLevel", 1))
            {
                // Unlocks only when the played level is the highest unlocked one: finishing level
                // 5 with unlockLevel 5 makes it 6, while replaying level 3 leaves it at 5.
                PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel", 1) + 1);
                unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);
            }
            soundManagerGamePlayHandler.playGp(false);

            Handheld.Vibrate();
            soundManagerGamePlayHandler.playLevelComplete();
            level_complete.SetActive(true);
            hide_all_game_play_buttons();
            Truck.GetComponent<Rigidbody>().isKinematic = true;
            ConsoliGSSUtills.logScreen("Level Complete");
            StartCoroutine("TimeScaleSet");
            ConsoliGSSUtills.showAd(2);
        }
    }

    public void next_button_pressed()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();

        // Below 18 the saved level moves up by one and build scene 2 loads, for example level 5
        // becomes 6; at 18 build scene 1 loads instead.
        if (PlayerPrefs.GetInt("Selected_level") < 18)
        {
            // incrementing Selected_level_prefs
            PlayerPrefs.SetInt("Selected_level", PlayerPrefs.GetInt("Selected_level", 1) + 1);
            selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
            Application.LoadLevel(2);
        }

        if (PlayerPrefs.GetInt("Selected_level") == 18)
        {
            Application.LoadLevel(1);
        }
    }

    private void loadLevel(int levelNumber)
    {
        print("levelNumber = " + levelNumber);
        Debug.Log("in if statement" + totalLevels.Length);

        // The level number is the array index, so level 3 needs at least four elements and
        // activates element 3; any larger number activates nothing.
        if (totalLevels.Length > levelNumber)
        {
            totalLevels[levelNumber].SetActive(true);
        }
    }

    public void HornSoundClicked()
    {
        HornSound.Play();
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so the two seconds pass at whatever speed was set before
    /// the dialog opened.
    /// </summary>
    IEnumerator TimeScaleSet()
    {
        yield return new WaitForSeconds(2f);
        Time.timeScale = 0.0001f;
    }


}
