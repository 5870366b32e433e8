/*
 * Static level, servbot goal, time limit and final time shared between scripts.
 */
using UnityEngine;

public class SG: MonoBehaviour {
	
	public static string finalTime;
	public static int allServbots=10;
	public static int level=1;
	public static int firstHit;
	public static int maxTime=900;
}
