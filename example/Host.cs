// The host's loop, as Unity runs it: the scenes, the frames and the player's touches from typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
	// Starts the game at its first scene, as a launch of the app does.
	public static void Launch()
	{
		Engine.Reset();
		Prefabs.Register();
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadScene(Global.game_login);
		Engine.Step();
	}

	// Runs one typed command; answers what it prints.
	public static string Do(string line)
	{
		// Text from the first '#' on is dropped as a comment, and a null separator splits on any
		// white space with empties removed: "drag 3 -2  # left" gives drag, 3 and -2.
		int hash = line.IndexOf('#');
		string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// A blank or comment-only line answers the empty string, which Program does not print.
		if (words.Length == 0) {
			return "";
		}
		switch (words[0]) {
		case "click":
			return words.Length == 2 ? Click(words[1]) : "usage: click NAME\n";
		case "tap":
			// Send hands the gesture to every active object rather than to one target.
			Engine.Touch(() => Send("OnTap", new TapGesture()));
			return "";
		case "drag":
			float dx, dy;
			// Both deltas must parse: "1,5" fails under the invariant culture, while "1.5" and
			// "-2e1" pass.
			if (words.Length != 3 || !Number(words[1], out dx) || !Number(words[2], out dy)) {
				return "usage: drag DX DY (numbers)\n";
			}
			Engine.Touch(() => Send("OnDrag", new DragGesture { DeltaMove = new Vector2(dx, dy) }));
			return "";
		case "wait":
			float seconds;
			// Negative durations are refused; zero is accepted.
			if (words.Length != 2 || !Number(words[1], out seconds) || seconds < 0) {
				return "usage: wait SECONDS (a number)\n";
			}
			Engine.Run(seconds);
			return "";
		case "show":
			return Show();
		}
		return "unknown command: " + words[0] + " (click NAME, tap, drag DX DY, wait SECONDS, show)\n";
	}

	static bool Number(string word, out float value)
	{
		// NumberStyles.Float allows a sign, a decimal point, an exponent and surrounding white
		// space, but no thousands separator.
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// The newest active object of that name; "A/B" names B below A.
	public static GameObject Find(string name)
	{
		// Splitting into at most two parts keeps all that follows the first slash together:
		// "A/B/C" gives A and B/C, and Transform.Find reads the second part as a path.
		string[] path = name.Split(new char[] { '/' }, 2);
		// Scanning from the end returns the latest listed match; the go test skips destroyed
		// entries, which compare as null.
		for (int i = Engine.Objects.Count - 1; i >= 0; i--) {
			GameObject go = Engine.Objects[i];
			if (go && go.activeInHierarchy && go.name == path[0]) {
				if (path.Length == 1) {
					return go;
				}
				Transform child = go.transform.Find(path[1]);
				// If this A has no active B, the loop goes on to earlier objects named A.
				if (child && child.gameObject.activeInHierarchy) {
					return child.gameObject;
				}
			}
		}
		return null;
	}

	static string Click(string name)
	{
		GameObject go = Find(name);
		if (go == null) {
			return "no active object named " + name + "\n";
		}
		BoxCollider box = go.GetComponent<BoxCollider>();
		// Only a collider that is present and disabled blocks the click; an object with no
		// BoxCollider is still clicked.
		if (box != null && !box.enabled) {
			return name + " can't be clicked: its collider is off\n";
		}
		Engine.Touch(() => go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver));
		return "";
	}

	// A touch goes to every active object that listens for it, as FingerGestures sends it.
	static void Send(string message, object gesture)
	{
		// ToArray takes a snapshot, so handlers that create or destroy objects don't disturb the
		// loop.
		foreach (GameObject go in Engine.Objects.ToArray()) {
			if (go && go.activeInHierarchy) {
				go.SendMessage(message, gesture, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	// What the screen shows: a line for each active object that draws something.
	public static string Show()
	{
		StringBuilder text = new StringBuilder("scene " + Engine.SceneName + "\n");
		foreach (GameObject go in Engine.Objects.ToArray()) {
			if (!go || !go.activeInHierarchy) {
				continue;
			}
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			UIProgressBar bar = go.GetComponent<UIProgressBar>();
			tk2dUIProgressBar tkBar = go.GetComponent<tk2dUIProgressBar>();
			tk2dSprite tkSprite = go.GetComponent<tk2dSprite>();
			BoxCollider box = go.GetComponent<BoxCollider>();
			// The first kind that matches decides the line, so a button is shown as a button even
			// if it also has a label. "(off)" takes precedence over "(dark)", and an object with
			// none of these components prints nothing.
			if (go.GetComponent<UIButton>() != null) {
				text.Append(go.name + ": button" + (box != null && !box.enabled ? " (off)" : sprite != null && sprite.color == Color.black ? " (dark)" : "") + "\n");
			} else if (label != null) {
				text.Append(go.name + ": " + label.text + "\n");
			} else if (bar != null) {
				text.Append(go.name + ": " + bar.value.ToString("0.00", CultureInfo.InvariantCulture) + "\n");
			} else if (tkBar != null) {
				text.Append(go.name + ": " + tkBar.Value.ToString("0.00", CultureInfo.InvariantCulture) + "\n");
			} else if (tkSprite != null) {
				Vector3 p = go.transform.position;
				text.Append(go.name + ": at " + p.x.ToString("0.0", CultureInfo.InvariantCulture) + ", " + p.y.ToString("0.0", CultureInfo.InvariantCulture) + "\n");
			} else if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) {
				text.Append(go.name + ": " + sprite.spriteName + (sprite.color == Color.black ? " (dark)" : "") + "\n");
			}
		}
		return text.ToString();
	}
}
