// Stand-in for NGUI (not the SDK itself): the widgets the scripts touch, as plain MonoBehaviours holding their values.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UIInput : MonoBehaviour
{
	// The label that shows (and holds) the typed text.
	public UILabel label;
}

// Its enabled flag decides whether the button answers taps; nothing else is modelled.
public class UIImageButton : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;
	public float sliderValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UIPanel : MonoBehaviour
{
}

public class UIDraggablePanel : MonoBehaviour
{
	// Scrolls the content back to its start; there is no scrolled content here, so nothing moves.
	public void ResetPosition()
	{
	}
}

public class UITexture : MonoBehaviour
{
}
