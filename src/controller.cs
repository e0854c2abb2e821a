/*
 * Drives the menu and in-level UI. It switches panels and car objects on and off, loads scenes by
 * name, and freezes or resumes play through Time.timeScale and AudioListener.pause. Start reads
 * the saved unlock count and enables that many level buttons, and the nextN methods raise that
 * count as the player advances. The frozen state set by Start and pause is undone by ok, resume
 * and restart, each of which restores time scale 1 and unpauses audio.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class controller : MonoBehaviour {

public GameObject levelfailed;
	public GameObject levelcleared;
	public GameObject mainmenu;
	public GameObject levelselect;
	public GameObject paused;
	public GameObject car;
	public GameObject car1;
	public GameObject car2;
         public GameObject car3;
	public GameObject popup;
	public GameObject pop;
	public GameObject scripts;
	/// <summary>
	/// Level buttons in order. Entry i becomes interactable when i is below the unlocked count, so
	/// the array must hold at least that many entries or Start throws.
	/// </summary>
	public GameObject[] LevelsButton;
	/// <summary>
	/// Unlocked level count read from the PlayerPrefs key levelsUnlocked in Start, or 0 when
	/// nothing has been saved yet.
	/// </summary>
	public int MaxLevelsUnlocked;


	void Awake()
	
	{

	}
	void Start () {
		

		MaxLevelsUnlocked = PlayerPrefs.GetInt ("levelsUnlocked", 0);

		// With a saved count of 3, buttons 0, 1 and 2 become interactable, and the rest keep the
		// state the scene gives them.
		for (int i = 0; i < MaxLevelsUnlocked; i++) {
			LevelsButton [i].GetComponent<Button> ().interactable = true;
		}
		// The scene opens frozen and silent, and ok is what sets time running and hides popup.
		Time.timeScale = 0;
		AudioListener.pause = true;
		pop.SetActive (false);
	}


	/// <summary>
	/// Swaps the failed panel for the cleared panel without touching time scale or audio.
	/// </summary>
	public void abc(){
		
		Debug.Log ("MouseHit");
		levelfailed.SetActive (false);
		levelcleared.SetActive (true);

		}
	public void home()
	
	{


		Application.LoadLevel ("startingwindow");

	}

	public void moregames ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}

	public void rateus()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.parkingsim");
	}
	public void restart()
	
	{
		AudioListener.pause=false;
		// Time scale and audio pause are global and outlive a scene load, so they are reset before
		// reloading the current scene.
		Time.timeScale = 1;
		car.SetActive (true);
		Application.LoadLevel (Application.loadedLevel);
		car1.SetActive (true);
		car2.SetActive (true);
		car3.SetActive (true);
		levelfailed.SetActive (false);
		levelcleared.SetActive (false);

	}
	public void play() {
		
		levelselect.SetActive (true);
		mainmenu.SetActive (false);
	}
	public void back() {

		// back also reactivates scripts, which play leaves alone.
		levelselect.SetActive (false);
		mainmenu.SetActive (true);
		scripts.SetActive (true);
	}
	public void next1(){
		Application.LoadLevel ("level2");
		// Loading takes effect only at the end of the frame, so the save below still runs. Each
		// nextN stores N+1, the number of buttons Start enables, unless more are already unlocked:
		// replaying a level locks none.
		PlayerPrefs.SetInt ("levelsUnlocked",Mathf.Max (PlayerPrefs.GetInt ("levelsUnlocked", 0), 2));
	}
public void next2(){
		Application.LoadLevel ("level3");
		PlayerPrefs.SetInt ("levelsUnlocked",Mathf.Max (PlayerPrefs.GetInt ("levelsUnlocked", 0), 3));
	}
public void next3(){
		Application.LoadLevel ("level4");
		PlayerPrefs.SetInt ("levelsUnlocked",Mathf.Max (PlayerPrefs.GetInt ("levelsUnlocked", 0), 4));
	}
public void next4(){
		Application.LoadLevel ("level5");
		PlayerPrefs.SetInt ("levelsUnlocked",Mathf.Max (PlayerPrefs.GetInt ("levelsUnlocked", 0), 5));
	}
public void next5(){
		Application.LoadLevel ("level6");
		PlayerPrefs.SetInt ("levelsUnlocked",Mathf.Max (PlayerPrefs.GetInt ("levelsUnlocked", 0), 6));
	}
public void next6(){
		Application.LoadLevel ("level7");
		PlayerPrefs.SetInt ("levelsUnlocked",Mathf.Max (PlayerPrefs.GetInt ("levelsUnlocked", 0), 7));
	}
public void next7(){
		Application.LoadLevel ("level8");
		PlayerPrefs.SetInt ("levelsUnlocked",Mathf.Max (PlayerPrefs.GetInt ("levelsUnlocked", 0), 8));
	}
public void next8(){
		Application.LoadLevel ("level9");
		PlayerPrefs.SetInt ("levelsUnlocked",Mathf.Max (PlayerPrefs.GetInt ("levelsUnlocked", 0), 9));
	}
	public void next9(){
		Application.LoadLevel ("level10");
		PlayerPrefs.SetInt ("levelsUnlocked",Mathf.Max (PlayerPrefs.GetInt ("levelsUnlocked", 0), 10));
	}
public void ok()
	{
		// Undoes the freeze applied in Start and brings up pop in place of popup.
		Time.timeScale=1;
		popup.SetActive (false);
		AudioListener.pause = false;
		pop.SetActive (true);
	}
	public void level1()
	
	{
		Application.LoadLevel ("level1");
	}
public void level2()		
	{
		Application.LoadLevel ("level2");
	}
	
public void level3()
	{
		Application.LoadLevel ("level3");
	}
public void level4()
	{
		Application.LoadLevel ("level4");
	}
	public void level5()
	{
		Application.LoadLevel ("level5");
	}
	public void level6()
	{
		Application.LoadLevel ("level6");
	}
	public void level7()
	{
		Application.LoadLevel ("level7");
	}
	public void level8()
	{
		Application.LoadLevel ("level8");
	}
	public void level9()
	{
		Application.LoadLevel ("level9");
	}
public void level10()
	{
		Application.LoadLevel ("level10");
	}
	/// <summary>
	/// level11 to level55 load the same scenes as level1 to level5.
	/// </summary>
	public void level11()
	
	{
		Application.LoadLevel ("level1");
	}
public void level22()		
	{
		Application.LoadLevel ("level2");
	}
	
public void level33()
	{
		Application.LoadLevel ("level3");
	}
public void level44()
	{
		Application.LoadLevel ("level4");
	}
	public void level55()
	{
		Application.LoadLevel ("level5");
	}
public void quit()
	
{

Application.Quit ();
	}
public void pause()
	{
		AudioListener.pause=true;
		Time.timeScale = 0;
		// Only car stays active while paused. car1 to car3 stay hidden until resume or restart
		// turns them back on.
		car.SetActive (true);
		car1.SetActive (false);
		car2.SetActive (false);
		car3.SetActive (false);
		paused.SetActive (true);
		levelfailed.SetActive (false);
		levelcleared.SetActive (false);
		pop.SetActive (false);
	

	}
	public void resume()
	{
		// Mirrors pause and also clears both result panels.
		AudioListener.pause=false;
		Time.timeScale = 1;
		car.SetActive (true);
		car1.SetActive (true);
		car2.SetActive (true);
		car3.SetActive (true);
		paused.SetActive (false);
		pop.SetActive (true);
		levelfailed.SetActive (false);
		levelcleared.SetActive (false);
		

	}


void Update()
	
	{

	}

	}
