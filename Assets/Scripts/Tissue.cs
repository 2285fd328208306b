/*
 * Touching this object drags a separate object, d. d is shown at the grab, follows the finger, and
 * is hidden and moved back on release. Spots react when ObjForCollision overlaps them: the first
 * match in collid order is unpaused and plays the sound if it is active, and leaving all five
 * stops both. From AppController.AnimsCount 20, BtnNext is set active on every frame, with no
 * one-time guard.
 */
using UnityEngine;

[System.Serializable]
public class Tissue : MonoBehaviour {
	
	private bool detected = false;
	private Vector3 initialPosition;
	private Vector2 offset;
	
	public GameObject[]collid;
	public GameObject ObjForCollision ;
	
	public GameObject BtnNext;
	
	/// <summary>
	/// The object that moves during the drag; this object only receives the touch and animates.
	/// </summary>
	public GameObject d;

	private Animator OwnAnim;
	private Animator Anim;
	



	public void Start () {
	
	// The return position is d's starting point, not this object's.
	initialPosition = d.transform.position;
	
	OwnAnim = GetComponent<Animator>();
	Anim = collid[0].GetComponent<Animator>();
	}

// Update is called once per frame
	public void Update() {
		
		//Kids touching the screen
	if(Input.touchCount == 1)
		{
		Vector3 p = Camera.main.ScreenToWorldPoint (Input.GetTouch(0).position);
		Vector2 touchPos = new Vector2(p.x,p.y);	
		
		//getting a hit when kids touch on object hand
	if(Input.GetTouch(0).phase == TouchPhase.Began && detected==false && (this.GetComponent<Collider2D>()== Physics2D.OverlapPoint(touchPos)))
		{
			
			OwnAnim.SetFloat("IdleToPop", 0f);
			OwnAnim.SetFloat("PopToIdle",1f);

	
			
		if(AppController.isMusic==true)
			{
			AppController.ClickSound();
			}
		// The offset is measured from this object but applied to d. Example: this object at (0,0)
		// with a touch at (0.2,0.1) gives (-0.2,-0.1), so d is drawn 0.2 left and 0.1 below the
		// finger.
		offset = new Vector2(transform.position.x-touchPos.x,transform.position.y-touchPos.y);
		detected = true;
		
		// d becomes visible only for the length of a drag.
		d.SetActive(true);
		}

	if(detected == true)
		{
		
		// d takes its z from this object rather than keeping its own.
		d.transform.position = new Vector3(touchPos.x+offset.x,touchPos.y+offset.y,transform.position.z);
		
	// Pause the spot run last; the one under the tool runs again below.
	Anim.speed=0;
	if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[0].GetComponent<Renderer>().bounds) )
			{
			if(AppController.isMusic==true && (!gameObject.GetComponent<AudioSource>().isPlaying) && collid[0].activeInHierarchy ==true)
				{
				gameObject.GetComponent<AudioSource>().Play();
				}
			Anim = collid[0].GetComponent<Animator>();
			Anim.speed=1;
			}
					
	else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[1].GetComponent<Renderer>().bounds) )
			{
			if(AppController.isMusic==true && (!gameObject.GetComponent<AudioSource>().isPlaying) && collid[1].activeInHierarchy ==true)
				{
				gameObject.GetComponent<AudioSource>().Play();
				}					
			Anim = collid[1].GetComponent<Animator>();
			Anim.speed=1;
			}
	
	else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[2].GetComponent<Renderer>().bounds) )
			{
			if(AppController.isMusic==true && (!gameObject.GetComponent<AudioSource>().isPlaying) && collid[2].activeInHierarchy ==true)
				{
				gameObject.GetComponent<AudioSource>().Play();
				}
			
			Anim = collid[2].GetComponent<Animator>();
			Anim.speed=1;
			}
				
	else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[3].GetComponent<Renderer>().bounds) )
			{
			if(AppController.isMusic==true && (!gameObject.GetComponent<AudioSource>().isPlaying) && collid[3].activeInHierarchy ==true)
				{
				gameObject.GetComponent<AudioSource>().Play();
				}
			
			Anim = collid[3].GetComponent<Animator>();
			Anim.speed=1;
			}
				
	else if(ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[4].GetComponent<Renderer>().bounds) )
			{
			if(AppController.isMusic==true && (!gameObject.GetComponent<AudioSource>().isPlaying) && collid[4].activeInHierarchy ==true)
				{
				gameObject.GetComponent<AudioSource>().Play();
				}
			Anim = collid[4].GetComponent<Animator>();
			Anim.speed=1;
			}
	
	

//Stop Floor 
	else 
			{
			// Sound and animation both stop as soon as ObjForCollision leaves every spot.
			if (gameObject.GetComponent<AudioSource>().isPlaying)
				gameObject.GetComponent<AudioSource> ().Stop ();
				
			Anim.speed=0;
			}
		}
		
		
		//->the animation and turning point to second part of mission activity
		if(AppController.AnimsCount >= 20)
			this.BtnNext.SetActive(true);
				

		//kids leave screen
	if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase ==TouchPhase.Canceled)
		{
	if(detected)
			{
			if (gameObject.GetComponent<AudioSource>().isPlaying){
				gameObject.GetComponent<AudioSource> ().Stop ();
				}
				
			Anim.speed=0;
				// Hide d before moving it back, so it never shows at its start position between
				// drags.
				d.SetActive(false);
			// At 20 or more counts this object gets PopToIdle; before that it gets IdleToPop.
			if(AppController.AnimsCount >= 20)
			{
			OwnAnim.SetFloat("IdleToPop", 0f);
			OwnAnim.SetFloat("PopToIdle",1f);
			}
			
			else
			{
			OwnAnim.SetFloat("IdleToPop", 1f);
			OwnAnim.SetFloat("PopToIdle",0f);	
				
			}
			
			// Reset d to the position Start recorded and end the drag.
			d.transform.position=initialPosition;
			detected = false;
	
			}
		}
		}
	}
}
