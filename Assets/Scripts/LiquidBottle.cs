/*
 * Drags a liquid bottle onto one of several marked targets. A touch that begins on its collider
 * shows every Indication not named "Done". Dropping the bottle's render bounds onto the first
 * active one hides and renames that target, activates the collid entry at the same index, and
 * hides the bottle along with all indications. Each frame, once AppController.AnimsCount reaches
 * four, NextObject's collider is enabled, and at step 1 NextObject pops and the shared step
 * advances.
 */
using UnityEngine;

[System.Serializable]
public class LiquidBottle : MonoBehaviour{
    bool detected=false;
	Vector3 initialPosition;
	Vector2 offset;
	public GameObject[] collid;
	public GameObject[] Indication;
	public GameObject NextObject;
	
	private Animator OwnAnim;
    public virtual void Start () 
    {
		initialPosition=transform.position;	
		OwnAnim = GetComponent<Animator>();
	}
		
	public virtual void OnEnable () {
		// OnEnable runs before Start on first activation, so OwnAnim can still be null here; each
		// later re-enable replays the pop pose.
		if(OwnAnim == null)
			OwnAnim = GetComponent<Animator>();
		OwnAnim.SetFloat("IdleToPop",1.0f);
        OwnAnim.SetFloat("PopToIdle",0.0f);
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
				offset = new Vector2(transform.position.x - touchPosition.x,transform.position.y - touchPosition.y);
				detected = true;
				for(int i =0;i<Indication.Length;i++)
				{
					// A target renamed "Done" at a drop is skipped here, so a used target stays
					// hidden on later grabs.
					if(Indication[i].name!="Done")
						Indication[i].SetActive(true);
				}
			}
			if (detected)
			{	transform.position = new Vector3(touchPosition.x + offset.x,touchPosition.y + offset.y,transform.position.z);
				if(gameObject.GetComponent<Renderer>().bounds.Intersects(Indication[0].GetComponent<Renderer>().bounds) && Indication[0].activeInHierarchy)
				{
					Indication[0].SetActive(false);
					Indication[0].name = "Done";
					collid[0].SetActive(true);
					// Deactivating does not end this call, so the lines after still run and the
					// bottle is back at its start when it is enabled again.
					gameObject.SetActive(false);
					detected = false;
					transform.position = initialPosition;
					DeActiveIndication();
				}
				else if(gameObject.GetComponent<Renderer>().bounds.Intersects(Indication[1].GetComponent<Renderer>().bounds) && Indication[1].activeInHierarchy)
				{
					Indication[1].SetActive(false);
					Indication[1].name = "Done";
					collid[1].SetActive(true);
					gameObject.SetActive(false);
					detected = false;
					transform.position = initialPosition;
					DeActiveIndication();
				}
			
				else if(gameObject.GetComponent<Renderer>().bounds.Intersects(Indication[2].GetComponent<Renderer>().bounds) && Indication[2].activeInHierarchy)
				{
					Indication[2].SetActive(false);
					Indication[2].name = "Done";
					collid[2].SetActive(true);
					gameObject.SetActive(false);
					detected = false;
					transform.position = initialPosition;
					DeActiveIndication();
				}			
			}
			if(Input.GetTouch(0).phase==TouchPhase.Canceled || Input.GetTouch(0).phase==TouchPhase.Ended)
			{
				if(detected)
				{
				DeActiveIndication();
				if(AppController.AnimsCount>=4)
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
			// This check sits outside the touch block, so it runs every frame; the step check
			// makes the pop and advance happen once, while the collider enable repeats.
			if(AppController.AnimsCount>=4)
			{
				NextObject.GetComponent<Collider2D>().enabled=true;
				if(AppController.NextObject==1)
				{
					NextObject.GetComponent<Animator>().SetFloat("IdleToPop",1.0f);
					AppController.NextObject++;
					
				OwnAnim.SetFloat("IdleToPop",0.0f);
                OwnAnim.SetFloat("PopToIdle",1.0f);
				
				}
			}
		}
	
	 public virtual void DeActiveIndication()
	{
		
		for(int i=0;i<Indication.Length;i++)
		{
			Indication[i].SetActive(false);
		}
	} 
	
	public virtual void Main(){
	
	}
}
