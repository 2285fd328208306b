/*
 * Drags a cleaning tool with one finger and runs the spot animations it passes over. A touch that
 * begins on this collider stores the finger offset and latches detected. While held, the tool
 * follows the finger, and the Animator of the first collid entry its render bounds overlap runs
 * with the tool's audio while the others pause. Release stops both and snaps the tool back, and
 * AppController's AnimsCount, NextObject and ItemsDone drive what comes next.
 */
using UnityEngine;

[System.Serializable]
public class ClothDrag : MonoBehaviour 
{
	bool detected = false;
	Vector3 initialPosition;
	Vector2 offset;
	public GameObject[] collid;
	public GameObject NextObject;
	public GameObject BtnNext;
	private Animator OwnAnim;
	
	private Animator Anim;
	public virtual void Start () {
		initialPosition = transform.position;	
		OwnAnim = GetComponent<Animator>();
		// Gives Anim a target before any overlap, since each drag frame pauses it first.
		Anim=collid[0].GetComponent<Animator>();
	}
	
	
	public virtual void Update () {
		if (Input.touchCount == 1){
			var pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0));
			var touchPosition = new Vector2(pos.x, pos.y);
			if (Input.GetTouch(0).phase==TouchPhase.Began && !detected && GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPosition))
			{
				OwnAnim.SetFloat("IdleToPop",0.0f);
                OwnAnim.SetFloat("PopToIdle",1.0f);
				if(AppController.isMusic)
				    AppController.ClickSound();
				// The offset keeps the grab point under the finger: tool at (2,1) and touch at
				// (1.5,0.5) give (0.5,0.5), so a finger at (3,3) puts the tool at (3.5,3.5).
				offset = new Vector2(transform.position.x - touchPosition.x,transform.position.y - touchPosition.y);
				detected = true;
			}
			if (detected)
			{
				
				transform.position = new Vector3(touchPosition.x + offset.x,touchPosition.y + offset.y,transform.position.z);
				// Checks run in array order and only the first overlap counts; collid needs at
				// least three entries.
				// Pause the spot run last; the one under the tool runs again below.
				Anim.speed=0;
				if(gameObject.GetComponent<Renderer>().bounds.Intersects(collid[0].GetComponent<Renderer>().bounds))
				{	if(AppController.isMusic && !GetComponent<AudioSource>().isPlaying && collid[0].activeInHierarchy)
							GetComponent<AudioSource>().Play();
					Anim=collid[0].GetComponent<Animator>();
					Anim.speed=1;

					
				}
				else if(gameObject.GetComponent<Renderer>().bounds.Intersects(collid[1].GetComponent<Renderer>().bounds))
				{
					if(AppController.isMusic && !GetComponent<AudioSource>().isPlaying && collid[1].activeInHierarchy )
					GetComponent<AudioSource>().Play();
				Anim=collid[1].GetComponent<Animator>();
					Anim.speed=1;
					
				}
				else if(gameObject.GetComponent<Renderer>().bounds.Intersects(collid[2].GetComponent<Renderer>().bounds))
				{
				
				if(AppController.isMusic && !GetComponent<AudioSource>().isPlaying && collid[2].activeInHierarchy)
						GetComponent<AudioSource>().Play();
						Anim=collid[2].GetComponent<Animator>();
					Anim.speed=1;							
				}
				else{
							if(GetComponent<AudioSource>().isPlaying)
								GetComponent<AudioSource>().Stop();
								Anim.speed=0;	
					}
			}
			
				// Runs on every touch frame, not only while dragging; the NextObject==1 check lets
				// the pop, the step to 2 and the ItemsDone increment happen once, while the
				// collider enable repeats.
				if(AppController.AnimsCount>=6)
				{
					NextObject.GetComponent<Collider2D>().enabled=true;
					if(AppController.NextObject==1)
					{
						NextObject.GetComponent<Animator>().SetFloat("IdleToPop",1.0f);
						AppController.NextObject++;
						AppController.ItemsDone++;	
					}
				}
				
			if(Input.GetTouch(0).phase==TouchPhase.Canceled || Input.GetTouch(0).phase==TouchPhase.Ended)
			{
				if(detected)
				{
					if(GetComponent<AudioSource>().isPlaying)
								GetComponent<AudioSource>().Stop();
								Anim.speed=0;
					// The release pose follows progress: at six or more the tool sets pop-to-idle,
					// otherwise idle-to-pop.
					if(AppController.AnimsCount>=6)
					{
				OwnAnim.SetFloat("IdleToPop",0.0f);
                OwnAnim.SetFloat("PopToIdle",1.0f);
					}
				else
				{
				OwnAnim.SetFloat("IdleToPop",1.0f);
                OwnAnim.SetFloat("PopToIdle",0.0f);
				}
					transform.position = initialPosition;
					detected=false;
				}
			}
			}
			
			
			// This check sits outside the touch block, so once ItemsDone reaches seven, scene
			// index 5 loads on the next frame even with no touch.
			if(AppController.ItemsDone>=7)
			{
				Application.LoadLevel(5);
			}
			
	}
	
	public virtual void Main(){
	
	}
}
