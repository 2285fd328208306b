/*
 * Handles a tap on a one-shot button whose effect depends on btnType. Type 0 plays the click sound
 * if music is on, sets WaterAnim's animator speed to 1, and hides the button. Type 1 hides
 * WaterAnim, adds one to AppController.ItemsDone, and hides the button.
 */
using UnityEngine;

[System.Serializable]
public class FlushBtn : MonoBehaviour {
	
	private bool detected = false;
	
	//btn type for which btn that will used
	public int btnType;
	
	
	//water animation on flush btn;
	
	public GameObject WaterAnim;
	
	
	
	// Use this for initialization
	public void Start () {
		
	}
	
	public void Update ()
	{
		if(Input.touchCount ==1)
		{
			Vector3 p = Camera.main.ScreenToWorldPoint (Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2(p.x,p.y);	
			
			
			if(Input.GetTouch(0).phase == TouchPhase.Began && detected == false)
			{
				// The btnType branches run only when the touch lands on this collider; a btnType
				// other than 0 or 1 does nothing.
				if(this.GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
				if(btnType == 0)
				{
					if(AppController.isMusic==true)
					AppController.ClickSound();
					
					
					//do water animation
					WaterAnim.GetComponent<Animator>().speed=1;
					// The button hides itself, so each instance can act only once while it stays
					// inactive.
					gameObject.SetActive(false);
				}
				
				else if(btnType == 1)
				{
					WaterAnim.SetActive(false);
					AppController.ItemsDone++;
					gameObject.SetActive(false);
				}
				detected= true;
				
			}
			
			
			
			// detected is cleared only when the touch ends or is canceled, so one touch cannot
			// trigger twice.
			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase ==TouchPhase.Canceled)
				
			{
				
				
						if(detected)
			{
				detected=false;
				
				}
				
				
			
			}
		}		
	}
}
