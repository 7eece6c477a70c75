/*
 * Holds a normal and a pressed texture with a screen rect given in 1280-wide reference pixels; the
 * plain constructor scales height against 720, while the flagged constructor and setRect scale it
 * against 800.
 */
using UnityEngine;
 

/// <summary>
/// Gui item.
/// </summary>
public class gui_item
{
    #region members

    public Texture2D mTexture;
    public Texture2D mTexturePressed;
    public Rect mRect;
    public bool isPressed;

    #endregion

    #region Constructer

    public gui_item(Texture2D text, Texture2D textPress, Rect rec)
    {
        mTexture = text;
        mTexturePressed = textPress;
        mRect = rec;
        isPressed = false;
        CommonMethods.scaleRect(ref	mRect);
    }
    
    public gui_item(Texture2D text, Texture2D textPress, Rect rec, bool largeScreenDimens)
    {
    	mTexture = text;
    	mTexturePressed = textPress;
    	mRect = rec;
    	isPressed = false;
    	CommonMethods.scaleRect(ref	mRect,largeScreenDimens);
    }

    #endregion

	/// <summary>
	/// Sets the rect.
	/// </summary>
	/// <param name="r">The rect.</param>
    public void setRect(Rect r)
    {
        this.mRect.width = r.width;
        this.mRect.height = r.height;
        this.mRect.x = r.x;
        this.mRect.y = r.y;
        // For example, Rect(10, 20, 100, 80) on a 1920x1080 screen becomes x 15, y 27, width 150,
        // height 108.
        CommonMethods.scaleRect(ref	mRect, true);
    }
}
