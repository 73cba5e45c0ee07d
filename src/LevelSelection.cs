/*
 * Drives the stage picker. Left and right step GameVariables.levelNo through the entries and show
 * the matching images. Okey either opens a lock dialog or loads the chosen stage. Progress lives
 * in the UnlockedLevels PlayerPrefs key, which Start raises from 0 to 1 so the first entry is
 * open.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	public Image[] levels;
	public Image[] img;
	public Image loadImage;
	public Image locked;
	public Image lockDialog;
	public Image levelCompletion;
	public Button leftbtn;
	public Button rightbtn;
	public Button backbtn; 
	public Button selectbtn; 

	// Use this for initialization
	void Start () {
	   
		if (PlayerPrefs.GetInt ("UnlockedLevels") == 0) {
			PlayerPrefs.SetInt("UnlockedLevels", 1);
		}
		MoPubAds.showBanner ();
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.LEVELSELECTION);
	}
	
	// Update is called once per frame
	void Update () {
	
		// levelNo is zero-based here. With UnlockedLevels 3, entries 0 to 2 are open, and entry 3
		// gives 4 > 3, so the lock image shows.
		if (GameVariables.levelNo + 1 > PlayerPrefs.GetInt ("UnlockedLevels")) {
			locked.gameObject.SetActive(true);
		}
		else{
			locked.gameObject.SetActive(false);
		}
	}
	public void right ()
	{   
		// The bound of 9 means levels and img each need at least ten entries.
		if (GameVariables.levelNo < 9) {
			rightbtn.GetComponent<AudioSource> ().Play ();
			GameVariables.levelNo ++;
			levels [GameVariables.levelNo - 1].gameObject.SetActive (false);
			img [GameVariables.levelNo - 1].gameObject.SetActive (false);
			levels [GameVariables.levelNo].gameObject.SetActive (true);
			img [GameVariables.levelNo].gameObject.SetActive (true);
		}
	}
	public void left ()
	{
		if (GameVariables.levelNo > 0) {
			leftbtn.GetComponent<AudioSource> ().Play ();
			GameVariables.levelNo --;
			img [GameVariables.levelNo + 1].gameObject.SetActive (false);
			levels [GameVariables.levelNo + 1].gameObject.SetActive (false);
			img [GameVariables.levelNo].gameObject.SetActive (true);
			levels [GameVariables.levelNo].gameObject.SetActive (true);
		}
	}
	public void okey()
	{
		if (locked.isActiveAndEnabled) {
			leftbtn.enabled = false;
			rightbtn.enabled = false;
			backbtn.enabled = false;
			selectbtn.enabled = false;
			lockDialog.gameObject.SetActive (true);
		}
		else{
			loadImage.gameObject.SetActive(true);
			// Picker entry 0 loads scene 2, so entries 0 to 9 map to scenes 2 to 11. levelNo is
			// cleared because MainMenu.Start recomputes it from the scene index.
			int sceneIndex = GameVariables.levelNo + 2;
			GameVariables.levelNo = 0;
			Application.LoadLevel(sceneIndex);
			GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.LEVELLOAD);
		}
	}
	public void lockOkBtn()
	{
		lockDialog.gameObject.SetActive (false);
	
		   leftbtn.enabled = true;
			rightbtn.enabled = true;
			backbtn.enabled = true;
			selectbtn.enabled = true;
	}
}
