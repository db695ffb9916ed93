using UnityEngine;

/// <summary>
/// One press for mouse and touch: Unity reports a touch as mouse button 0.
/// </summary>
public class UniversalInput {

	/// <summary>
	/// True in the frame in which a press begins.
	/// </summary>
	public static bool press
	{
		get { return Input.GetMouseButtonDown(0); }
	}

	/// <summary>
	/// True when the press lies in the rect, given in GUI coordinates (origin top-left).
	/// </summary>
	public static bool inRect(Rect r)
	{
		return r.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
	}
}
