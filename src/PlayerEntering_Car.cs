/*
 * Hands control between the on-foot player and a vehicle when an object whose root carries
 * vThirdPersonController enters this trigger. The box collider is switched off at once and the
 * fade from LevelsArchitecture.gsh starts. Two seconds later, either the vehicle control for the
 * current level is enabled or on-foot control is restored, and then this trigger object is
 * deactivated. It depends on LevelsArchitecture.gsh having been set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Invector.CharacterController;

public class PlayerEntering_Car : MonoBehaviour
{
    /// <summary>
    /// Checked before enableThirdPersonControl, so car handover wins when both flags are set; with
    /// neither set only the fade runs.
    /// </summary>
    public bool enableCarControls;
    public bool enableThirdPersonControl;

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.GetComponent<vThirdPersonController>())
        {
            // Turned off before the coroutines start so that entering again during the fade cannot
            // start a second handover.
            GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(LevelsArchitecture.gsh.initFadeToBlack(1));
            if (enableCarControls)
            {
                StartCoroutine(delayedEnableCarControls());
            }
            else if (enableThirdPersonControl)
            {
                StartCoroutine(delayedEnableThirdPersonControls());
            }
        }
    }

    IEnumerator delayedEnableCarControls()
    {
        // Two seconds matches the first phase of initFadeToBlack, so the switch happens as the
        // fade animation is triggered.
        yield return new WaitForSeconds(2f);
        if (PlayerPrefs.GetInt("Selected_level", 1) == 1)
        {
            // Levels 1, 3 and 6 run this same truck handover: vehicle control, RCC camera and
            // canvas on, on-foot objects off.
            LevelsArchitecture.gsh.Truck.GetComponent<RCC_CarControllerV3>().canControl = true;
            LevelsArchitecture.gsh.RcMainCam.SetActive(true);
            LevelsArchitecture.gsh.Rcc_canvas.SetActive(true);
            LevelsArchitecture.gsh.thirdPersonPlayer_camera.SetActive(false);
            LevelsArchitecture.gsh.thirdPersonPlayer_controls.SetActive(false);
            LevelsArchitecture.gsh.thirdPersonPlayer_policeman.SetActive(false);
            // Must stay last, because deactivating this object stops any coroutine still running
            // on it.
            this.gameObject.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("Selected_level", 1) == 2)
        {

            // Levels 2 and 7 hand control to the car; the other listed levels hand it to the truck.
            // Levels not listed here never get vehicle control from this trigger.
            LevelsArchitecture.gsh.car.GetComponent<RCC_CarControllerV3>().canControl = true;
            LevelsArchitecture.gsh.RcMainCam.SetActive(true);
            LevelsArchitecture.gsh.Rcc_canvas.SetActive(true);
            LevelsArchitecture.gsh.thirdPersonPlayer_camera.SetActive(false);
            LevelsArchitecture.gsh.thirdPersonPlayer_controls.SetActive(false);
            LevelsArchitecture.gsh.thirdPersonPlayer_policeman.SetActive(false);
            this.gameObject.SetActive(false);
        }

        else if (PlayerPrefs.GetInt("Selected_level", 1) == 3)
        {
            LevelsArchitecture.gsh.Truck.GetComponent<RCC_CarControllerV3>().canControl = true;
            LevelsArchitecture.gsh.RcMainCam.SetActive(true);
            LevelsArchitecture.gsh.Rcc_canvas.SetActive(true);
            LevelsArchitecture.gsh.thirdPersonPlayer_camera.SetActive(false);
            LevelsArchitecture.gsh.thirdPersonPlayer_controls.SetActive(false);
            LevelsArchitecture.gsh.thirdPersonPlayer_policeman.SetActive(false);
            this.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Selected_level", 1) == 6)
        {
            LevelsArchitecture.gsh.Truck.GetComponent<RCC_CarControllerV3>().canControl = true;
            LevelsArchitecture.gsh.RcMainCam.SetActive(true);
            LevelsArchitecture.gsh.Rcc_canvas.SetActive(true);
            LevelsArchitecture.gsh.thirdPersonPlayer_camera.SetActive(false);
            LevelsArchitecture.gsh.thirdPersonPlayer_controls.SetActive(false);
            LevelsArchitecture.gsh.thirdPersonPlayer_policeman.SetActive(false);
            this.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Selected_level", 1) == 7)
        {
            LevelsArchitecture.gsh.car.GetComponent<RCC_CarControllerV3>().canControl = true;
            LevelsArchitecture.gsh.RcMainCam.SetActive(true);
            LevelsArchitecture.gsh.Rcc_canvas.SetActive(true);
            LevelsArchitecture.gsh.thirdPersonPlayer_camera.SetActive(false);
            LevelsArchitecture.gsh.thirdPersonPlayer_controls.SetActive(false);
            LevelsArchitecture.gsh.thirdPersonPlayer_policeman.SetActive(false);
            this.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Opposite handover back to the on-foot player, for a trigger flagged enableThirdPersonControl.
    /// </summary>
    IEnumerator delayedEnableThirdPersonControls()
    {
        // Waits for the fade like the car handover, then turns the RCC camera and canvas off and
        // the on-foot player, camera and controls on.
        yield return new WaitForSeconds(2f);
            LevelsArchitecture.gsh.Truck.GetComponent<RCC_CarControllerV3>().canControl = true;
            LevelsArchitecture.gsh.RcMainCam.SetActive(false);
            LevelsArchitecture.gsh.Rcc_canvas.SetActive(false);
            LevelsArchitecture.gsh.thirdPersonPlayer_camera.SetActive(true);
            LevelsArchitecture.gsh.thirdPersonPlayer_controls.SetActive(true);
            LevelsArchitecture.gsh.thirdPersonPlayer_policeman.SetActive(true);
            this.gameObject.SetActive(false);
    }
    
}
