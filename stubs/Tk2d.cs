// Stand-ins for the 2D Toolkit sprite, text and button components, and for the swipe gestures of the
// touch-input plugin. Nothing is drawn: each keeps what the scripts set, so that a host can show it.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public string spriteName;

	public void SetSprite(string newSpriteName) { spriteName = newSpriteName; }
}

public class tk2dSlicedSprite : tk2dSprite
{
	public Vector2 dimensions;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = new Color(1f, 1f, 1f, 1f);

	public void Commit() { }
}

public class tk2dFontData : UnityEngine.Object { }

// A click sends the message, with what `value` holds then, to the target object.
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
	public string value;

	public void Click()
	{
		if (enabled && gameObject.activeInHierarchy)
			targetObject.SendMessage(messageName, value);
	}
}

public class SwipeInfo
{
	public Vector2 direction;
}

public static class Gesture
{
	public static event Action<SwipeInfo> onSwipingE;
	public static event Action<SwipeInfo> onSwipeE;

	// Raises one swipe: the swiping event, then the swipe's end.
	public static void Swipe(Vector2 direction)
	{
		var info = new SwipeInfo { direction = direction };
		onSwipingE?.Invoke(info);
		onSwipeE?.Invoke(info);
	}
}
