/*
 * Draws an on-screen joystick with IMGUI and turns touches into the four directional hold flags on
 * the player's InputControl. Each frame, every touch is routed by its phase to OnDown, OnMove or
 * OnUp. The thumb follows a finger that pressed it while the finger stays inside the background
 * rect. The thumb's overlap with four fixed zones around its rest position selects at most one
 * direction.
 */
using UnityEngine;

public enum TouchPosition { Top, Middle, Bottom, TopLeft, TopRight, MiddleLeft, MiddleRight, BottomLeft, BottomRight };

public class fps_joystick : MonoBehaviour {
	
	public Transform player;
	
	Rect bg_rect = new Rect (5f, 549f, 191f, 191f);
	Rect thumb_rect = new Rect (61f, 605f, 79f, 79f);
	public Texture2D tx_joybg;
	public Texture2D tx_joythum;
	
	gui_item joybg, joythumb;
	
	Rect thumb_rect1 = new Rect (61f, 605f, 79f, 79f);
	
	InputControl InputComponent;

	bool printMsgs = false;
	
	Rect left;
	Rect right;
	Rect up;
	Rect down;
	
	// Use this for initialization
	void Start () { InputComponent = player.GetComponent<InputControl>();  Init_gui_items();  }
	
	float oldTime;
	
	
	
	// Update is called once per frame
	void Update ()
	{
		// A time scale of 0 means paused, so no input is read and OnGUI draws nothing.
		if(Time.timeScale <= 0) { return; }
		checkInputTouches();
	}
	
	bool mIsmouseDown;
	
	void checkInputTouches()
	{
		for(int i=0; i < Input.touchCount; i++)
		{
			if(printMsgs) { print("Touch " + i + Input.GetTouch(i).phase.ToString()); }

			// Stationary touches also go to OnDown, so a held finger repeats it every frame.
			if(Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Stationary)
			{mIsmouseDown=true; OnDown(CommonMethods.ConvertToMousePoints(Input.GetTouch(i).position)); }
			else
			if(Input.GetTouch(i).phase == TouchPhase.Moved)
			{ OnMove(CommonMethods.ConvertToMousePoints(Input.GetTouch(i).position)); }
			else
			if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
			{mIsmouseDown=false; OnUp(CommonMethods.ConvertToMousePoints(Input.GetTouch(i).position)); }
		}
		
	}
	
	void OnDown(Vector3 pos)
	{
		if(joythumb.isPressed) { OnMove(joythumb.mRect.center); } // a held thumb keeps its way when another finger lifts
		if(joythumb.mRect.Contains(pos)) { joythumb.isPressed = true; }
	}

	void OnMove(Vector3 pos)
	{
		if(joythumb.isPressed) {

			if(joybg.mRect.Contains(pos))
			{
				// Centres the thumb on the pointer, e.g. a pointer at (120,620) puts the thumb's
				// corner at (80.5,580.5).
				pos.x -= joythumb.mRect.width/2;
				pos.y -= joythumb.mRect.height/2;
				
				// adjust thumb to pointer position
				joythumb.mRect.position = pos;
			}
		}
		
		// Zones are tested in the order up, right, down, left, and the first overlap wins, so a
		// diagonal thumb touching two zones reports only the earlier one.
		if(up.Overlaps(joythumb.mRect))
		{
			InputComponent.leftHold = InputComponent.rightHold = InputComponent.backHold = false;
			InputComponent.forwardHold = true;
			if(printMsgs) { print("forwardHold");}
		}
		else if(right.Overlaps(joythumb.mRect))
		{
			InputComponent.leftHold = InputComponent.backHold = InputComponent.forwardHold = false;
			InputComponent.rightHold = true;
			if(printMsgs) { print("rightHold"); }
		}
		else if(down.Overlaps(joythumb.mRect))
		{
			InputComponent.leftHold = InputComponent.rightHold = InputComponent.forwardHold = false;
			InputComponent.backHold = true;
			if(printMsgs) { print("backHold"); }
		}
		else if(left.Overlaps(joythumb.mRect))
		{
			InputComponent.rightHold = InputComponent.backHold = InputComponent.forwardHold = false;
			InputComponent.leftHold = true;
			if(printMsgs) { print("leftHold"); }
		}
		else { InputComponent.forwardHold = InputComponent.leftHold = InputComponent.rightHold = InputComponent.backHold = false; }
	}

	// OnTouchUp event
	public void OnUp (Vector3 pos) {
		// a finger still on the joystick keeps it held
		for(int i=0; i < Input.touchCount; i++) { if(Input.GetTouch(i).phase != TouchPhase.Ended && Input.GetTouch(i).phase != TouchPhase.Canceled && joybg.mRect.Contains(CommonMethods.ConvertToMousePoints(Input.GetTouch(i).position))) { return; } }
		// Reached only when no active touch remains inside the background rect; it clears all
		// directions and snaps the thumb back to its rest rect.
		InputComponent.leftHold = InputComponent.rightHold = InputComponent.backHold = InputComponent.forwardHold = false;
		joythumb.setRect(thumb_rect1);
		joythumb.isPressed = false;
		
		joybg.isPressed = joythumb.isPressed = false; // set all item ispressed to false
	}
	
	void OnGUI()
	{		
		if(Time.timeScale <= 0) { return; }
		DrawTexture(joybg);	DrawTexture(joythumb);
	}
	
	void DrawTexture(gui_item item)
	{
		GUI.DrawTexture(item.mRect, item.isPressed ? item.mTexturePressed : item.mTexture);
	}
	
	void Init_gui_items()
	{
		joybg = new gui_item(tx_joybg, tx_joybg, bg_rect, true);
		joythumb = new gui_item(tx_joythum, tx_joythum, thumb_rect, true);
		
		// Zones are computed once from the thumb's rest rect (61,605,79,79), each one thumb size
		// away: left at x -18, right at x 140, up at y 526 and down at y 684.
		left = new Rect(joythumb.mRect.x - joythumb.mRect.width, joythumb.mRect.y,joythumb.mRect.width,joythumb.mRect.height);
		right = new Rect(joythumb.mRect.x + joythumb.mRect.width, joythumb.mRect.y,joythumb.mRect.width,joythumb.mRect.height);
		up = new Rect(joythumb.mRect.x, joythumb.mRect.y - joythumb.mRect.height, joythumb.mRect.width,joythumb.mRect.height);
		down = new Rect(joythumb.mRect.x, joythumb.mRect.y + joythumb.mRect.height, joythumb.mRect.width,joythumb.mRect.height);
	}
}
