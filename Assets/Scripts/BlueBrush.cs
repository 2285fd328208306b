/*
 * Makes this brush draggable, and lets it clear up to three dirt spots. A single touch that begins
 * on the brush's own collider starts a drag, and the brush then follows the finger. While it is
 * dragged, the DirtAnim animator runs. Each active spot in collid that the brush's renderer bounds
 * overlap is hidden and adds one to the shared AppController.AnimsCount. At 7 counts, and only
 * while AppController.NextObject is 2, BtnNext is shown. On release the dirt animation pauses, the
 * brush's own animator floats are set, and the brush snaps back to where Start found it.
 */
using UnityEngine;

[System.Serializable]
public class BlueBrush : MonoBehaviour {
	
	/// <summary>
	/// True from a touch that began on this collider until that touch ends or is canceled; it gates
	/// both dragging and release handling.
	/// </summary>
	private bool detected = false;
	private Vector3 initialPosition;
	/// <summary>
	/// Finger-to-brush distance taken at grab time, so the brush keeps its place under the finger
	/// instead of jumping to it.
	/// </summary>
	private Vector2 offset;
	
	//declaration for collider object
	public GameObject[]collid;
	
	//declaration for end evening to next step
	public GameObject BtnNext;
	
	private Animator OwnAnim;
	
	public GameObject DirtAnim;
			
	private Animator Anim;
	


	public void Start () {
	
	initialPosition = transform.position;
	
	OwnAnim = GetComponent<Animator>();
	Anim = DirtAnim.GetComponent<Animator>();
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
		// Example: brush at (2,1), touch at (1.5,0.5) gives offset (0.5,0.5); if the finger then
		// moves to (3,3), the brush is drawn at (3.5,3.5).
		offset = new Vector2(transform.position.x-touchPos.x,transform.position.y-touchPos.y);
		detected = true;
		}

	if(detected == true)
		{
		Anim.speed=1;
		transform.position = new Vector3(touchPos.x+offset.x,touchPos.y+offset.y,transform.position.z);
		
	// Spots are tried in array order, so at most one is cleared per frame. Hiding a spot makes its
	// activeInHierarchy test fail from then on, so each spot adds to AnimsCount once. collid needs
	// at least three entries.
	if(this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[0].GetComponent<Renderer>().bounds) && collid[0].activeInHierarchy ==true )
			{
			if(AppController.isMusic==true && (!gameObject.GetComponent<AudioSource>().isPlaying))
				{
				gameObject.GetComponent<AudioSource>().Play();
				}
				collid[0].SetActive(false);
				AppController.AnimsCount +=1;
			
			
			}
	else if(this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[1].GetComponent<Renderer>().bounds) && collid[1].activeInHierarchy ==true )
			{
			if(AppController.isMusic==true && (!gameObject.GetComponent<AudioSource>().isPlaying))
				{
				gameObject.GetComponent<AudioSource>().Play();
				}
				collid[1].SetActive(false);
				AppController.AnimsCount +=1;
			
		
			}
	else if(this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[2].GetComponent<Renderer>().bounds) && collid[2].activeInHierarchy ==true )
			{
			if(AppController.isMusic==true && (!gameObject.GetComponent<AudioSource>().isPlaying))
				{
				gameObject.GetComponent<AudioSource>().Play();
				}
			
			
			collid[2].SetActive(false);
				AppController.AnimsCount +=1;
		
			}
	
			
			
		}
		
		
		    
	/*when the animation goes more than number(currently 7) then a btn will interact with post animation 
		 then will turn to next scene for the mission activity*/
		 
	if(AppController.AnimsCount >= 7 && AppController.NextObject==2)		
		{
				// The NextObject check plus the increment below make this run only once.
				this.BtnNext.SetActive(true);
		
					AppController.NextObject++;
		}
			
		
		//kids leave screen
	if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase ==TouchPhase.Canceled)
		{
	if(detected)
			{
			// Freezes the dirt animation wherever it stopped until the next drag sets the speed
			// back to 1.
			Anim.speed=0;
			
			
		
				// Once the goal count is met, the brush gets PopToIdle; before that it gets
				// IdleToPop.
				if(AppController.AnimsCount >= 7)
			{
			OwnAnim.SetFloat("IdleToPop", 0f);
			OwnAnim.SetFloat("PopToIdle",1f);
			}
			
			else
			{
			OwnAnim.SetFloat("IdleToPop", 1f);
			OwnAnim.SetFloat("PopToIdle",0f);	
				
			}

			// Snap back before clearing detected, so the next grab measures its offset from the
			// start spot.
			transform.position=initialPosition;
			detected = false;
	
			}
		}
		}
	}
}
