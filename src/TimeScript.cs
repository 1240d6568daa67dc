/*
 * Counts TimerVal down by one each second through a coroutine that restarts itself, writing the
 * value to TimerText either as plain seconds or as mm:ss. Stop freezes both the count and the text
 * while the ticks keep running, and Update opens the fail dialogue when the value reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour
{
    float minutes;
    float seconds;
    float temp;
    public Text TimerText;
    public float TimerVal;
    public bool mm_ss;
    public bool Stop;

    // Use this for initialization
    void Start()
    {
        TimerText.text = TimerVal.ToString();
    }

    void OnEnable()
    {
       
       StartCoroutine(TimeCounter());
       
        
    }

    IEnumerator TimerStart()
    {
        yield return new WaitForSeconds(3f);
        StartCoroutine(TimeCounter());
    }

    /// <summary>
    /// For example, TimerVal 125 with mm_ss set drops to 124 and shows floor(124/60)=2 and 124%60=4
    /// as "02:04".
    /// </summary>
    IEnumerator TimeCounter()
    {
        yield return new WaitForSeconds(1f);
        if (Stop == false)
        {
            TimerVal = TimerVal - 1;
        }
        if (mm_ss == true)
        {
            minutes = Mathf.Floor(TimerVal / 60);
            seconds = TimerVal % 60;
            if (Stop == false)
            {
                TimerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
        }

        else
        if (Stop == false)
        {
            TimerText.text = TimerVal.ToString();
        }

       // Restarts itself after every tick, so the count runs for as long as this component stays
       // active.
       StartCoroutine(TimeCounter());


    }

    void Update()
    {
        // Calls level_fail_dailoug on every frame in which TimerVal equals exactly 0.
        if (TimerVal == 0)
        {
            gameObject.GetComponent<Gameplay_Script_Handler>().level_fail_dailoug();
        }
    }
}
