using UnityEngine;
 
/// <summary>
/// handle the position and touch mechanics of buttons
/// </summary>
public class gui_button
{
	#region members
	
	public Texture2D mTexture;
	public Texture2D mTexturePressed;
	public Rect mRect;
	public bool isPressed;
	public bool isDisabled;
	
 
	
	/// <summary>
	/// Passed to the listener so one listener can tell its buttons apart.
	/// </summary>
	protected string mName = string.Empty;
	
	protected ButtonClickEventListner mListener;
	
	protected bool isClickable;
	protected bool mIsmouseDown;
	
	#endregion
	
	/**
	 * provides call back for on click
	 */
	#region Listners
	
	public interface ButtonClickEventListner
	{
		void onClick (string buttonName);
	}
	
	#endregion
	
	#region constructors
	
	public gui_button ()
	{
	}

	/// <summary>
	/// rec is in reference units and is scaled once here; assigning mRect later skips that scaling.
	/// </summary>
	public gui_button (Texture2D text, Texture2D textPress, Rect rec, string name, ButtonClickEventListner listner, bool clickable)
	{
		isClickable = clickable;
		mName = name;
		mListener = listner;
		mTexture = text;
		mTexturePressed = textPress;
		mRect = rec;
		isPressed = false;
		this.isDisabled = false;
		CommonMethods.scaleRect (ref	mRect);
	}
	
	public gui_button (Texture2D text, Rect rec, string name)
		
	{
		isClickable = false; 
		mName = name;
		mTexture = text;
	 
		mRect = rec;
		isPressed = false;
		this.isDisabled = false;
		CommonMethods.scaleRect (ref	mRect);
	}

	/// <summary>
	/// Not clickable. With isLocked true it draws text, otherwise textLocked.
	/// </summary>
	public gui_button (Texture2D text, Texture2D textLocked, Rect rec, string name,bool isLocked)
		
	{
		isClickable = false; 
		mName = name;
		mTexture = textLocked;
		
		mTexturePressed = text;
		mRect = rec;
		isPressed = isLocked;
		this.isDisabled = false;
		CommonMethods.scaleRect (ref	mRect);
	}
	#endregion
	 
	
	///draws the teture on the given render rect 
	public void DrawTexture ()
	{
		if(!this.isDisabled)
		GUI.DrawTexture (mRect, this.isPressed ? mTexturePressed : mTexture);
	}
	
	
	/// <summary>
	/// A press needs the touch to begin or rest inside mRect. A click also needs a release inside
	/// mRect while still pressed.
	/// </summary>
	public virtual void checkInputTouches ()
	{		  
		if (!this.isClickable)
			return;	
		if(this.isDisabled)	
			return;
		for (int i = 0; i < Input.touchCount; ++i) {		
			//TouchPhase state
	 		if (Input.GetTouch (i).phase == TouchPhase.Began || Input.GetTouch (i).phase == TouchPhase.Stationary) {
				mIsmouseDown = true;
					// mRect is in GUI space, so touch positions are flipped before the test.
					OnDown (CommonMethods.ConvertToMousePoints (Input.GetTouch (i).position));
			} else	if (Input.GetTouch (i).phase == TouchPhase.Ended) {
				mIsmouseDown = false;
				OnUp (CommonMethods.ConvertToMousePoints (Input.GetTouch (i).position));
			}
		}		 
	}


 
    //called when on touch is down 
	//checks  for the rect collision
	protected virtual void OnDown (Vector3 pos)
	{
		checkItemMouseDown (this,pos);
	}
	
	//called when on touch is moved
	//controls the on moove call
	protected void OnMove (Vector3 pos)
	{
	 
	}
	
	 
	
  	//called when on touch is up
	//controls the on button for the click event
	protected virtual void OnUp (Vector3 pos)
	{
		if (checkItemMouseUp(this,pos)) {
			if (mListener != null) {
				mListener.onClick (mName);
			}
		}
	}
	
	//main logic behind checking if teh touch is within the range of the element
	//called on OnDown 
	protected void checkItemMouseDown (gui_button item, Vector3 pos)
	{
		if (item.mRect.Contains (pos)) 
		{
			item.isPressed = true;
		}
	}
	
	//checks if the touch is with the range of the given item and return a boolean
	protected bool checkItemMouseUp (gui_button item, Vector3 pos)
	{
		// Clears isPressed, so one press yields at most one click.
		if (item.isPressed && item.mRect.Contains (pos)) {
			item.isPressed = false;			
			return true;
		}
		return false;	
	}
	
	
	

}
