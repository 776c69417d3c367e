// Stand-in for NGUI, the UI package the scripts use: labels, sprites, buttons, alpha tweens and
// the localization setting, with only the members the scripts call. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName = "";
}

public class UIButton : MonoBehaviour {
	public string normalSprite = "";
	public Color defaultColor = new Color(1, 1, 1);
}

// Playing forward takes the alpha to its "to" value, reverse back to its "from" value.
public class TweenAlpha : MonoBehaviour {
	public float from = 0;
	public float to = 1;
	public float value;

	public void PlayForward () { value = to; }
	public void PlayReverse () { value = from; }
}

public static class Localization {
	public static string language = "";
}
