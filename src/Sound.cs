/*
 * Plays button and effect clips one-shot on a single AudioSource, reached through the instance
 * that Awake sets.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
	public static Sound instance;

	// Each enum value indexes its clip array.
	public enum Button
	{
		Default,
	}

	public enum Others
	{
		Hit,
		CollectCoin,
		Shoot,
		Win,
		Lose,
		Bomb,
	}

	public AudioSource audioSource;
	/// <summary>
	/// Cast enum values index these arrays, so each array must list its clips in enum order and
	/// cover every value.
	/// </summary>
	public AudioClip[] buttonClips;
	public AudioClip[] otherClips;

	void Awake()
	{
		instance = this;
	}

	public void PlayButton(Button type)
	{
		audioSource.PlayOneShot(buttonClips[(int)type]);
	}

	public void Play(Others type)
	{
		audioSource.PlayOneShot(otherClips[(int)type]);
	}
}
