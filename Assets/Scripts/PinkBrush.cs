/*
 * Makes this tool draggable and plays the animation of whichever collid spot it is over. Only the
 * first overlapping spot, in array order, runs; the others stay paused. It never changes
 * AppController.AnimsCount itself. It only reads that count. At 10 it enables NextObject's
 * collider and, once, while AppController.NextObject is 1, sets NextObject's IdleToPop float and
 * advances that shared counter. On release it stops its sound, pauses the current spot, sets its
 * own animator floats from the count, and returns to its start position.
 */
using UnityEngine;

[System.Serializable]
public class PinkBrush : MonoBehaviour {
	
	private bool detected = false;
	private Vector3 initialPosition;
	private Vector2 offset;
	
	//declaration for collider object
	public GameObject[]collid;
	/// <summary>
	/// The next tool in the sequence, which this script unlocks once the count reaches 10. It needs
	/// a Collider2D and an Animator.
	/// </summary>
	public GameObject NextObject ;
	
	
	private Animator OwnAnim;
	/// <summary>
	/// The animator of the spot most recently overlapped. Start points it at collid[0] so the pause
	/// at the top of each drag frame always has a target.
	/// </summary>
	private Animator Anim;


	public void Start () {
	
	initialPosition = transform.position;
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
		offset = new Vector2(transform.position.x-touchPos.x,transform.position.y-touchPos.y);
		detected = true;
		}

	if(detected == true)
		{
		transform.position = new Vector3(touchPos.x+offset.x,touchPos.y+offset.y,transform.position.z);
		
	// Only the first overlapping spot in array order plays; collid must hold at least five entries
	// or indexing throws.
	// Pause the spot run last; the one under the tool runs again below.
	Anim.speed=0;
	if(this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[0].GetComponent<Renderer>().bounds) )
			{
			// The sound needs the spot to be active, but the animator below is resumed whether the
			// spot is active or not.
			if(AppController.isMusic==true && (!gameObject.GetComponent<AudioSource>().isPlaying) && collid[0].activeInHierarchy ==true)
				{
				gameObject.GetComponent<AudioSource>().Play();
				}
			Anim = collid[0].GetComponent<Animator>();
			Anim.speed=1;
			}
	else if(this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[1].GetComponent<Renderer>().bounds) )
			{
			if(AppController.isMusic==true && (!gameObject.GetComponent<AudioSource>().isPlaying) && collid[1].activeInHierarchy ==true)
				{
				gameObject.GetComponent<AudioSource>().Play();
				}
			Anim = collid[1].GetComponent<Animator>();
			Anim.speed=1;
			}
	else if(this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[2].GetComponent<Renderer>().bounds) )
			{
			if(AppController.isMusic==true && (!gameObject.GetComponent<AudioSource>().isPlaying) && collid[2].activeInHierarchy ==true)
				{
				gameObject.GetComponent<AudioSource>().Play();
				}
			Anim = collid[2].GetComponent<Animator>();
			Anim.speed=1;
			}
	else if(this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[3].GetComponent<Renderer>().bounds) )
			{
			if(AppController.isMusic==true && (!gameObject.GetComponent<AudioSource>().isPlaying) && collid[3].activeInHierarchy ==true)
				{
				gameObject.GetComponent<AudioSource>().Play();
				}
			Anim = collid[3].GetComponent<Animator>();
			Anim.speed=1;
			}
	else if(this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[4].GetComponent<Renderer>().bounds) )
			{
				if (AppController.isMusic == true && (!gameObject.GetComponent<AudioSource> ().isPlaying) && collid [4].activeInHierarchy == true) 
				{
						gameObject.GetComponent<AudioSource> ().Play ();
				}
			Anim = collid[4].GetComponent<Animator>();
			Anim.speed=1;
			}
	
	else if(!this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[4].GetComponent<Renderer>().bounds) || !this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[3].GetComponent<Renderer>().bounds) ||
				!this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[2].GetComponent<Renderer>().bounds)|| !this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[1].GetComponent<Renderer>().bounds)|| !this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[0].GetComponent<Renderer>().bounds))
			{
			// Reached only when none of the five spots overlap, so the negated test above always
			// holds here. The sound stops and the last spot stays paused.
			if (gameObject.GetComponent<AudioSource>().isPlaying)
				gameObject.GetComponent<AudioSource> ().Stop ();
			Anim.speed=0;
			}
		}
		
		
		if(AppController.AnimsCount >= 10)
			{
			// Enabled on every frame at or past 10 counts; the NextObject check below limits the
			// pop to a single time.
			NextObject.GetComponent<Collider2D>().enabled=true;
			
			// The shared counter orders the tools: SprayDrag moves it from 0 to 1, this script
			// moves it from 1 to 2, and Shower moves it from 2 to 3.
			if(AppController.NextObject==1)
				{
				NextObject.GetComponent<Animator>().SetFloat("IdleToPop", 1f);
				AppController.NextObject++;
				}
			}

		
		//kids leave screen
	if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase ==TouchPhase.Canceled)
		{
	if(detected)
			{
			if (gameObject.GetComponent<AudioSource>().isPlaying){
				gameObject.GetComponent<AudioSource> ().Stop ();
				}
				
			// Leaves whichever spot was last under the tool frozen mid-animation.
			Anim.speed=0;
				// At 10 or more counts the tool gets PopToIdle; before that it gets IdleToPop.
				if(AppController.AnimsCount >= 10)
			{
			OwnAnim.SetFloat("IdleToPop", 0f);
			OwnAnim.SetFloat("PopToIdle",1f);
			}
			
			else
			{
			OwnAnim.SetFloat("IdleToPop", 1f);
			OwnAnim.SetFloat("PopToIdle",0f);	
				
			}

			// Return to the position Start recorded, then end the drag.
			transform.position=initialPosition;
			detected = false;
	
			}
		}
		}
	}
}
