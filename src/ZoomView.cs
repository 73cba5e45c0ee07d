/*
 * Each call flips the shared zoom flag. Zoomed shows the zoom image at 20° field of view; unzoomed
 * restores the rifle and the white and red markers at 60°.
 */
using UnityEngine;

public class ZoomView : MonoBehaviour {
	public Camera cam;
	public GameObject rifle,zoomImage,white,red;
	public void zoom()
	{		
		if(!GameVariables.isZoom)		
			GameVariables.isZoom=true;
		else
			GameVariables.isZoom=false;

			if(GameVariables.isZoom)
			{
				zoomImage.SetActive(true);
				white.SetActive(false);
				red.SetActive(false);
				cam.fieldOfView=20;

			}
			else
			{
				rifle.SetActive(true);
				zoomImage.SetActive(false);
				white.SetActive(true);
				red.SetActive(true);
				cam.fieldOfView=60;
			}
	}
}
