using UnityEngine;

public class CenterAnchor : MonoBehaviour {

	public UISprite HeroSprite;
	// Use this for initialization
	void Start () {
		// GameStartUI.Data must be set before this Start runs.
		HeroSprite.spriteName =  GameStartUI.Data.heroLook;;
	}
}
