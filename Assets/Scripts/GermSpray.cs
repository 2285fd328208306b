/*
 * Drags a spray bottle that clears germ objects. A touch that begins on its collider switches the
 * Animator to the spray states. While held, audio plays, the bottle follows the finger, and the
 * first active collid entry that ObjForCollision's render bounds overlap is hidden and adds one to
 * AppController.AnimsCount. At nine or more, with the shared step at 2, BtnNext appears and
 * NextObject and ItemsDone advance; release stops the audio and snaps the bottle back.
 */
using UnityEngine;

[System.Serializable]
public class GermSpray : MonoBehaviour 
{
	bool detected = false;
	Vector3 initialPosition;
	Vector2 offset;
	public GameObject[] collid;
	public GameObject ObjForCollision;
	public GameObject BtnNext;
	private Animator OwnAnim;
	
	public virtual void Start ()
	{
		initialPosition = transform.position;	
		OwnAnim = GetComponent<Animator>();
	
	}
	
	public virtual void Update () {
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
				// Hiding the hit germ and requiring activeInHierarchy make each entry count once,
				// so these three checks add at most three to AnimsCount.
				if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[0].GetComponent<Renderer>().bounds) && collid[0].activeInHierarchy)
				{
					collid[0].SetActive(false);			
				AppController.AnimsCount++;
					
					
				}
				else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[1].GetComponent<Renderer>().bounds) && collid[1].activeInHierarchy)
				{
					
					collid[1].SetActive(false);
				AppController.AnimsCount++;
					
					
				}
				
			
				else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[2].GetComponent<Renderer>().bounds) && collid[2].activeInHierarchy)
				{
					collid[2].SetActive(false);
				AppController.AnimsCount++;
				}			
			}			
			// The NextObject==2 check makes this fire once and moves the step to 3; it runs on any
			// touch frame, not only while dragging.
			if(AppController.AnimsCount>=9 && AppController.NextObject==2)
				{
				
				BtnNext.SetActive(true);
				
					AppController.NextObject++;
					AppController.ItemsDone++;	
				
				}
			if(Input.GetTouch(0).phase==TouchPhase.Canceled || Input.GetTouch(0).phase==TouchPhase.Ended)
			{
				if(detected)
				{
					if(GetComponent<AudioSource>().isPlaying)
						GetComponent<AudioSource>().Stop();
					// Release pose: at nine or more the bottle sets spray-to-idle, otherwise
					// spray-to-pop.
					if(AppController.AnimsCount>=9)
					{
						OwnAnim.SetFloat("IdleToPop",0.0f);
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
