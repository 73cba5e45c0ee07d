/*
 * Resets the shared score and zoom flag, then reloads the current scene.
 */
using UnityEngine;

public class RestartGame : MonoBehaviour {
	public void restart()
	{
		GameVariables.points = 0;
		GameVariables.isZoom = false;
		Application.LoadLevel (Application.loadedLevel);
	}
}
