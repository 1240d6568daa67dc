using UnityEngine;
using System.Collections;

/// <summary>
/// Rotates the directional light and changes its brightness once callDay_lightSystem has run and
/// its delay has passed.
/// </summary>
public class LevelTimer_System : MonoBehaviour {

	public GameObject directionalLight;

	public float directionalLight_Rotation_TimingLevel;

	public float dividingFactor;

	public float factor_ForIntensity;


	public bool limitTill_now;

	public bool toggle_sunlight;

	void Awake()
	{
		
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
				if (limitTill_now == true) {
						// Brightness rises each frame until the light's x angle reaches 90 and
						// then falls. The step is per frame, so it does not depend on frame time.
						if (directionalLight.transform.eulerAngles.x < 90f && toggle_sunlight == false) {
								directionalLight.GetComponent<Light> ().intensity += factor_ForIntensity;
						} else {
								directionalLight.GetComponent<Light> ().intensity -= factor_ForIntensity;
						}
			
						// Degrees per frame equal deltaTime divided by dividingFactor. For
						// example, a factor of 0.1 gives 10 degrees per second.
						directionalLight.transform.Rotate (Time.deltaTime / dividingFactor, 0, 0);

						// The x angle passes 90 between frames, so it is caught within one step.
						if (Mathf.Abs (directionalLight.transform.eulerAngles.x - 90) <= Time.deltaTime / dividingFactor) {
								toggle_sunlight = true;
						}
				
				}
	}

	// starts the day light cycle after a delay
	public void callDay_lightSystem()
	{
		StartCoroutine(levelTiming_System());
	}

	// waits for the configured time, then enables the light rotation
	IEnumerator levelTiming_System()
	{
		// The wait uses scaled time, so it stretches while the game is paused.
		yield return new WaitForSeconds(directionalLight_Rotation_TimingLevel);
		limitTill_now = true;
	}
}
