/*
 * Tracks a parking-style zone. While the player stays inside the trigger, a progress value climbs
 * each frame and a UI bar fills. Once the value reaches 100, the level-cleared screen replaces the
 * main screen, and after a short countdown an ad is shown and the game is frozen. Leaving the zone
 * empties the bar and stops the climb half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class damagebar : MonoBehaviour
{
	public Image bar;
	public float Max_health;
	public float current_health;
	private bool isincrease;
    public GameObject mainscreen;
    public GameObject levelCleared;
    public GameObject policecar;
    public GameObject thief;
    public GameObject fire;

    public GameObject script;
    public GameObject timer;
    public bool isparking;
    public float timeremaining = 4;
    float cal_health;
    public int points = 25;

    void Start()
    {
        current_health = 0;
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_GAME_ID", false);
            Advertisement.allowPrecache = true;
        }
    }
	
	void Update () {

        if (isparking)
        {
            // The bar fills at 0.3 per second, so it is full after about 3.3 seconds, separately
            // from current_health.
            bar.fillAmount += 0.3f * Time.deltaTime;
        }
       
        if(current_health >= 100)
        {

            levelCleared.SetActive(true);
            mainscreen.SetActive(false);
            // The countdown runs at twice real time, so the default of 4 expires after about 2
            // seconds.
            timeremaining -= 2 * Time.deltaTime;
            if (timeremaining <= 0)
            {
                ShowOptions options = new ShowOptions();
                options.pause = true;
                options.resultCallback = result => {};
                Advertisement.Show(null, options);
                AudioListener.pause = true;
                timer.SetActive(false);
                script.SetActive(false);
                // With timeScale at 0, deltaTime is 0, so the bar and the countdown stop
                // advancing.
                Time.timeScale = 0;
            }
        }
        else if (isincrease)
        {
            decreasing_health(); 
        }
    }

    void decreasing_health()
    {
        // At the default 25 points per second, current_health goes from 0 to 100 in about 4
        // seconds.
        current_health += points * Time.deltaTime; 
        cal_health = current_health / Max_health;
        set_health(cal_health);
        Debug.Log("Decrease helth");
    }
   void Increasing_health()
    {
        current_health += 2 * Time.deltaTime;
        cal_health = current_health / Max_health;
        set_health(cal_health);
        Debug.Log("increase health");
    }

    void set_health(float myhealth)
    {
    }
    void OnTriggerStay(Collider other)
    {
        if (other.tag.Equals("Player"))
        {
            isparking = true;
            isincrease = true;
            Debug.Log("increase");
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag.Equals("Player"))
        {
            isparking = false;
            bar.fillAmount = 0;
            // isincrease stays true for 0.5 seconds after exit, so current_health keeps rising
            // briefly.
            StartCoroutine(wait());
            Debug.Log("increase");
        }
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.5f);
        isincrease = false;
    }

    public void ads()
    {
        ShowOptions options = new ShowOptions();
        options.pause = true;
        options.resultCallback = result => { };
        Advertisement.Show(null, options);
    }
}
