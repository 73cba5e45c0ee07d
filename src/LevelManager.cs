/*
 * Watches a stage's end conditions every frame and locks the controls once the stage is lost or
 * won. Update picks a branch by the loaded scene's name. Each branch compares the shared
 * GameVariables.bullets and GameVariables.points with that stage's target score; scenes with any
 * other name do nothing here. A loss shows the game-over image. A win shows the completion image
 * and hides the game-over one. Both outcomes force zoom on, switch off touch, fire, zoom and pause
 * input, and request ads. The counters are only read here, and MainMenu clears points before
 * another stage loads.
 */
using UnityEngine;
using UnityEngine.UI;



public class LevelManager : MonoBehaviour {

	public GameObject removeAds;
	/// <summary>
	/// Shown on a loss. The win branches also hide it, so if a loss frame is followed by a win, the
	/// completion view replaces the game-over view.
	/// </summary>
	public Image gameOver;
	public Image LevelComplete;
	/// <summary>
	/// Its TouchInput component is switched off at either outcome, which stops aiming input while
	/// the end image is up.
	/// </summary>
	public GameObject touchpanel;

	/// <summary>
	/// These Buttons have their component disabled, not their GameObject. They stay on screen but
	/// stop reacting to taps.
	/// </summary>
	public Button fire;
	public Button zoom;
	public Button pausebtn;
	bool showInterstitial = true;


	// Update is called once per frame
	void Update () {
	   
		// Scene names are compared as exact strings on every frame. A renamed scene falls through
		// every branch, and its stage is never ended by this method.
		if (Application.loadedLevelName == "BhLevel1") {
			// A loss means no bullets are left and the target has not been reached. A last shot
			// that lands points on exactly 4 makes this test false, since bullets 0 with points 4
			// fails the != check. The win branch below then runs instead.
			if (GameVariables.bullets == 0 && GameVariables.points != 4) {
				// isZoom is set before the zoom click handler is invoked, so the handler runs with
				// the flag already true. Update re-enters this block on every frame while the
				// condition holds, so each step here repeats every frame.
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				// Disabling the Button blocks taps only. The onClick.Invoke above calls the
				// listeners directly and keeps doing so on later frames.
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				pausebtn.enabled = false;
				fire.enabled = false;
				gameOver.gameObject.SetActive (true);
				MoPubAds.showBanner ();
				// The banner call repeats on every frame, but showInterstitial limits the interstitial to
				// one per scene load. The flag resets only when the scene reloads.
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
					
				}

			}

			
			// Only an exact match with the target counts as a win: with target 4, points 4 wins
			// and points 3 does not.
			if (GameVariables.points == 4 ) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				// Hiding gameOver here matters when the loss branch above has already shown it in
				// an earlier frame.
				LevelComplete.gameObject.SetActive (true);
				gameOver.gameObject.SetActive(false);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.showBanner ();
				// Uses the same flag as the loss branch, so a loss followed by a win in one scene
				// still requests only one interstitial.
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
			
			}
		}
		/////Best Hunters/////
		/////Level 2//////
		else if(Application.loadedLevelName == "BhLevel2")
		{
			// Stage 2 target is 5. For example, bullets 0 with points 4 is a loss, while points 5
			// is a win whatever the bullet count.
			if (GameVariables.bullets == 0 && GameVariables.points != 5) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive (true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.showBanner ();
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
				
			}
			
			
			if (GameVariables.points == 5 ) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive (true);
				gameOver.gameObject.SetActive(false);
				MoPubAds.showBanner ();
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
			}
		}
		//////Level 3/////
		else if(Application.loadedLevelName == "BhLevel3")
		{
			// Stage 3 uses the same target of 5 as stage 2.
			if (GameVariables.bullets == 0 && GameVariables.points != 5) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive (true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.showBanner ();
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
				
			}
			
			
			if (GameVariables.points == 5 ) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive (true);
				gameOver.gameObject.SetActive(false);
				MoPubAds.showBanner ();
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
			}
		}
		/////Level 4//////
		else if(Application.loadedLevelName == "BhLevel4")
		{
			// Stage 4 target is 8.
			if (GameVariables.bullets == 0 && GameVariables.points != 8) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive (true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.showBanner ();
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
				
			}
			
			
			if (GameVariables.points == 8 ) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive (true);
				gameOver.gameObject.SetActive(false);
				MoPubAds.showBanner ();
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
			}
		}
		///////Level 5//////
		else if(Application.loadedLevelName == "BhLevel5")
		{
			// Stage 5 target is 10. Here the banner request comes before pausebtn is disabled;
			// both finish in the same frame, so the order does not change the outcome.
			if (GameVariables.bullets == 0 && GameVariables.points != 10) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive (true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				MoPubAds.showBanner ();
				pausebtn.enabled = false;
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
			}

			
			if (GameVariables.points == 10 ) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.showBanner ();
				LevelComplete.gameObject.SetActive (true);
				gameOver.gameObject.SetActive(false);
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
			}
		}
		//////Level 6//////
		else if(Application.loadedLevelName == "BhLevel6")
		{
			// Stage 6 target is 10.
			if (GameVariables.bullets == 0 && GameVariables.points != 10) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive (true);
				MoPubAds.showBanner ();
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
			}

			
			if (GameVariables.points == 10 ) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive (true);
				MoPubAds.showBanner ();
				gameOver.gameObject.SetActive(false);
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
			}
		}
		///////Level 7//////
		else if(Application.loadedLevelName == "BhLevel7")
		{
			// Stage 7 target is 8.
			if (GameVariables.bullets == 0 && GameVariables.points != 8) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive (true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.showBanner ();
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
				
			}
			
			
			if (GameVariables.points ==8 ) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive (true);
				gameOver.gameObject.SetActive(false);
				MoPubAds.showBanner ();
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
			}
		}
		////////Level 8////////
		else if(Application.loadedLevelName == "BhLevel8")
		{
			// Stage 8 target is 7.
			if (GameVariables.bullets == 0 && GameVariables.points != 7) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive (true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.showBanner ();
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
				
			}
			
			
			if (GameVariables.points == 7) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive (true);
				gameOver.gameObject.SetActive(false);
				MoPubAds.showBanner ();
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
			}
		}
		/////Level 9//////
		else if(Application.loadedLevelName == "BhLevel9")
		{
			// Stage 9 target is 4, the same as stage 1.
			if (GameVariables.bullets == 0 && GameVariables.points != 4) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive (true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.showBanner ();
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}

			}
			
			
			if (GameVariables.points == 4 ) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive (true);
				gameOver.gameObject.SetActive(false);
				MoPubAds.showBanner ();
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
			}
		}
		///////Level 10//////
		else if(Application.loadedLevelName == "BhLevel10")
		{
			// Stage 10 target is 10. Changing any stage's target means editing both its loss test
			// and its win test, since the two must use the same number.
			if (GameVariables.bullets == 0 && GameVariables.points != 10) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive (true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.showBanner ();
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
				
			}
			
			
			if (GameVariables.points == 10) {
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false; 
				LevelComplete.gameObject.SetActive (true);
				MoPubAds.showBanner ();
				gameOver.gameObject.SetActive(false);
				if(showInterstitial)
				{
					MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
					showInterstitial = false;
				}
			}
		}

	}
	
	
}
