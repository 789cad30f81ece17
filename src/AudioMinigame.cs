/*
 * Plays short minigame sound effects through one shared AudioSource. Gameplay scripts reach it
 * through the static Instance. Each Play method first checks the sound setting read once in Awake,
 * then swaps the source's clip and restarts it, so a new effect cuts off the one playing before
 * it.
 */
using UnityEngine;

public class AudioMinigame : MonoBehaviour {
	/// <summary>
	/// The first instance to wake sets this; later instances leave it pointing at that first one.
	/// </summary>
	public static AudioMinigame Instance = null;
	/// <summary>
	/// Read from the "sound" preference only in Awake, so a changed setting applies the next time
	/// the object wakes. A value of 0, which is also what an absent key returns, mutes every Play
	/// method.
	/// </summary>
	private int _soundOn;
	public AudioSource audioSource;
	public AudioClip birdFlap;
	public AudioClip birdItem;
	public AudioClip fish;
	public AudioClip hitItem;
	public AudioClip jump;
	public AudioClip jumping;
	public AudioClip cardFlip;
	public AudioClip sortTool;
	public AudioClip sortToolError;

    void Awake()
    {
		_soundOn = PlayerPrefs.GetInt("sound");
        if (Instance == null)
        {
            Instance = this;
        }
        // Falls back to an AudioSource on the same GameObject when the inspector leaves this
        // empty.
        if (audioSource == null)
        {
            audioSource = gameObject.GetComponent<AudioSource>();
        }
    }
    public void PlayBirdFlap()
    {
        if (_soundOn == 0)
        {
            return;
        }

        if (birdFlap != null && audioSource != null)
        {
			audioSource.clip = birdFlap;
            audioSource.Play();
        }
    }
    public void PlayBirdItem()
    {
		if (_soundOn == 0)
		{
			return;
		}

        if (birdItem != null && audioSource != null)
        {
			audioSource.clip = birdItem;
            audioSource.Play();
        }
    }
	public void PlayAudioFish(){
		if (_soundOn == 0)
		{
			return;
		}
		if (fish != null && audioSource != null)
		{
			audioSource.clip = fish;
			audioSource.Play();
		}
	}
	public void PlayAudioHitItem(){
		if (_soundOn == 0)
		{
			return;
		}
		if (hitItem != null && audioSource != null)
		{
			audioSource.clip = hitItem;
			audioSource.Play();
		}
	}
	public void PlayAudioJump(){
		if (_soundOn == 0)
		{
			return;
		}
		if (jump != null && audioSource != null)
		{
			audioSource.clip = jump;
			audioSource.Play();
		}
	}
	public void PlayAudioJumping(){
		if (_soundOn == 0)
		{
			return;
		}
		if (jumping != null && audioSource != null)
		{
			audioSource.clip = jumping;
			audioSource.Play();
		}
	}
	public void PlayAudioCardFlip(){
		if (_soundOn == 0)
		{
			return;
		}
		if (cardFlip != null && audioSource != null)
		{
			audioSource.clip = cardFlip;
			audioSource.Play();
		}
	}
	public void PlayAudioSortTool(){
		if (_soundOn == 0)
		{
			return;
		}
		if (sortTool != null && audioSource != null)
		{
			audioSource.clip = sortTool;
			audioSource.Play();
		}
	}
	public void PlayAudioSortToolError(){
		if (_soundOn == 0)
		{
			return;
		}
		if (sortToolError != null && audioSource != null)
		{
			audioSource.clip = sortToolError;
			audioSource.Play();
		}
	}
	}
