/*
 * Counts a level time limit down each frame and shows it as minutes and seconds. On reaching zero
 * it hides the on-screen UI, shows the failed panel, plays an ad and freezes time and audio.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class timer : MonoBehaviour {
	public float TimeOfLevel;
	public Text TimerText;

	public GameObject failed;
	public GameObject onscreen;
public GameObject script;

// Use this for initialization
	void Start () {

	if (Advertisement.isSupported)
		{

			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
			Advertisement.allowPrecache = true;

		}

	}
	// Update is called once per frame
	void Update () {
		
		TimeOfLevel = TimeOfLevel - Time.deltaTime;
	if(TimeOfLevel > 0)
			{ 
				// The int cast drops the fraction, so 59.9 seconds shows as 0 : 59.
				TimerText.text  =  ToMinutesSeconds((int)TimeOfLevel);
		}
			else if (TimeOfLevel <= 0) {
	onscreen.SetActive (false);
	failed.SetActive (true);
			ads ();
				AudioListener.pause=true;
				Time.timeScale = 0;


}
	}
/// <summary>
/// 75 gives 1 : 15 and 65 gives 1 : 05. Seconds under 10 get a leading zero, and minutes never do.
/// </summary>
string ToMinutesSeconds (int time)
	{
		int mins = time / 60;
				int secs = time % 60;
		if (secs >= 10) {
		return  mins + " : " +  secs;
			}
			 else 
			return  mins + " : " + "0" + secs;




	}
	public void ads()
     {
		ShowOptions options=new ShowOptions();
options.pause = true;
options.resultCallback = delegate (ShowResult result)  {
				// Do nothing
			   };
			Advertisement.Show (null, options);


// After the ad is requested, script is also deactivated.
script.SetActive (false);
}
	}
