/*
 * When enabled, flags game over for the in-game buttons and stops game time.
 */
using UnityEngine;

public class Over : MonoBehaviour {

	void Start () {

	}
	
	void Update () {
	
	}
	
	void OnEnable()
	{
		ui_buttonsInGame.isOver = true;
		Time.timeScale = 0;
    }

	void OnDisable(){
	}
}
