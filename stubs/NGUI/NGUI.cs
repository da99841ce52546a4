// A small replacement for NGUI, the UI library that the scripts use and that no package registry
// serves: only the widgets and members the scripts call, written from those calls.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public float fillAmount = 1f;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIImageButton : MonoBehaviour
{
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	// The listener on go, added if it has none.
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}

	// Sent to an active button when it is clicked.
	public void OnClick()
	{
		if(onClick != null)
			onClick(gameObject);
	}
}
