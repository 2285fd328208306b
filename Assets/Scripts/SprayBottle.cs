/*
 * Drags a spray bottle over dirty spots and starts their animations. Start resets AppController's
 * shared step and AnimsCount to 0. While held, the bottle follows the finger with looping audio,
 * and the Animator of the first collid entry that ObjForCollision's bounds overlap runs while the
 * rest pause. Once AnimsCount reaches three, NextObject's collider is enabled, and at step 0
 * NextObject pops while the step and ItemsDone advance; release stops audio and animation and
 * snaps the bottle back.
 */
using UnityEngine;

[System.Serializable]
public class SprayBottle : MonoBehaviour 
{
	bool detected = false;
	Vector3 initialPosition;
	Vector2 offset;
	public GameObject[] collid;
	public GameObject ObjForCollision;
	public GameObject NextObject;
	private Animator OwnAnim;
	private Animator Anim;
	public virtual void Start()
	{
		AppController.NextObject=0;
		AppController.AnimsCount=0;
		initialPosition = transform.position;	
		OwnAnim = GetComponent<Animator>();
		// Gives Anim a target before the first overlap, since each drag frame pauses it first.
		Anim=collid[0].GetComponent<Animator>();
	}
	
	public virtual void Update ()
	{

if (Input.touchCount == 1){
			var pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0));
			var touchPosition = new Vector2(pos.x, pos.y);
			if (Input.GetTouch(0).phase==TouchPhase.Began && !detected && GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPosition))
			{
				OwnAnim.SetFloat("SprayToPop",0.0f);
                OwnAnim.SetFloat("SprayToIdle",0.0f);
				OwnAnim.SetFloat("IdleToSpray",1.0f);
				OwnAnim.SetFloat("PopToSpray",1.0f);
				if(AppController.isMusic)
				    AppController.ClickSound();
				offset = new Vector2(transform.position.x - touchPosition.x,transform.position.y - touchPosition.y);
				detected = true;
				
			}
			if (detected)
			{
				if(AppController.isMusic && !GetComponent<AudioSource>().isPlaying)
						GetComponent<AudioSource>().Play();
				transform.position = new Vector3(touchPosition.x + offset.x,touchPosition.y + offset.y,transform.position.z);
				// Pause the spot run last; the one under the tool runs again below.
				Anim.speed=0;
				if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[0].GetComponent<Renderer>().bounds))
				{
					Anim=collid[0].GetComponent<Animator>();
					Anim.speed=1;
					
				}
				else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[1].GetComponent<Renderer>().bounds))
				{
					Anim=collid[1].GetComponent<Animator>();
					Anim.speed=1;
				}
				
			
				else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[2].GetComponent<Renderer>().bounds))
				{
					Anim=collid[2].GetComponent<Animator>();
					Anim.speed=1;				
				}			
				else 
					Anim.speed=0;
			}
			
				if(AppController.AnimsCount>=3)
				{
					NextObject.GetComponent<Collider2D>().enabled=true;
					// The step moves from 0 to 1 once; ClothDrag waits for step 1 and GermSpray
					// for step 2, so they share one sequence through AppController.NextObject.
					if(AppController.NextObject==0)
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
					// At three or more the bottle sets spray-to-idle, otherwise spray-to-pop.
					if(AppController.AnimsCount>=3)
					{
						
						
						OwnAnim.SetFloat("IdleToSpray",0.0f);
                OwnAnim.SetFloat("SprayToIdle",1.0f);
					
				}
				else
				{
						OwnAnim.SetFloat("PopToSpray",0.0f);
						OwnAnim.SetFloat("SprayToPop",1.0f);

				}
					transform.position = initialPosition;
					detected=false;
				}
			}
			}       
	}
	
	public virtual void Main(){
	
	}
}
