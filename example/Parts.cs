// The parts a scene or a prefab is made of, as the editor makes them: objects, labels, sprites, buttons.
using System;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Parts
{
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.SetActive(active);
		return go;
	}

	public static UILabel Label(string name, GameObject parent, string text = "", bool active = true)
	{
		UILabel label = Obj(name, parent, active).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	public static UISprite Sprite(string name, GameObject parent, string spriteName = "", bool active = true)
	{
		UISprite sprite = Obj(name, parent, active).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	// An NGUI button: its sprite, its UIButton and the collider that takes the touch.
	public static GameObject Btn(string name, GameObject parent, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		go.AddComponent<UISprite>();
		go.AddComponent<UIButton>();
		go.AddComponent<BoxCollider>();
		return go;
	}

	public static T Tween<T>(GameObject go, Object target = null, string method = null) where T : UITweener
	{
		T tween = go.AddComponent<T>();
		tween.enabled = false;
		if (target != null) {
			tween.onFinished.Add(new EventDelegate((MonoBehaviour)target, method));
		}
		return tween;
	}

	// Fills the fields of a script that the inspector would fill: an object named after each field, carrying what the code uses on it.
	public static T Fill<T>(T script) where T : MonoBehaviour
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			Type type = field.FieldType;
			if (field.GetValue(script) != null || !(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))) {
				continue;
			}
			GameObject go = Part(field.Name, script.gameObject);
			if (type == typeof(GameObject)) {
				field.SetValue(script, go);
			} else {
				field.SetValue(script, go.GetComponent(type) ?? go.AddComponent(type));
			}
		}
		return script;
	}

	static GameObject Part(string name, GameObject parent)
	{
		if (name.EndsWith("Btn") || name.EndsWith("btn") || name == "Closed") {
			return Btn(name, parent);
		}
		if (name.Contains("Label") || name.Contains("Num") || name.EndsWith("Name")) {
			return Label(name, parent).gameObject;
		}
		if (name.Contains("Sprite") || name.Contains("Icon")) {
			return Sprite(name, parent).gameObject;
		}
		return Obj(name, parent);
	}

	// Items of a list, each an object with the given component.
	public static T Item<T>(string name, GameObject parent, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}
}
