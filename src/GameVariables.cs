/*
 * Static fields hold score, zoom, ammunition and level progress across scene loads.
 */
using UnityEngine;

public static class GameVariables {
	public static int points=0;
	public static bool isZoom ;
	public static int bullets ;
	public static int levelNo; 
	public static int reviewCount;
	public static string unlockedLevels;
}
