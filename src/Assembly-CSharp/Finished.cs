/*
 * When enabled, flags the level as finished for the in-game buttons and stops game time.
 */
using UnityEngine;

public class Finished : MonoBehaviour {

	void Start () {

	}
	
	void Update () {
	
	}
	
	void OnEnable()
	{
		ui_buttonsInGame.isFinish = true;
		Time.timeScale = 0;
	}

	void OnDisable(){
	}
}
