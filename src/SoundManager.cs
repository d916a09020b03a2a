/*
 * Plays clips through three sources: effects as one-shots, which can overlap, page music by
 * swapping the music source's clip and restarting it, and looping ambience on its own source.
 * Sources and clips must be assigned before any of these is called. The first enabled instance is
 * kept in staticscript.
 */
using UnityEngine;

/// <summary>
/// Plays the game's clips; lives on the object that stays across scenes.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager staticscript;

	[Header ("Audio Sources")]
	public AudioSource mAudio_effects;
	public AudioSource mAudio_music;
	public AudioSource mAudio_ambience;

	[Header ("Clips")]
	public AudioClip mClip_button;
	public AudioClip mClip_nextCar;
	public AudioClip mClip_carSelection;
	public AudioClip mClip_levelSelection;
	public AudioClip mClip_ambience;

	void OnEnable ()
	{
		if (staticscript == null) 
		{
			staticscript = this;
		}
	}

	void OnDisable ()
	{
		if (staticscript != null) 
		{
			staticscript = null;
		}
	}

	public void ButtonSound ()
	{
		// PlayOneShot leaves the source's clip unchanged, so clicks can overlap one another.
		mAudio_effects.PlayOneShot (mClip_button);
	}

	public void NextCarClick ()
	{
		mAudio_effects.PlayOneShot (mClip_nextCar);
	}

	public void CarSelectionPage ()
	{
		PlayMusic (mClip_carSelection);
	}

	public void LevelSelectionPage ()
	{
		PlayMusic (mClip_levelSelection);
	}

	public void Ambience ()
	{
		mAudio_ambience.clip = mClip_ambience;
		mAudio_ambience.loop = true;
		mAudio_ambience.Play ();
	}

	void PlayMusic (AudioClip _clip)
	{
		mAudio_music.clip = _clip;
		// Play restarts from the start, even when the same clip was already playing.
		mAudio_music.Play ();
	}
}
