/*
 * Spawns enemies from FixedUpdate one wave at a time: each wave waits yieldTime seconds in a
 * coroutine, then places a random prefab at a random spawn point. No wave starts while five are
 * counted, while one is pending or while time is paused. OnEnable resets the level's enemy total
 * and publishes it to GameManager.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

using System;

public class EnemySpawner : MonoBehaviour
{
	
	public Transform[] spawnPoints;
	
	public GameObject[] enemyPrefabs;

	public AutoWayPoint[] wapoints;
	
	public int totalEnemies = 20;
	private int yieldTime = 3;
	private int enemiesToSpawnAtTheSameTime = 1;
	public static int currentEnemys=0;
	private AI AIComponent;
	private int currentLevel;
	private bool wait=false;
	
	void Start ()
	{
	 

	}

	void OnEnable(){

       reset ();
	}
	
	void FixedUpdate ()
	{
		Spawn ();
	}
	
	void Spawn ()
	{
		if(wait || currentEnemys>=5 || Time.timeScale<=0){
			return;
		}
		if (totalEnemies > 0)
		{ 
			wait=true;
			StartCoroutine( delay());
		}
	}

	IEnumerator delay(){
		yield return new WaitForSeconds(yieldTime);
		
		for(int i=0;i<enemiesToSpawnAtTheSameTime;i++){
			//Choose an item from a list at random.
			int rand=UnityEngine.Random.Range (0, enemyPrefabs.Length);
			GameObject enemy = enemyPrefabs[rand];
			Transform spawnPoint = spawnPoints[UnityEngine.Random.Range (0, spawnPoints.Length)];
			AIComponent = enemy.transform.GetComponent<AI>();
			// The waypoint shares the prefab's index, so wapoints needs at least as many entries
			// as enemyPrefabs; it is set on the prefab itself, so the new clone carries it.
			AIComponent.firstWayPoint = wapoints[rand];
			//Instantiate the game object at the random trans position
			Instantiate (enemy, spawnPoint.position, spawnPoint.rotation);
		}
		currentEnemys++;
		totalEnemies--;
		wait=false;
	}

	private void reset(){
		this.currentLevel = GameData.getLevel ();
		// Level 10 gives ceil(3.23) = 4, so 7 enemies; level 0 gives 3.
		this.totalEnemies=(int)(3+System.Math.Ceiling(currentLevel*0.3233333333333333));
		currentEnemys=0;
		wait=false;
		GameManager.enemyCount = this.totalEnemies;
		GameManager.isFinish = false;
	}
	
}
