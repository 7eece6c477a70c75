// Stand-in for the first-person-shooter asset that the game was written against: only the
// members that the game's scripts use (the player's input flags and health, the camera's player,
// the enemies' first waypoint).
using UnityEngine;

public class InputControl : MonoBehaviour {
	public bool forwardHold;
	public bool backHold;
	public bool leftHold;
	public bool rightHold;
	public bool fireHold;
	public bool zoomHold;
	public bool useHold;
	public bool reloadPress;
	public bool selectNextPress;
	public bool jumpPress;
	public bool pausePress;
}

public class FPSPlayer : MonoBehaviour {
	public float hitPoints = 100.0f;
	public float maximumHitPoints = 100.0f;
	public float thirstPoints;
	public float hungerPoints;
	public bool usePlayerThirst = true;
	public bool usePlayerHunger = true;

	public void HealPlayer(float healthPoints)
	{
		hitPoints = System.Math.Min(hitPoints + healthPoints, maximumHitPoints);
	}

	public void UpdateThirst(float thirstAmount)
	{
		thirstPoints += thirstAmount;
	}

	public void UpdateHunger(float hungerAmount)
	{
		hungerPoints += hungerAmount;
	}
}

public class CameraKick : MonoBehaviour {
	public GameObject playerObj;
}

public class AI : MonoBehaviour {
	public AutoWayPoint firstWayPoint;
}

public class AutoWayPoint : MonoBehaviour {
}
