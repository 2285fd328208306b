/*
 * On wake, finds the object named "GamePlayM" and, if there is one, clears
 * GamePlaySound.AudioBegin and destroys it, so gameplay music can start again later.
 */
using UnityEngine;

[System.Serializable]
public   class StopGamePlay : MonoBehaviour {

	
	public virtual void Awake () {
		GameObject GameSound = GameObject.Find("GamePlayM");
		
		if (GameSound) {
			GamePlaySound.AudioBegin =false;
		Destroy(GameSound);
			}
	}
	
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
