/*
 * Sets a per-level bullet count at start, then each frame casts a ray from one unit ahead of the
 * main camera along its view and shows the red marker while it strikes a bird-tagged collider. The
 * public fire method acts on the hit left by the latest Update, so a shot targets whatever the ray
 * saw on the last frame. A shot plays sound and animation, spends a shared bullet, and starts a
 * coroutine that blocks further shots until the reload finishes. On a bird it stops its waypoint
 * movement, plays its death, awards a point by the level's rule and retags it BirdDead, so later
 * shots skip it.
 */
using UnityEngine;
using System.Collections;

public class Fire : MonoBehaviour {

	/// <summary>
	/// Written by Update and read by fire; on a miss the raycast leaves its collider null.
	/// </summary>
	private RaycastHit hit;
	public Animator gunAnimator;
	public GameObject white;
	public GameObject red;
	public GameObject zoomImage;
	public AudioClip gunFire;
	public AudioClip reload;
	public GameObject muzzle;
	/// <summary>
	/// False from a shot until waitForAnimation ends, which gates fire.
	/// </summary>
	private bool ableToShoot=true;

	// Use this for initialization
	void Start () {
		// Level indices with no branch here leave bullets at whatever value the static field
		// already held.
		if(Application.loadedLevel.Equals(2))
		{
			GameVariables.bullets=7;
		}
		if(Application.loadedLevel.Equals(3))
		{
			GameVariables.bullets=7;
		}
		if(Application.loadedLevel.Equals(4))
		{
			GameVariables.bullets=7;
		}
		if(Application.loadedLevel.Equals(5))
		{
			GameVariables.bullets=10;
		}
		if(Application.loadedLevel.Equals(6))
		{
			GameVariables.bullets=11;
		}
		if(Application.loadedLevel.Equals(7))
		{
			GameVariables.bullets=11;
		}
		if(Application.loadedLevel.Equals(8))
		{
			GameVariables.bullets=8;
		}
		if(Application.loadedLevel.Equals(9))
		{
			GameVariables.bullets=8;
		}
		if(Application.loadedLevel.Equals(10))
		{
			GameVariables.bullets=4;
		}
		if(Application.loadedLevel.Equals(11))
		{
			GameVariables.bullets=10;
		}
	}

	/// <summary>
	/// Lockout lasts 3.09 seconds plus the gunfire clip; a 0.5 second clip keeps shooting blocked
	/// for 3.59 seconds.
	/// </summary>
	IEnumerator waitForAnimation()
	{
		ableToShoot=false;
		// Zoom is dropped for the recoil and restored only if isZoom is still set when the wait
		// ends.
		if(GameVariables.isZoom)
		{
			zoomImage.SetActive(false);
			Camera.main.fieldOfView=60;
		}
		yield return new WaitForSeconds (.09f);
		muzzle.SetActive(false);
		yield return new WaitForSeconds (gunFire.length+1);
		GetComponent<AudioSource>().PlayOneShot(reload);
		yield return new WaitForSeconds (1f);
		GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds (1f);
		if(GameVariables.isZoom)
		{
			zoomImage.SetActive(true);
			Camera.main.fieldOfView=20;
		}
		ableToShoot=true;
	}
	// Update is called once per frame
	void Update () {

		// Starting one unit ahead skips colliders within that unit of the camera.
		Vector3 rayOrigin = Camera.main.transform.position +Camera.main.transform.forward ;
		Physics.Raycast(rayOrigin,Camera.main.transform.forward, out hit, Mathf.Infinity);
		
		if(hit.collider)
		{
			if(hit.collider.tag=="BirdFlying" || hit.collider.tag=="BirdOnGround" || hit.collider.tag=="ScareBird"  || hit.collider.tag=="ScaredBirdOnMove")
			{
				red.SetActive(true);
			}
			else
			{
				red.SetActive(false);
			}
		}
		else
		{
			red.SetActive(false);
		}
	}

	public void fire()
	{
		if(ableToShoot)
		{
			GetComponent<AudioSource>().PlayOneShot(gunFire);
			// Restarts the clip at 30 percent of its length, so repeated shots replay it.
			gunAnimator.Play("Take 001",-1,0.3f);
			muzzle.SetActive(true);
			GameVariables.bullets--;
			StartCoroutine(waitForAnimation());
			if(hit.collider)
			{
				// Each pass converts the first child still named ScareBird; renaming it lets a
				// later pass find the next one.
				if(hit.collider.transform.childCount>2)
				{
					for(int i=0;i<hit.collider.transform.childCount;i++)
					{
						if(hit.collider.transform.Find("ScareBird"))
						{
						
							GameObject obj=hit.collider.transform.Find("ScareBird").gameObject;
							if(obj.GetComponent<Animator>())
							{
								obj.GetComponent<Animator>().Play("take_off");
							}	
							if(obj.GetComponent<Way_Points>())
							{
								obj.GetComponent<Way_Points>().enabled=true;
							}
							
							obj.tag="ScaredBirdOnMove";
							obj.name="ScaredBirdOnMove";
						}
					}
				}
				if(hit.collider.tag=="BirdFlying" || hit.collider.tag=="BirdOnGround" || hit.collider.tag=="ScareBird" || hit.collider.tag=="ScaredBirdOnMove")
				{
					// A Rigidbody lets a flying bird fall once its waypoint movement is disabled
					// below.
					if(hit.collider.tag=="BirdFlying" || hit.collider.tag=="ScaredBirdOnMove")
					{
						if(!hit.collider.GetComponent<Rigidbody>())
						{
							hit.collider.gameObject.AddComponent<Rigidbody>();
						}
					}
					if(hit.collider.gameObject.GetComponent<Way_Points>())
					{
						hit.collider.gameObject.GetComponent<Way_Points>().enabled=false;
					}
					if(hit.collider.name=="Pigeon" || hit.collider.name=="Seagull" || hit.collider.name=="Sparrow" || hit.collider.name=="Crow" || hit.collider.name=="Vulture")
					{
						hit.collider.GetComponent<Animation>().enabled=false;
						// The vertical force scales with the shooter's height: at y of 2 it pushes
						// down by 60.
						hit.collider.GetComponent<Rigidbody>().AddForce(Camera.main.transform.forward*1500);
						hit.collider.GetComponent<Rigidbody>().AddForce(0,transform.position.y*-30 ,0);
						// With its collider off, the ray no longer hits the body, so the marker
						// clears.
						hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
					}
					if(hit.collider.GetComponent<AudioSource>())
					{
						hit.collider.GetComponent<AudioSource>().Play();
					}
					if(hit.collider.GetComponent<Animator>())
					{
						hit.collider.GetComponent<Animator>().Play("death");
					}
					// Levels 2, 3, 7, 9 and 10 score only the listed names, levels 4, 5, 6, 8 and
					// 11 score any bird, and other levels never score.
					if(Application.loadedLevel.Equals(2))
					{
						if(hit.collider.name=="Duck" || hit.collider.name=="Crow" ||hit.collider.name=="ScareBird" ||hit.collider.name=="ScaredBirdOnMove")
						{
							if(hit.collider.gameObject.tag!="BirdDead")
							{
								GameVariables.points++;
							}
						}
					}
					else if(Application.loadedLevel.Equals(3))
					{
						if(hit.collider.name=="Seagull" || hit.collider.name=="Crow")
						{
							if(hit.collider.gameObject.tag!="BirdDead")
							{
								GameVariables.points++;
							}
						}
					}
					else if(Application.loadedLevel.Equals(7))
					{
						if(hit.collider.name=="Seagull" || hit.collider.name=="Pigeon")
						{
						if(hit.collider.gameObject.tag!="BirdDead")
						{
							GameVariables.points++;
						}
						}
					}
					else if(Application.loadedLevel.Equals(9))
					{
						if(hit.collider.name=="Sparrow" )
						{
							if(hit.collider.gameObject.tag!="BirdDead")
							{
								GameVariables.points++;
							}
						}
					}
					else if(Application.loadedLevel.Equals(10))
					{
						if(hit.collider.name=="Vulture" )
						{
							if(hit.collider.gameObject.tag!="BirdDead")
							{
								GameVariables.points++;
							}
						}
					}
					else if(Application.loadedLevel.Equals(4)|| Application.loadedLevel.Equals(5)|| 
						Application.loadedLevel.Equals(6)|| Application.loadedLevel.Equals(8)|| 
						Application.loadedLevel.Equals(11))
					{
						if(hit.collider.gameObject.tag!="BirdDead")
						{
							GameVariables.points++;
						}
					}
					// Once retagged, the tag checks in Update and fire no longer match, so the
					// bird can't score twice.
					hit.collider.gameObject.tag = "BirdDead";
					hit.collider.gameObject.name="BirdDead";
				}	
			}
		}
	}
}
