/*
 * On Awake, counts bottle-tagged objects and publishes statics: that count, bullets as count plus
 * spares, and the time limit.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public static float givetime;
	public static int noOfBottle;
	public static int noOfBullets;
	public float levelTime = 15;
	public int spareBullets = 2;

	void Awake () {
		noOfBottle = GameObject.FindGameObjectsWithTag ("bottle").Length;
		noOfBullets = noOfBottle + spareBullets;
		givetime = levelTime;
	}
}
