/*
 * Holds six textures and one screen rectangle, and draws one texture into that rectangle chosen by
 * an integer state from 0 to 5. The parameterized constructor scales the rectangle once through
 * CommonMethods.scaleRect. DrawTexture uses GUI.DrawTexture, so it has to be called during an
 * OnGUI pass.
 */
using UnityEngine;

/// <summary>
/// render the bars
/// </summary>
public class gui_bar
{
	#region members

	public Texture2D mTexture0;
	public Texture2D mTexture1;
	public Texture2D mTexture2;
	public Texture2D mTexture3;
	public Texture2D mTexture4;
	public Texture2D mTexture5;
	public Rect mRect;

	protected string mName = string.Empty;

	#endregion
	#region Constructer

	/// <summary>
	/// Leaves every texture null and mRect at its default value, with no scaling applied.
	/// </summary>
	public gui_bar ()
	{
	}

	public gui_bar (Texture2D text0, Texture2D text1, Texture2D text2, Texture2D text3, Texture2D text4, Texture2D text5, Rect rec, string name)
	{
		mName = name;
		mTexture0 = text0;
		mTexture1 = text1;
		mTexture2 = text2;
		mTexture3 = text3;
		mTexture4 = text4;
		mTexture5 = text5;
		mRect = rec;

		CommonMethods.scaleRect (ref mRect);
	}

 

	#endregion

	/// <summary>
	/// Draws the texture.
	/// </summary>
	public void DrawTexture (int val)
	{
		// A value outside 0 to 5, such as 6 or -1, matches no case and draws nothing.
		switch (val) {
		case 0:
			GUI.DrawTexture (mRect, mTexture0);
			break;
		case 1:
			GUI.DrawTexture (mRect, mTexture1);
			break;
		case 2:
			GUI.DrawTexture (mRect, mTexture2);
			break;
		case 3:
			GUI.DrawTexture (mRect, mTexture3);
			break;
		case 4:
			GUI.DrawTexture (mRect, mTexture4);
			break;
		case 5:
			GUI.DrawTexture (mRect, mTexture5);
			break;

		}

 
	}

}
