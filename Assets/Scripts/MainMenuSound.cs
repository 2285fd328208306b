/*
 * Plays a looping menu track from an AudioSource that Awake adds, after Awake sets
 * AppController.isMusic and isSound to true. The source is kept in a static field, so StopSound
 * and PlaySound act on the source of the most recently woken instance.
 */
using UnityEngine;

[System.Serializable]
public   class MainMenuSound : MonoBehaviour 
{
	public AudioClip SoundClip;
	[System.NonSerialized]
	public static  AudioSource SoundSource;

	public virtual void Awake()
	{
		AppController.isMusic = true;
		AppController.isSound = true;
		 SoundSource = gameObject.AddComponent<AudioSource>();
		SoundSource.loop =true;
		SoundSource.clip = SoundClip;
		
		
		if(AppController.isMusic)
		SoundSource.Play();
		
		
		
	}
	// Use this for initialization
	public virtual void Start () 
	{
		
	

	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		
	}
	
	public static void StopSound()
	{
		SoundSource.Stop();
		
	}
	public static void PlaySound()
	{
		SoundSource.Play();
		
	}
	public virtual void Main(){
	
	}
}
