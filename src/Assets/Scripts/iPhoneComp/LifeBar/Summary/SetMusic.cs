/*
 * Runs the sound settings panel. Start wires three buttons and shows each on-sprite to match
 * Global.Music and Global.SoundEffect. The handlers then treat the sprite's active state as the
 * current setting and flip the flag and sprite together. Closing plays a click, calls CameraChane
 * on the GameStartUI found on "UI Root", and destroys the panel.
 */
using UnityEngine;

public class SetMusic : MonoBehaviour
{

	public GameObject MusicBtn;
	public GameObject SoundEffectBtn;
	public GameObject ClosedBtn;

	public GameObject SoundSprite;
	public GameObject MusicSprite;
	// Use this for initialization
	void Start()
	{
			UIEventListener.Get(MusicBtn).onClick = OnMusicBtn;
			UIEventListener.Get(SoundEffectBtn).onClick = OnSoundEffectBtn;
			UIEventListener.Get(ClosedBtn).onClick = OnClosedBtn;

			if (Global.SoundEffect)
			{
				SoundSprite.SetActive(true);
			}
			else
			{
				SoundSprite.SetActive(false);
			}
			if (Global.Music)
			{
				MusicSprite.SetActive(true);
			}
			else
			{
				MusicSprite.SetActive(false);
			}

		}

		void OnMusicBtn(GameObject button)
			{
				// The test reads the sprite rather than Global.Music, so the two must stay in
				// step; Start syncs them. Turning music on restarts the menu track, and turning it
				// off stops whatever music is playing.
				if (!MusicSprite.activeSelf)
				{
					Global.Music = true;
					MusicSprite.SetActive(true);
					SoundsManager.Instance.PlayMenuMusic();
				}
				else
				{
					Global.Music = false;
					MusicSprite.SetActive(false);
					SoundsManager.Instance.StopFightMusic();

				}

			}

			void OnSoundEffectBtn(GameObject button)
			{
				if (!SoundSprite.activeSelf)
				{
					Global.SoundEffect = true;
					SoundSprite.SetActive(true);
				}
				else
				{
					Global.SoundEffect = false;
					SoundSprite.SetActive(false);
				}
			}

			void OnClosedBtn(GameObject button)
			{
                SoundsManager.Instance.PlaySound(Global.TouchBtn);
				GameObject.Find("UI Root").GetComponent<GameStartUI>().CameraChane();
				Destroy(gameObject);
			}
		}
