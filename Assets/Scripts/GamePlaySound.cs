/*
 * When AppController.isSound is set, starts a looping background track at volume 0.7 that survives
 * scene loads. The static AudioBegin flag keeps later instances from starting another until
 * StopGamePlay clears it.
 */
using UnityEngine;

[System.Serializable]
public class GamePlaySound : MonoBehaviour 
{
	[System.NonSerialized]
	public static bool AudioBegin = false;
	public AudioClip SoundClip;
	AudioSource SoundSource;

	public virtual void Awake()
	{
		if(AppController.isSound)
			
		{
		if(!AudioBegin)
		{
			DontDestroyOnLoad(gameObject);
		 SoundSource = gameObject.AddComponent<AudioSource>();
		SoundSource.loop =true;
		SoundSource.clip = SoundClip;
		SoundSource.volume=0.7f;
		SoundSource.Play(); 
		
		AudioBegin=true;
		}
		
		}
}
	// Use this for initialization
	public virtual void Start () 
	{
		
	

	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		
	}
	public virtual void Main(){
	
	}
}
