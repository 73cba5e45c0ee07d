/*
 * Handles the in-stage buttons: pause, resume, restart, exit, the objectives and rating dialogs,
 * and the win and loss screens. Most handlers play the pause button's sound and toggle
 * Time.timeScale and the touch, fire, zoom and pause inputs. They then reload the current scene or
 * load another one by build index. Start turns the scene index into GameVariables.levelNo. Ok and
 * the completion handlers compare that value with UnlockedLevels to unlock the next stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	public Image objectivesScreen;
	public Image pauseDialogue;
	public Image reviewImage;
	public Image loadImage;
	public Image objectiveImg;
	public Image levelCompletion;
	public Image gameOver;
	public Button fire;
	public Button zoom;
	public Button pausebtn;
	public Button backbtn;
	public Button reviewBtn;
	public GameObject touchPanel;
	// Use this for initialization
	void Start () {
	   
		// Inside a stage, levelNo is one-based: scene 2 gives 1 and scene 11 gives 10. That is why
		// it can be compared directly with UnlockedLevels.
		GameVariables.levelNo = Application.loadedLevel - 1;
		 MoPubAds.showBanner ();
		GameVariables.isZoom = false;
		if (pausebtn) {
			pausebtn.enabled = true;
		}		
		// Every third win that loads a stage through ok() shows the rating prompt first, with time
		// stopped and input off until no() or review() runs.
		// The stage picker has no prompt, so after Next from the last stage it waits for the next stage.
		if (GameVariables.reviewCount == 3 && reviewImage) {
			GameVariables.reviewCount = 0;
			Time.timeScale = 0;
			objectivesScreen.gameObject.SetActive(false);
			touchPanel.GetComponent<TouchInput>().enabled = false;
			fire.enabled = false;
			zoom.enabled = false;
			pausebtn.enabled = false;
			reviewImage.gameObject.SetActive(true);
		}
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.MAINMENU);
	}

	public void back ()
	{    
		pausebtn.GetComponent<AudioSource> ().Play ();
		if (pauseDialogue) {
			pauseDialogue.gameObject.SetActive (false);
		}
		// reset runs before leaving because Time.timeScale and the GameVariables fields are static
		// and survive the scene load. A pause left at timeScale 0 would carry into the next scene.
		reset ();
		GameVariables.reviewCount = 0;
		Application.LoadLevel (0);
		 MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
	}
	public void restart ()
	{   
		pausebtn.GetComponent<AudioSource> ().Play ();
		pauseDialogue.gameObject.SetActive(false);
		fire.enabled = true;
		zoom.enabled = true;
		reviewBtn.enabled = true;
		reset ();
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		Application.LoadLevel (Application.loadedLevel);
	}
	public void OnGameOverback ()
	{   
		pausebtn.GetComponent<AudioSource> ().Play ();
		if (pauseDialogue) {
			pauseDialogue.gameObject.SetActive (false);
		}
		reset ();
		GameVariables.reviewCount = 0;
		Application.LoadLevel (0);
	}
	public void OnGameOverrestart ()
	{
		pausebtn.GetComponent<AudioSource> ().Play ();
		pauseDialogue.gameObject.SetActive(false);
		fire.enabled = true;
		zoom.enabled = true;
		reviewBtn.enabled = true;
		reset ();
		Application.LoadLevel (Application.loadedLevel);
	}


	public void resume ()
	{
	   pausebtn.GetComponent<AudioSource> ().Play ();
		reviewBtn.enabled = true;
		touchPanel.GetComponent<TouchInput>().enabled = true;
		pausebtn.enabled = true;
		fire.GetComponent<Button>().enabled = true;
		zoom.GetComponent<Button>().enabled = true;
		Time.timeScale = 1;
		pauseDialogue.gameObject.SetActive (false);
	}

	public void pause()
	{
		pausebtn.GetComponent<AudioSource> ().Play ();
		reviewBtn.enabled = false;
		// A time scale of zero stops time-scaled movement and physics. Update still runs, with a
		// deltaTime of zero.
		Time.timeScale = 0;
		pausebtn.enabled = false;
		touchPanel.GetComponent<TouchInput>().enabled = false;
		fire.GetComponent<Button>().enabled = false;
		zoom.GetComponent<Button>().enabled = false;
		pauseDialogue.gameObject.SetActive(true);
	}

	public void next()
	{
		MoPubAds.hideBanner ();
		pausebtn.GetComponent<AudioSource> ().Play ();
		objectivesScreen.gameObject.SetActive (false);
		touchPanel.GetComponent<TouchInput>().enabled = true;
	}

	public void ok()
	{   
	    loadImage.gameObject.SetActive(true);
		pausebtn.GetComponent<AudioSource> ().Play ();
		fire.enabled = true;
		zoom.enabled = true;
		GameVariables.reviewCount++;
		// Unlocks only when the cleared stage is the newest open one. With UnlockedLevels 3,
		// winning scene 4 (levelNo 3) raises it to 4, while replaying scene 2 (levelNo 1) leaves
		// it unchanged.
		if( GameVariables.levelNo == PlayerPrefs.GetInt("UnlockedLevels")) {
			PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("UnlockedLevels")+1);
		}
		// points is cleared before the load so that LevelManager in the next stage does not start
		// with the old total. An old total could match the new stage's target at once, as 4 from
		// stage 1 would for stage 9.
		GameVariables.points = 0;
		// Scene 11 holds the last stage, so Next from it loads scene 1.
		if (Application.loadedLevel.Equals (11)) {
			Application.LoadLevel (1);
		} else {
			Application.LoadLevel (Application.loadedLevel + 1);
		}
	}
	private void reset(){
		GameVariables.isZoom = false;
		GameVariables.points = 0;
		GameVariables.levelNo = 0;
		touchPanel.GetComponent<TouchInput>().enabled = true;
		Time.timeScale = 1;
	}
	public void home()
	{   
		if (backbtn) {
			backbtn.GetComponent<AudioSource> ().Play ();
		}
		GameVariables.levelNo = 0;
		GameVariables.reviewCount = 0;
		
		Application.LoadLevel (0);
	}
	public void no()
	{
		pausebtn.GetComponent<AudioSource> ().Play ();
		reviewImage.gameObject.SetActive(false);
		Time.timeScale = 1;
		objectivesScreen.gameObject.SetActive (true);
		touchPanel.GetComponent<TouchInput>().enabled = true;
		fire.enabled = true;
		zoom.enabled = true;
		pausebtn.enabled = true;
	}

	public void review()
	{   
		pausebtn.GetComponent<AudioSource> ().Play ();
		AGameUtils.rateUsLink ();
		// Reuses no to close the prompt and restore time and input after opening the rating link.
		no();
	}

	public void ObjectiveReview()
	{
		pausebtn.GetComponent<AudioSource> ().Play ();
		reviewBtn.enabled = false;
		Time.timeScale = 0;
		pausebtn.enabled = false;
		touchPanel.GetComponent<TouchInput>().enabled = false;
		fire.GetComponent<Button>().enabled = false;
		zoom.GetComponent<Button>().enabled = false;
		objectiveImg.gameObject.SetActive(true);
	}

	public void close()
	{   
		reviewBtn.enabled = true;
		pausebtn.GetComponent<AudioSource> ().Play ();
		objectiveImg.gameObject.SetActive(false);
		Time.timeScale = 1;
		touchPanel.GetComponent<TouchInput>().enabled = true;
		fire.enabled = true;
		zoom.enabled = true;
		pausebtn.enabled = true;
	}
	public void onCompletionrestart()
	{  
		gameOver.gameObject.SetActive (false);
		pausebtn.GetComponent<AudioSource> ().Play ();
		// This check must come before reset, which zeroes levelNo and would break the comparison.
		if( GameVariables.levelNo == PlayerPrefs.GetInt("UnlockedLevels")) {
			PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("UnlockedLevels")+1);
		}
		levelCompletion.gameObject.SetActive(false);
		fire.enabled = true;
		zoom.enabled = true;
		reviewBtn.enabled = true;
		GameVariables.points = 0;
	    reset ();

		Application.LoadLevel (Application.loadedLevel);
	}
	public void onCompletionhome()
	{
		if (backbtn) {
			backbtn.GetComponent<AudioSource> ().Play ();
		}
		if( GameVariables.levelNo == PlayerPrefs.GetInt("UnlockedLevels")) {
			PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("UnlockedLevels")+1);
		}
		levelCompletion.gameObject.SetActive(false);
		gameOver.gameObject.SetActive (false);
		// levelNo is zeroed only after the unlock check, which needs the stage's value.
		GameVariables.levelNo = 0;
		GameVariables.points = 0;
		GameVariables.reviewCount = 0;
		Application.LoadLevel (0);
	}

}
