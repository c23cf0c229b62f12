/*
 * Spawns enemies in batches from four spawn areas and changes the mix of enemy kinds as the game
 * goes on. Start fixes the current mix, schedules Generate every 5 seconds and
 * UpdateEnemiesPercent every 10, both from 2 seconds in, and caches each area's bounds.
 * enemies_alive is shared with Enemy, which decrements it on each kill, and holds the number alive
 * under max_enemies_alive.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyManager : MonoBehaviour
{
	public static int enemies_alive;
	public static int max_enemies_alive = 4;
	public GameObject enemyGenerationAreaTop;
	public GameObject enemyGenerationAreaBottom;
	public GameObject enemyGenerationAreaLeft;
	public GameObject enemyGenerationAreaRight;
	public GameObject enemyGyro;
	public GameObject enemyCapsule;
	public GameObject enemyCube;
	public GameObject enemyTeleport;
	private float topAreaTopY;
	private float topAreaBottomY;
	private float topAreaLeftX;
	private float topAreaRightX;
	private float bottomAreaTopY;
	private float bottomAreaBottomY;
	private float bottomAreaLeftX;
	private float bottomAreaRightX;
	private RectOffset zoneT;
	private RectOffset zoneB;
	private RectOffset zoneL;
	private RectOffset zoneR;
	private int capsPercentLimit;
	private int cubePercentLimit;
	private int telePercentLimit;
	private int gyroPercentLimit;

	public virtual void Start()
	{
		UpdateEnemiesPercent();
		enemies_alive = 0;
		InvokeRepeating("Generate", 2, 5);
		InvokeRepeating("UpdateEnemiesPercent", 2, 10);
		zoneT = new RectOffset();
		zoneB = new RectOffset();
		zoneL = new RectOffset();
		zoneR = new RectOffset();
		// RectOffset holds each area's box in whole units: top is the minimum y, bottom the
		// maximum y, and left and right the x range.
		zoneT.top = (int) enemyGenerationAreaTop.renderer.bounds.min.y;
		zoneT.bottom = (int) enemyGenerationAreaTop.renderer.bounds.max.y;
		zoneT.left = (int) enemyGenerationAreaTop.renderer.bounds.min.x;
		zoneT.right = (int) enemyGenerationAreaTop.renderer.bounds.max.x;
		zoneB.top = (int) enemyGenerationAreaBottom.renderer.bounds.min.y;
		zoneB.bottom = (int) enemyGenerationAreaBottom.renderer.bounds.max.y;
		zoneB.left = (int) enemyGenerationAreaBottom.renderer.bounds.min.x;
		zoneB.right = (int) enemyGenerationAreaBottom.renderer.bounds.max.x;
		zoneL.top = (int) enemyGenerationAreaLeft.renderer.bounds.min.y;
		zoneL.bottom = (int) enemyGenerationAreaLeft.renderer.bounds.max.y;
		zoneL.left = (int) enemyGenerationAreaLeft.renderer.bounds.min.x;
		zoneL.right = (int) enemyGenerationAreaLeft.renderer.bounds.max.x;
		zoneR.top = (int) enemyGenerationAreaRight.renderer.bounds.min.y;
		zoneR.bottom = (int) enemyGenerationAreaRight.renderer.bounds.max.y;
		zoneR.left = (int) enemyGenerationAreaRight.renderer.bounds.min.x;
		zoneR.right = (int) enemyGenerationAreaRight.renderer.bounds.max.x;
	}

	public virtual void Generate()
	{
		if (Simulator.IsPlaying()) {
			// Batch size is 2 plus one per 100 of timerContinuous, but the loop stops once the
			// alive cap is reached.
			for (int i = 0; i < 2 + (int) (Simulator.timerContinuous / 100); i++) {
				if (enemies_alive < max_enemies_alive) {
					// The counter rises before the object exists, so the cap counts every spawn in
					// this batch.
					enemies_alive++;
					int type = UnityEngine.Random.Range(0, 100);
					GameObject enemyObj;

					// The limits are cumulative thresholds on a roll of 0 to 99. Gyros take
					// whatever passes all three.
					if (type < capsPercentLimit)
						enemyObj = enemyCapsule;
					else if (type < cubePercentLimit)
						enemyObj = enemyCube;
					else if (type < telePercentLimit)
						enemyObj = enemyTeleport;
					else
						enemyObj = enemyGyro;
				
					// Rolls 0 to 19: top gets 8 of 20, bottom 2, left 5 and right 5.
					int whichZone = UnityEngine.Random.Range(0, 20);
					Vector3 location;

					if (whichZone < 8) {
						// Integer Range excludes its max, so spawn points are whole units and
						// never on the maximum edge.
						location = new Vector3(UnityEngine.Random.Range(zoneT.left, zoneT.right), UnityEngine.Random.Range(zoneT.top, zoneT.bottom), 0);
						enemyObj = (GameObject) Instantiate(enemyObj, location, Quaternion.identity);
					} else if (whichZone < 10) {
						location = new Vector3(UnityEngine.Random.Range(zoneB.left, zoneB.right), UnityEngine.Random.Range(zoneB.top, zoneB.bottom), 0);
						enemyObj = (GameObject) Instantiate(enemyObj, location, Quaternion.identity);
					} else if (whichZone < 15) {
						location = new Vector3(UnityEngine.Random.Range(zoneL.left, zoneL.right), UnityEngine.Random.Range(zoneL.top, zoneL.bottom), 0);
						enemyObj = (GameObject) Instantiate(enemyObj, location, Quaternion.identity);
					} else {
						location = new Vector3(UnityEngine.Random.Range(zoneR.left, zoneR.right), UnityEngine.Random.Range(zoneR.top, zoneR.bottom), 0);
						enemyObj = (GameObject) Instantiate(enemyObj, location, Quaternion.identity);
					}
				} else {
					break;
				}
			}
		}
	}

	public virtual void UpdateEnemiesPercent()
	{
		float secs = (float) Simulator.timerContinuous;

		capsPercentLimit = 0;
		gyroPercentLimit = 0;
		cubePercentLimit = 0;
		telePercentLimit = 0;
		
		// A limit of 0 makes its check fail. So 30 to 50 seconds gives 70% capsules and 30% gyros,
		// 50 to 70 gives all gyros, and 90 to 110 gives all cubes.
		if (secs < 30)
			capsPercentLimit = 100;
		else if (secs < 50) {
			capsPercentLimit = 70;
			gyroPercentLimit = 100;
		} else if (secs < 70)
			gyroPercentLimit = 100;
		else if (secs < 90) {
			capsPercentLimit = 70;
			cubePercentLimit = 100;
		} else if (secs < 110)
			cubePercentLimit = 100;
		else if (secs < 140) {
			capsPercentLimit = 70;
			telePercentLimit = 100;
		} else if (secs < 200) {
			// Capsule and cube limits 0 here, so 60% teleporters first and the rest, 40%, gyros.
			gyroPercentLimit = 40;
			telePercentLimit = 60;
		} else if (secs < 250) {
			// 25% capsules and 25% cubes. With the teleporter limit at 0, the other 50% are gyros.
			capsPercentLimit = 25;
			cubePercentLimit = 50;
			gyroPercentLimit = 100;
		} else {
			// Past 250 seconds the four kinds are split evenly.
			capsPercentLimit = 25;
			cubePercentLimit = 50;
			telePercentLimit = 75;
			gyroPercentLimit = 100;
		}
	}
}
