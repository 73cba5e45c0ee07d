/*
 * Writes GameVariables.bullets, after a colon, into this object's Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class remainingBullets : MonoBehaviour {
	void Update()
	{
		gameObject.GetComponent<Text> ().text=":  "+GameVariables.bullets;
	}
}
