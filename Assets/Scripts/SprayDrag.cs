/*
 * Makes this spray draggable and runs the animation of whichever of five collid spots its
 * ObjForCollision part overlaps, trying them in array order. It is the only script here that
 * resets the shared AppController counters, in Start. A grab sets the spray animator floats and
 * starts a looping sound that lasts for the drag. Once AnimsCount reaches 5, NextObject's collider
 * is enabled and, while AppController.NextObject is 0, its IdleToPop float is set and the counter
 * moves to 1. On release it stops the sound, pauses the current spot, sets the return animation,
 * and moves back to the start position.
 */
using UnityEngine;

[System.Serializable]
public class SprayDrag : MonoBehaviour {
	
	private bool detected = false;
	private Vector3 initialPosition;
	private Vector2 offset;
	
	//declaration for collider object
	public GameObject[]collid;
	public GameObject ObjForCollision ;
	public GameObject NextObject ;
	
	private Animator OwnAnim;
	private Animator Anim;
	


	public void Start () {
	// Zeroes the shared counters whenever this component starts. The later thresholds (5 here, 10
	// in PinkBrush, 15 in Shower) count from this reset.
	AppController.NextObject = 0;
	AppController.AnimsCount = 0;
	initialPosition = transform.position;
	OwnAnim = GetComponent<Animator>();
	// Gives the pause at the top of each drag frame an animator to act on before any spot is
	// reached.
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
				
				// Plays for the whole drag, whether or not a spot is under the spray.
				if(AppController.isMusic==true && (!gameObject.GetComponent<AudioSource>().isPlaying) )
					{
					gameObject.GetComponent<AudioSource>().Play();
					}
				

				transform.position = new Vector3(touchPos.x+offset.x,touchPos.y+offset.y,transform.position.z);


		// Spots are tried in array order and the first overlap wins; collid needs at least five
		// entries.
		// Pause the spot run last; the one under the tool runs again below.
		Anim.speed=0;
		if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[0].GetComponent<Renderer>().bounds) )
					{
				
				Anim = collid[0].GetComponent<Animator>();
					Anim.speed=1;
					}
					
	else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[1].GetComponent<Renderer>().bounds) )
					{
					Anim = collid[1].GetComponent<Animator>();
					Anim.speed=1;
					}
	
	else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[2].GetComponent<Renderer>().bounds) )
					{
					Anim = collid[2].GetComponent<Animator>();
					Anim.speed=1;
					}
				
	else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[3].GetComponent<Renderer>().bounds) )
					{
					Anim = collid[3].GetComponent<Animator>();
					Anim.speed=1;
					}
				
	else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[4].GetComponent<Renderer>().bounds) )
					{
					Anim = collid[4].GetComponent<Animator>();
					Anim.speed=1;
					}
	
	

//Stop Floor 
				else 
					{
					// Leaves the last spot paused when none of the five overlap.
					Anim.speed=0;
					}
				
			}
	
//			Next Object Animation
			if(AppController.AnimsCount >= 5)
			{
			NextObject.GetComponent<Collider2D>().enabled=true;
			
			// The first step of the shared sequence; PinkBrush waits for this value to reach 1.
			if(AppController.NextObject==0)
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
				if(AppController.AnimsCount >= 5)
				{
					// From 5 counts the spray returns with SprayToIdle; below that, PopToSpray is
					// cleared so SprayToPop can take the animator back.
					OwnAnim.SetFloat ("IdleToSpray", 0f);
					OwnAnim.SetFloat ("SprayToIdle", 1f);
				}
				
				else
				{
					OwnAnim.SetFloat ("PopToSpray", 0f);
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
