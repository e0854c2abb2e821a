/*
 * Chases the player transform each frame and runs a fill bar that fails the level. While a
 * Player-tagged collider stays in this object's trigger, isparking is set and the bar grows.
 * Leaving the trigger clears the flag and empties the bar. Once the bar is full, an ad is shown
 * and the level freezes with the failed panel up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class followcar : MonoBehaviour {
public Transform player;
  public Image bar;
  public GameObject levelfailed;
public GameObject mainscreen;
  public GameObject car;
  public GameObject car2;
public GameObject car3;
  /// <summary>
  /// Written by the trigger callbacks and read by Update.
  /// </summary>
  public bool isparking;
  public float MoveSpeed = 4;
  public float MinDist = 5;
  public float MaxDist = 8;


void Awake()
{
		// Ads are initialized only on platforms that report support.
		if (Advertisement.isSupported)
		{
			Advertisement.allowPrecache = true;
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		}
}

void Start()
{
StartCoroutine (TestCoroutine ());
	AudioListener.pause = false;
Time.timeScale=1;
	levelfailed.SetActive (false);
	car3.SetActive (true);
  }

IEnumerator TestCoroutine()
{

		Debug.Log ("about to yield return WaitForSeconds(1)" );
		// Start does not wait on this, since StartCoroutine returns at the first yield.
		yield return new WaitForSeconds (4);
}



// When colliding with specified object


void OnTriggerStay (Collider other)
{
 if (other.tag.Equals ("Player") )
	{
				isparking = true;
				Debug.Log ("increase");
			}
}

void OnTriggerExit (Collider other)
{
	if (other.tag.Equals ("Player") )
		 {
	           isparking = false;
		// Emptying the bar on exit means the fill starts again from 0 on the next entry.
		bar.fillAmount = 0;
	           Debug.Log ("increase");
		   }

}
void Update(){
  { 
    // Image.fillAmount is clamped to the range 0 to 1, so adding past 1 leaves it at exactly 1 and
    // this equality can be met.
    if (bar.fillAmount == 1)
    {
    ShowOptions options=new ShowOptions();
options.pause = true;
options.resultCallback = delegate (ShowResult result)  {
				// Do nothing
			                                               };
			Advertisement.Show (null, options);
    
      mainscreen.SetActive (false);
      levelfailed.SetActive (true);
	Time.timeScale = 0;
AudioListener.pause=true;
	car2.SetActive (false);

             }

    if (isparking)
   {
    // At 0.30 per second the bar goes from empty to full in about 3.3 seconds of unbroken contact.
    bar.fillAmount = bar.fillAmount + 0.30f * Time.deltaTime;
   }
 ////////////////////////////////////////////////follow the car /////////////////////////////////////////////////////

  transform.LookAt (player);
  if (Vector3.Distance (transform.position, player.position) >= MinDist)
  {
        // With MoveSpeed 4 the step is 4*22/7, about 12.57 units per second along the facing set
        // by LookAt. Movement stops once the distance falls under MinDist.
        transform.position += transform.forward * MoveSpeed*22/7 * Time.deltaTime;
  }
 if(Vector3.Distance(transform.position,player.position)<= MaxDist)
 {
    }
 
   }
 }
}
