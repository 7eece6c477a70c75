using UnityEngine;

 
/// <summary>
/// Common methods.
/// middle man handling most common Method over all games
/// </summary>
public static class CommonMethods
{	
 

	/// <summary>
	/// makes a Vector relatively to Mouse Point
	/// </summary>
	/// <returns><param name="pos">Position.</param></returns>
	static public Vector3 ConvertToMousePoints (Vector3 pos)
	{
		// Touch positions have a bottom-left origin and GUI rects a top-left one. Flipping y lets
		// touches be tested against GUI rects.
		pos.y = Screen.height - pos.y;
		return pos;
	}


	/// <summary>
	/// Scales the rect.
	/// </summary>
	/// <param name="outRect">Out rect.</param>
	public static void scaleRect (ref Rect outRect)
	{
		// x and width scale with screen width, y and height with screen height.
		outRect.x = scalePixelUnit (outRect.x, true);
		outRect.width = scalePixelUnit (outRect.width, true);
		outRect.height = scalePixelUnit (outRect.height, false);
		outRect.y = scalePixelUnit (outRect.y, false);
	}
	
	
	
	/// <summary>
	/// Scales the pixel unit.
	/// </summary>
	/// <returns>The pixel unit.</returns>
	/// <param name="unit">The pixel unit.</param>
	/// <param name="isX">If set to <c>true</c> is x.</param>
	static float scalePixelUnit (float unit, bool isX)
	{
		// Reference layout is 1280x720. For example, x=640 on a 1920-wide screen becomes 960.
		return isX ? unit * Screen.width / 1280f : unit * Screen.height / 720f;
	}
	

	
	
	/// <summary>
	/// Scales the rect.
	/// </summary>
	/// <param name="outRect">Out rect.</param>
	public static void scaleRect (ref Rect outRect, bool largeScreenDimens)
	{
		outRect.x = scalePixelUnit (outRect.x, true,largeScreenDimens);
		outRect.width = scalePixelUnit (outRect.width, true,largeScreenDimens);
		outRect.height = scalePixelUnit (outRect.height, false,largeScreenDimens);
		outRect.y = scalePixelUnit (outRect.y, false,largeScreenDimens);
	}
	
	
	/// <summary>
	/// Scales the pixel unit.
	/// </summary>
	/// <returns>The pixel unit.</returns>
	/// <param name="unit">The pixel unit.</param>
	/// <param name="isX">If set to <c>true</c> is x.</param>
	static float scalePixelUnit (float unit, bool isX,bool largeScreenDimens)
	{
		// Reference height here is 800 whatever largeScreenDimens holds. For example, y=400 on a
		// 1080-high screen becomes 540.
		return isX ? unit * Screen.width / 1280f : unit * Screen.height / 800f;
	}
	

}
