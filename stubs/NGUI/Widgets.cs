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

	// The typed text, as NGUI delivers it from the keyboard.
	void OnInput(string text)
	{
		label.text = text;
	}
}

// Its enabled flag decides whether the button answers taps; nothing else is modelled.
public class UIImageButton : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;
	public float sliderValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }

	// Where a drag leaves the thumb, as a fraction of the bar.
	void OnSliderValue(string value)
	{
		sliderValue = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
	}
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
