/*
 * Runs the main menu. Awake sets up a bottom banner and preloads two interstitials, and Start
 * initializes analytics and shows the banner. Each button handler plays its button's sound before
 * acting. Escape pauses time, disables the menu buttons and shows the exit panel. noResume
 * reverses each of those changes, and yesExit quits.
 */
using UnityEngine;
using UnityEngine.UI;
public class MainMenuScene : MonoBehaviour {
	public Image exitScreen;
	public Button moreApps,play,no,yes;
	public GameObject panel,noSound,removeAds;
	void Awake()
	{
		MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.BOTTOM_CENTER);
		MoPubAds.loadAd (MoPubAds._interstitialOnStartId);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}
	void Start () {
		AGameUtils.initAnalytics();
		MoPubAds.showBanner();
	}

	public void Play()
	{
		play.GetComponent<AudioSource>().Play ();
		MoPubAds.showAd (MoPubAds._interstitialOnStartId);
		// Shows the interstitial preloaded in Awake, then loads build scene index 1.
		Application.LoadLevel (1);
	}

	public void MoreGames()
	{
		AGameUtils.moreAppsLink();
		moreApps.GetComponent<AudioSource>().Play ();
	}
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			gameObject.GetComponent<AudioSource> ().enabled = false;
			Time.timeScale = 0f;
			panel.SetActive(true);	
			moreApps.enabled=false;
			play.enabled=false;
			exitScreen.gameObject.SetActive (true);
			MoPubAds.showAd (MoPubAds._interstitialOnStartId);
		}
		// This is checked every frame, so the remove-ads object hides as soon as the pref becomes
		// 1, even during the same session.
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs, 0) == 1 && removeAds.activeInHierarchy)
		{
			removeAds.SetActive(false);
		}
	}

	public void noResume()
	{
		noSound.GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1f;
		panel.SetActive(false);	
		moreApps.enabled=true;
		play.enabled=true;
		exitScreen.gameObject.SetActive (false);
		gameObject.GetComponent<AudioSource> ().enabled = true;
	}
	public void yesExit()
	{
		yes.GetComponent<AudioSource> ().Play ();
		Application.Quit ();
	}
}
