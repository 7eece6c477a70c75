/*
 * Runs one level. Start sizes the enemy count, time limit and starting ammo from the saved level.
 * Each frame the script watches for a win, a timeout or empty ammo, and it reports the outcome by
 * broadcasting a GameState message to receverObj. Start resets the static flags because static
 * fields keep their values across scene loads.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public GameObject receverObj;
	public GameObject playerObj;
	public GameObject[] PlayerPos;
	
	public static int totalEnemies = 20;
	public static int enemyCount;
	public static int ClipSize = 10;
	public static int AmmoPack = 90;
	public static int enemyOnMap = 0;
    public static bool isFinish = false;
    public static bool isOver = false;
	public static bool isPlaying = true;
	public static int bulletsHit = 0;
	public static int bulletsFire = 0;
	public static int Clip;
	public static int timeLeft;
	public float timeDuration ;
	public float startTime ;
    public static bool isPaused = false;
	public static bool ammoLoaded = false;

// Use this for initialization
	void Start ()
	{
		// Must run first, because totalEnemies below is derived from the freshly loaded
		// GameData.currentLevel.
		GameData.loadData();
		
    	isFinish = false;
    	isOver = false;
		isPlaying = true;
        isPaused = false;
		ammoLoaded = false;
		enemyOnMap = 0;
		
		// Level 1 gives 5 enemies and 100 seconds, and AmmoPack (int)8.5 = 8 is below ClipSize 10,
		// so Clip takes all 8 and AmmoPack becomes 0. Level 4 gives 11 enemies and 18 rounds, so
		// Clip is 10 and AmmoPack 8.
		totalEnemies = GameData.currentLevel*2 + 3;
        enemyCount = totalEnemies;
        startTime = Time.time;
        timeDuration = totalEnemies * 20f;
		
        timeLeft = 0;

		//Clip Calculations
		
		AmmoPack = (int)(enemyCount*1.7f);
		if(AmmoPack >= ClipSize){ AmmoPack -= ClipSize; Clip = ClipSize; }
		else if( AmmoPack < ClipSize) { Clip = AmmoPack; AmmoPack=0; }
	}
	
    void OnGUI()
    {
		if(!isPlaying) { return; }
		
        // Replaces the Start value with seconds since level load plus one, so the countdown ends
        // one second early.
        startTime = Time.timeSinceLevelLoad + 1;
        
        if(startTime >= timeDuration)
        {
            if(!isFinish && !isOver)
            {
                isOver = true;
                LaunchOver();
            }
        }
        else
            if(!isFinish) { timeLeft = (int)(timeDuration - startTime); }
    }
	
	// Update is called once per frame
	void Update ()
	{
		if(!isPlaying) { return; }
		
        if(!isFinish)
        {
            if(!isOver && enemyCount <= 0)
            {
                isFinish = true;
                // The win is delayed 3 s, and setting isFinish first stops both this branch and
                // the timeout in OnGUI from firing again.
                Invoke("LaunchFinish", 3f);
            }
			
			else if(!isOver && (AmmoPack + Clip <= 0))
			{
			   isOver = true;
                Invoke("LaunchOver", 3f);
			}
        }
	}

    void LaunchFinish()
    {
        GameData.setLevel(GameData.currentLevel + 1);
        
        receverObj.BroadcastMessage("GameState", GUIManager.GameStates.COMPLETE, SendMessageOptions.DontRequireReceiver);
		isPlaying = false;
    }

    void LaunchOver()
    {
        receverObj.BroadcastMessage("GameState", GUIManager.GameStates.FAILED, SendMessageOptions.DontRequireReceiver);
		isPlaying = false;
    }


}
