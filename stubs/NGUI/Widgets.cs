// Stand-in for NGUI's widgets (global namespace): UIWidget, UILabel, UISprite, UIAtlas, UIProgressBar, UISlider, UIGrid.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public int height = 100;
	public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget {
	public string text = "";
	public int fontSize = 20;
}

public class UIAtlas : MonoBehaviour { }

public class UISprite : UIWidget {
	public string spriteName = "";
	public UIAtlas atlas;
	public float fillAmount = 1f;
}

public class UIProgressBar : MonoBehaviour {
	public static UIProgressBar current;
	float val = 1f;
	public float value { get { return val; } set { val = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar {
}

// Lays its active children out in rows of cells when repositionNow is set (checked each frame, as NGUI).
public class UIGrid : MonoBehaviour {
	public enum Arrangement { Horizontal, Vertical }
	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;
	public bool hideInactive = true;
	public bool repositionNow;

	void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

	public void Reposition() {
		int i = 0;
		foreach (Transform t in transform) {
			if (hideInactive && !t.gameObject.activeSelf) continue;
			int line = maxPerLine > 0 ? i / maxPerLine : 0, pos = maxPerLine > 0 ? i % maxPerLine : i;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * pos, -cellHeight * line, t.localPosition.z)
				: new Vector3(cellWidth * line, -cellHeight * pos, t.localPosition.z);
			i++;
		}
	}
}
