// Stand-in for NGUI's widgets (global namespace): UIWidget, UILabel, UISprite, UIAtlas, UIProgressBar, UISlider, UIGrid.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UIAtlas : MonoBehaviour { }

public class UISprite : UIWidget {
	public string spriteName = "";
	public UIAtlas atlas;
	public float fillAmount = 1f;
}

public class UIProgressBar : MonoBehaviour {
	float val = 1f;
	public float value { get { return val; } set { val = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar {
}

// Lays its active children out in one row of 200-wide cells when repositionNow is set (checked each frame, as NGUI).
public class UIGrid : MonoBehaviour {
	public bool repositionNow;

	void Update() {
		if (!repositionNow) return;
		repositionNow = false;
		int i = 0;
		foreach (Transform t in transform) {
			if (!t.gameObject.activeSelf) continue;
			// Always 200 apart here; NGUI's UIGrid uses its cellWidth.
			t.localPosition = new Vector3(200f * i, 0f, t.localPosition.z);
			i++;
		}
	}
}
