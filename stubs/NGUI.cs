// A plain stand-in for NGUI's widgets: only the members that the game's scripts call. It draws nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UIButton : MonoBehaviour
{
	public static UIButton current;
	/// <summary>
	/// A plain field here; in NGUI, setting it also toggles the button's collider.
	/// </summary>
	public bool isEnabled = true;
}
