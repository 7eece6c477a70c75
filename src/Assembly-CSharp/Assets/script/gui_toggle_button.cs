using UnityEngine;

/// <summary>
/// toggles the two buttons one on and one off
/// </summary>
public class gui_toggle_button : gui_button
{
	#region members	

	public ButtonClickEventListner1 mOnClick;

	#endregion	 

	#region Listners
	
	/**
	 * provides call back for on click
	 */
	public interface ButtonClickEventListner1
	{
		void onClick (string buttonName);
	}
	
	#endregion

	#region Constructor

	public gui_toggle_button (Texture2D text, Texture2D textPress, Rect rec, string name, ButtonClickEventListner1 listner, bool clickable)
	{
		isClickable = clickable;
		mName = name;
		mOnClick = listner;
		mTexture = text;
		mTexturePressed = textPress;
		mRect = rec;
		isPressed = false;

		CommonMethods.scaleRect (ref	mRect);
	}
	#endregion

	#region UDPATE TOUCHES	
	
	/// <summary>
	/// clears both down and up events since only on method is required
	/// </summary>
	/// <param name="pos">Position.</param>
	protected override void OnDown (Vector3 pos)
	{		
	} 
	
	//toggles the state on up based on check collision
	protected override void OnUp (Vector3 pos)
	{
		if (this.mRect.Contains (pos)) {
			this.isPressed = !this.isPressed;						
			if (this.mOnClick != null) {
				this.mOnClick.onClick (mName);
			}
		}
	}




	public override void checkInputTouches ()
	{
		if (!this.isClickable)
			return;	
		for (int i = 0; i < Input.touchCount; ++i) {		
			//TouchPhase state
			if (Input.GetTouch (i).phase == TouchPhase.Began || Input.GetTouch (i).phase == TouchPhase.Stationary) {
				mIsmouseDown = true;
				OnDown (CommonMethods.ConvertToMousePoints (Input.GetTouch (i).position));
			} else	if (Input.GetTouch (i).phase == TouchPhase.Ended) {
				mIsmouseDown = false;
				OnUp (CommonMethods.ConvertToMousePoints (Input.GetTouch (i).position));
			}
		}
	}


	#endregion
	 
}
