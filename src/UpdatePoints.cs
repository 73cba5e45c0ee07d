/*
 * Copies GameVariables.points into a UI text every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class UpdatePoints : MonoBehaviour {
	public Text updatePoints;
	void Update()
	{
		updatePoints.text = "" + GameVariables.points;
	}
}
