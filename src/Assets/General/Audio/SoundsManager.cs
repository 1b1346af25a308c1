/*
 * Plays background music and sound effects through two AudioSource components on its own
 * GameObject, and exposes itself to other scripts through a static Instance. Each music method
 * replaces the clip on the looping music channel, which cuts off the current track, while
 * PlaySound layers effects with PlayOneShot on the second channel.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundsManager : MonoBehaviour {

	private AudioSource audioMusic;
	private AudioSource audioSound;

	
	public static SoundsManager Instance;
	public List<AudioClip> fightMusics = new List<AudioClip>();

	public AudioClip bossInMusic;
	public AudioClip MeunMusic;
	public List<AudioClip> bossMusics = new List<AudioClip>();

	public List<AudioClip> gameSounds = new List<AudioClip>();

	void Awake()
	{
		// Instance is set in Awake, so calls made through it before this object wakes find null.
		// The object needs at least two AudioSource components: the first becomes music and the
		// second becomes effects.
		Instance = this;
		AudioSource[] sounds = this.gameObject.GetComponents<AudioSource>();
		audioMusic = sounds[0];
		audioMusic.loop = true;
		audioSound = sounds[1];
	}

	// Use this for initialization
	void Start () {

	}

	public void PlayFightMusic()
	{

		if (!Global.Music)
		{return;}
		
		if (fightMusics.Count == 0)
		{
			return;
		}

		// The int overload of Random.Range excludes its upper bound, giving 0 to 99, and the
		// modulo maps that onto the list. For example, with 3 clips a roll of 47 picks index 2,
		// and index 0 gets 34 of the 100 values.
		int randomvalue = Random.Range(0, 100);
		AudioClip audio = fightMusics[randomvalue % fightMusics.Count];

		if (audio != null)
		{
			audioMusic.clip = audio;
			{
				audioMusic.Play();
			}
		}
	}

	public void PlayMenuMusic()
	{

		if (!Global.Music)
		{
		return;
		}
		audioMusic.clip = MeunMusic;
		audioMusic.Play();
	}

	public void StopFightMusic()
	{
		audioMusic.Stop();
	}

	// Update is called once per frame
	void Update () {
	}

	public void PlaySound(int soundId)
	{
		if(!Global.SoundEffect)
		{return ;}

		// This guards ids past the end of the list. For example, with 14 clips only ids 0 to 13
		// play.
		if (gameSounds.Count <= soundId)
		{
			return;
		}

		AudioClip audio = gameSounds[soundId];

		if (audio != null)
		{
			audioSound.PlayOneShot(audio);
		}
	}

	public void PlayBossInMusic()
	{

		if (!Global.Music)
		{
		return;
		}
		if (bossInMusic != null)
		{
			audioMusic.clip = bossInMusic;
			audioMusic.Play();
		}
	}

	public void PlayBossMusic()
	{

		if (!Global.Music)
		{return;}
		
		if (bossMusics.Count == 0)
		{
			return;
		}
		int randomvalue = Random.Range(0, 100);
		AudioClip audio = bossMusics[randomvalue % bossMusics.Count];

		if (audio != null)
		{
			audioMusic.clip = audio;
			audioMusic.Play();
		}
	}
}
