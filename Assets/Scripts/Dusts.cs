/*
 * Makes a dust piece that is dragged with one finger onto a target and then removed. A touch that
 * begins on its collider stores the finger offset. While held, the piece follows the finger, and
 * once its render bounds meet collid's it plays its clip if music is on, adds one to
 * AppController.ItemsDone and deactivates itself.
 */
using UnityEngine;

[System.Serializable]
public class Dusts : MonoBehaviour 
{
	bool detected = false;
	Vector2 offset;
	public GameObject collid;

	public virtual void Start () {
		

				
	}
	
	
	public virtual void Update () 
	{
		if (Input.touchCount == 1){
			var pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0));
			var touchPosition = new Vector2(pos.x, pos.y);
			if (Input.GetTouch(0).phase==TouchPhase.Began && !detected && GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPosition))
			{
				if(AppController.isMusic)
				    AppController.ClickSound();
				offset = new Vector2(transform.position.x - touchPosition.x,transform.position.y - touchPosition.y);
				detected = true;
			}
			if (detected)
			{
				
				transform.position = new Vector3(touchPosition.x + offset.x,touchPosition.y + offset.y,transform.position.z);
				if(gameObject.GetComponent<Renderer>().bounds.Intersects(collid.GetComponent<Renderer>().bounds))
				{
					if(AppController.isMusic && !GetComponent<AudioSource>().isPlaying)
						AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, transform.position);
					// The piece is deactivated in the same frame, so each one adds to ItemsDone
					// only once, and its clip plays on an object of its own.
					AppController.ItemsDone++;
					gameObject.SetActive(false);
					
				
				}
				
			
			}
			// Release only clears the latch; no start position is stored, so the piece stays where
			// it was dropped.
			if(Input.GetTouch(0).phase==TouchPhase.Canceled || Input.GetTouch(0).phase==TouchPhase.Ended)
			{
				if(detected)
				detected=false;
			}
			}
				
			
	}
	
	public virtual void Main(){
	
	}
}
