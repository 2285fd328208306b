/*
 * Makes this shower draggable. Dirt spots react when the separate ObjForCollision part passes over
 * them, not the dragged body. A grab switches the shower's animator into its spray state and
 * starts a looping sound that lasts for the whole drag. The first collid spot that ObjForCollision
 * overlaps gets JhaagToDrop set and is unpaused. At 15 shared AnimsCount, NextObject's collider is
 * enabled and, once, while AppController.NextObject is 2, its IdleToPop float is set. Release
 * stops the sound, pauses the current spot, picks the return animation from the count, and moves
 * the shower back.
 */
using UnityEngine;

[System.Serializable]
public class Shower : MonoBehaviour {
	
	private bool detected = false;
	private Vector3 initialPosition;
	private Vector2 offset;
	
	//declaration for collider object
	public GameObject[]collid;
	/// <summary>
	/// Its Renderer bounds are the ones tested against the spots.
	/// </summary>
	public GameObject ObjForCollision ;
	public GameObject NextObject ;
	
	private Animator OwnAnim;
	private Animator Anim;
	


	public void Start () {
	
	initialPosition = transform.position;
	OwnAnim = GetComponent<Animator>();
	Anim = collid[0].GetComponent<Animator>();
	}

// Update is called once per frame
	public void Update() {
		

	if(Input.touchCount == 1)
		{
		Vector3 p = Camera.main.ScreenToWorldPoint (Input.GetTouch(0).position);
		Vector2 touchPos = new Vector2(p.x,p.y);	
			
		
	//getting a hit when kids touch on object hand
	
	if(Input.GetTouch(0).phase == TouchPhase.Began && detected==false && (this.GetComponent<Collider2D>()== Physics2D.OverlapPoint(touchPos)))
				{

					// All four floats are set so the spray state can be entered from both the idle
					// state and the pop state; the two return floats are cleared for release to
					// set again.
					OwnAnim.SetFloat ("SprayToPop", 0f);
					OwnAnim.SetFloat ("SprayToIdle", 0f);
					OwnAnim.SetFloat ("IdleToSpray", 1f);
					OwnAnim.SetFloat ("PopToSpray", 1f);
					
		
				
				if(AppController.isMusic==true)
					{
					AppController.ClickSound();
					}
				offset = new Vector2(transform.position.x-touchPos.x,transform.position.y-touchPos.y);
				detected = true;
				}

	if(detected == true)
				{
				
				// The sound starts anywhere during the drag, not only over a spot, and stops only
				// on release.
				if(AppController.isMusic==true && (!gameObject.GetComponent<AudioSource>().isPlaying))
					{
					gameObject.GetComponent<AudioSource>().Play();
					}
					
				

				transform.position = new Vector3(touchPos.x+offset.x,touchPos.y+offset.y,transform.position.z);


		// Overlap is tested on ObjForCollision rather than the dragged body, so only that part
		// hits the dirt.
		// Pause the spot run last; the one under the tool runs again below.
		Anim.speed=0;
		if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[0].GetComponent<Renderer>().bounds) )
					{
				
				Anim = collid[0].GetComponent<Animator>();
				// JhaagToDrop is set on each spot that is reached and is not reset anywhere in
				// this script.
				Anim.SetFloat("JhaagToDrop",1);
					Anim.speed=1;
					}
					
	else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[1].GetComponent<Renderer>().bounds) )
					{
					Anim = collid[1].GetComponent<Animator>();
					Anim.SetFloat("JhaagToDrop",1); 
					Anim.speed=1;
					}
	
	else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[2].GetComponent<Renderer>().bounds) )
					{
					Anim = collid[2].GetComponent<Animator>();
					Anim.SetFloat("JhaagToDrop",1); 
					Anim.speed=1;
					}
				
	else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[3].GetComponent<Renderer>().bounds) )
					{
					Anim = collid[3].GetComponent<Animator>();
					Anim.SetFloat("JhaagToDrop",1); 
					Anim.speed=1;
					}
				
	else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[4].GetComponent<Renderer>().bounds) )
					{
					Anim = collid[4].GetComponent<Animator>();
					Anim.SetFloat("JhaagToDrop",1); 
					Anim.speed=1;
					}
	
	

//Stop Rain 
				else 
					{
					// Pauses the last spot when ObjForCollision is over none of the five.
					Anim.speed=0;
					}
				
			}
	
//			Next Object Animation
			if(AppController.AnimsCount >= 15)
			{
			NextObject.GetComponent<Collider2D>().enabled=true;
			
			// Fires once, after PinkBrush has moved the shared counter from 1 to 2.
			if(AppController.NextObject==2)
				{
				NextObject.GetComponent<Animator>().SetFloat("IdleToPop", 1f);
				AppController.NextObject++;
				}
			}
			
			
	
	if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase ==TouchPhase.Canceled)
			{
			
			if(detected)
				{
				if (gameObject.GetComponent<AudioSource>().isPlaying) {
					gameObject.GetComponent<AudioSource>().Stop();
					}
				
				// The spot last sprayed stays frozen at its current frame.
				Anim.speed=0;
								
				//issue resolve to play shower animation again after finish animation of first spray
				Debug.Log(AppController.AnimsCount);

				// At 15 or more counts the shower returns with SprayToIdle; below that, PopToSpray
				// is cleared and SprayToPop is set.
				if(AppController.AnimsCount >= 15)
				{
					OwnAnim.SetFloat ("IdleToPop", 0f);
					OwnAnim.SetFloat ("IdleToSpray", 0f);
					OwnAnim.SetFloat ("SprayToIdle", 1f);
				}
				
				else
				{
					OwnAnim.SetFloat ("PopToSpray", 0f);
					Debug.Log("Bhand");
					OwnAnim.SetFloat("SprayToPop", 1f);
					}
						
				
				// Move back to the start position before ending the drag.
				transform.position=initialPosition;
				detected = false;
				}
			}
			
		}

	}
}
