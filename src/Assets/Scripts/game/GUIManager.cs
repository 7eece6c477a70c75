using UnityEngine;

public class GUIManager : MonoBehaviour {

	public enum GameStates { COMPLETE, FAILED }

	public GameObject FinishedInstance;
	public GameObject OverInstance;

	// GameManager broadcasts the end of the level here
	void GameState(GameStates state)
	{
		if(state == GameStates.COMPLETE){
			FinishedInstance.SetActive(true);
		}else if(state == GameStates.FAILED){
			OverInstance.SetActive(true);
		}
	}
}
