/*
 * Keeps two audio sources on its own object, one for music and one for voices, both made in Awake.
 * PlayVoice loads a clip by the selected character and a voice number.
 */
using UnityEngine;

public class AudioManager : SingletonBase<AudioManager>
{
	public AudioSource bgmSource;
	public AudioSource voiceSource;

	void Awake ()
	{
		bgmSource = gameObject.AddComponent<AudioSource> ();
		voiceSource = gameObject.AddComponent<AudioSource> ();
	}

	/// <summary>
	/// Plays voice voiceNo of the selected character, from Resources/Voice/<chara>_<voiceNo>.
	/// </summary>
	public void PlayVoice (int voiceNo, float delay)
	{
		// With character 2 and voice 3 the path is Voice/2_3. If no such file exists, clip is left
		// null.
		voiceSource.clip = Resources.Load<AudioClip> ("Voice/" + GlobalParams.Instance.mainCharacterID + "_" + voiceNo);
		voiceSource.PlayDelayed (delay);
	}

	public void StopBGM (float fadeTime)
	{
		bgmSource.Stop ();
	}
}
