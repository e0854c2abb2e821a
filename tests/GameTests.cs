/*
 * Plays the game through Start.Run with scripted command lines and checks the state it leaves.
 * Play sends the console to a string, so screen lines, ad lines and page lines can be counted. The
 * scene state is static and outlasts each run, so Shown and Start.Find look at the last scene
 * loaded. Every Play begins again from the start scene, so a test repeats the earlier clicks to
 * reach a later state. Saved progress lives in the PlayerPrefs file, which some tests fill or
 * carry from one run to the next.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Tests of the game, each typed into the start as a player would, from no saved progress.
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so every test starts with no saved file.
	/// </summary>
	public GameTests () { File.Delete ("PlayerPrefs.txt"); }

	static string Play (params string[] commands)
	{
		StringWriter screen = new StringWriter ();
		Console.SetOut (screen);
		Start.Run (new StringReader (string.Join ("\n", commands)));
		return screen.ToString ();
	}

	static bool Shown (string name) { return Start.Find (name).activeInHierarchy; }

	static int Ads (string screen) { return screen.Split ('\n').Count (line => line.StartsWith ("ad: ")); }

	static float Distance () { return Vector3.Distance (Start.Find ("car2").transform.position, Start.Find ("car").transform.position); }

	[Fact]
	public void PlayAndBackSwitchMenus ()
	{
		Play ("click play");
		Assert.True (Shown ("levelselect"));
		Assert.False (Shown ("mainmenu"));
		// Each Play starts again from the start scene, so "click play" is repeated before "click
		// back".
		Play ("click play", "click back");
		Assert.False (Shown ("levelselect"));
		Assert.True (Shown ("mainmenu") && Shown ("scripts"));
	}

	[Fact]
	public void OnlyUnlockedButtonsLoadLevels ()
	{
		// level2 is locked without saved progress, so Start drops its click and the start scene
		// stays loaded.
		Play ("click play", "click level2");
		Assert.Equal (0, SceneManager.loaded);
		Play ("click play", "click level1");
		Assert.Equal (1, SceneManager.loaded);
	}

	[Fact]
	public void LevelSelectLoadsScenes ()
	{
		PlayerPrefs.SetInt ("levelsUnlocked", 10);
		Play ("click play", "click level10");
		Assert.Equal (10, SceneManager.loaded);
		Play ("click level55");
		Assert.Equal (5, SceneManager.loaded);
	}

	[Fact]
	public void LevelOpensFrozenBehindPopupUntilOk ()
	{
		Play ("click play", "click level1", "wait 1");
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.True (Shown ("popup"));
		// The level is frozen behind the popup, so a second of frames leaves the 60-second timer
		// at its full value.
		Assert.Equal ("1 : 00", Start.Find ("timer").GetComponent<Text> ().text);
		Play ("click play", "click level1", "click ok");
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.False (Shown ("popup"));
		Assert.True (Shown ("pop"));
	}

	[Fact]
	public void PauseAndResume ()
	{
		Play ("click play", "click level1", "click ok", "click pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause && Shown ("paused"));
		Assert.False (Shown ("car1") || Shown ("car2") || Shown ("car3") || Shown ("pop"));
		Play ("click play", "click level1", "click ok", "click pause", "click resume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause || Shown ("paused"));
		Assert.True (Shown ("car1") && Shown ("car2") && Shown ("car3") && Shown ("pop"));
	}

	[Fact]
	public void RestartReloadsTheLevel ()
	{
		Play ("click play", "click level1", "click ok", "wait 5", "click restart", "wait 1");
		Assert.Equal (1, SceneManager.loaded);
		Assert.True (Shown ("popup"));
		Assert.Equal ("1 : 00", Start.Find ("timer").GetComponent<Text> ().text);
	}

	[Fact]
	public void NextLevelUnlocksAndIsSaved ()
	{
		Play ("click play", "click level1", "click next1");
		Assert.Equal (2, SceneManager.loaded);
		// With no commands, Play only builds the start scene, whose buttons then show what the
		// earlier run saved.
		Play ();
		Assert.True (Start.Find ("level2").GetComponent<Button> ().interactable);
		Assert.False (Start.Find ("level3").GetComponent<Button> ().interactable);
		Play ("click play", "click level2", "click next2");
		Play ("click play", "click level1", "click next1");
		Play ();
		Assert.True (Start.Find ("level3").GetComponent<Button> ().interactable);
	}

	[Fact]
	public void HomeLoadsTheMenu ()
	{
		Play ("click play", "click level1", "click home");
		Assert.Equal (0, SceneManager.loaded);
	}

	[Fact]
	public void StorePagesOpen ()
	{
		string screen = Play ("click moregames", "click rateus");
		Assert.Contains ("page: https://play.google.com/store/apps/developer", screen);
		Assert.Contains ("page: https://play.google.com/store/apps/details", screen);
	}

	[Fact]
	public void QuitEndsTheProgram ()
	{
		string screen = Play ("click quit", "click play");
		// Quit ends the loop after the first line, so the second click never runs and only one
		// screen line is printed.
		Assert.Single (screen.Split ('\n', StringSplitOptions.RemoveEmptyEntries));
		Assert.False (Shown ("levelselect"));
	}

	[Fact]
	public void AbcShowsClearedInsteadOfFailed ()
	{
		Play ("click play", "click level1", "click abc");
		Assert.False (Shown ("levelfailed"));
		Assert.True (Shown ("levelcleared"));
	}

	[Fact]
	public void TimerCountsDownThenFailsTheLevel ()
	{
		// "wait 55.5" runs 2775 frames of 0.02 s, leaving 4.5 of the 60 seconds, shown as "0 :
		// 04"; the second run waits past the full 60.
		string screen = Play ("click play", "click level1", "click ok", "wait 55.5");
		Assert.Equal ("0 : 04", Start.Find ("timer").GetComponent<Text> ().text);
		Assert.Equal (0, Ads (screen));
		screen = Play ("click play", "click level1", "click ok", "wait 61");
		Assert.False (Shown ("mainscreen") || Shown ("timer"));
		Assert.True (Shown ("levelfailed") && AudioListener.pause);
		Assert.Equal (1, Ads (screen));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void PoliceCarFollowsAndStopsShort ()
	{
		Play ("click play", "click level1", "click ok", "wait 2");
		Assert.InRange (Distance (), 4.7f, 5f);
		Play ("click play", "click level1", "click ok", "wait 2", "drive 0 -30", "wait 1");
		Assert.InRange (Distance (), 35 - 22f / 7 * 4 - 0.3f, 35 - 22f / 7 * 4 + 0.3f);
	}

	[Fact]
	public void PoliceCatchFailsTheLevel ()
	{
		Play ("click play", "click level1", "click ok", "enter police", "wait 1", "exit police");
		Assert.Equal (0, Start.Find ("car2").GetComponent<Image> ().fillAmount);
		string screen = Play ("click play", "click level1", "click ok", "enter police", "wait 3.5");
		Assert.False (Shown ("mainscreen") || Shown ("car2"));
		Assert.True (Shown ("levelfailed") && AudioListener.pause);
		Assert.Equal (1, Ads (screen));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void ParkingClearsTheLevel ()
	{
		// The car leaves the zone after three seconds, so the parking bar empties and five more
		// seconds outside do not clear the level.
		Play ("click play", "click level1", "click ok", "enter parking", "wait 3", "exit parking", "wait 5");
		Assert.Equal (0, Start.Find ("damagebar").GetComponent<Image> ().fillAmount);
		Assert.False (Shown ("levelcleared"));
		string screen = Play ("click play", "click level1", "click ok", "enter parking", "wait 4.1");
		Assert.True (Shown ("levelcleared"));
		Assert.False (Shown ("mainscreen"));
		Assert.Equal (0, Ads (screen));
		screen = Play ("click play", "click level1", "click ok", "enter parking", "wait 6.1");
		Assert.False (Shown ("timer") || Shown ("damagebar"));
		Assert.True (AudioListener.pause);
		Assert.Equal (1, Ads (screen));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void AdsShow ()
	{
		Assert.Equal (1, Ads (Play ("click play", "click level1", "click ads")));
		Assert.Equal (0, Ads (Play ("click play", "click level1", "click adsshow")));
		Assert.Equal (2, Ads (Play ("click play", "click level1", "click adsshow", "wait 0.02", "click adsshow", "wait 0.02")));
	}
}
