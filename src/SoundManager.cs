using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using DG.Tweening;

/// <summary>
/// Gives other code two audio sources through the static instance set in Awake. effectSource plays
/// one-shot effects that can overlap, and loopSource plays a single track that can be replaced.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static SoundManager instance;
	public  AudioSource effectSource;	
	public AudioSource loopSource;
	[Header ("Chear Ups")]
	public AudioClip[] arrayOfCheerUps = new AudioClip[0];
	[Header ("Random Sounds")]
	public AudioClip[] arrayRandomSounds = new AudioClip[0];
	[Header ("Sound Clips")]
	public AudioClip whistle;
	public AudioClip mixSound;
	public AudioClip onConveyorSound;
	public AudioClip bowlingSound;
	public AudioClip drippingSound;
	public AudioClip sparkSound;
	public AudioClip saltSound;
	public AudioClip beltSound;
	public AudioClip otherSound;
	public AudioClip robotSound;
	public AudioClip clickSound;
	public AudioClip LetsPlay;
	public AudioClip LetsGetCreative;
	[Header ("Partical Systems")]
	public ParticleSystem[] arrayPS = new ParticleSystem[0];
	
	void Awake ()
	{
		// Each Awake overwrites instance, so callers reach the most recently awoken one.
		instance = this ;

	}

	public void PlayEffect(AudioClip x)
	{
		effectSource.PlayOneShot (x);
	}

	public void PlayLoop(AudioClip x)
	{
		loopSource.clip = x;
		loopSource.Play ();
	}

	public void StopLoop()
	{
		loopSource.Stop ();
		// Clearing the clip leaves loopSource empty until PlayLoop assigns a new one.
		loopSource.clip = null;
	}
}
