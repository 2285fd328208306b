/*
 * Drags a plunger onto one target to start its action. Awake fetches the SpriteRenderer so that
 * Start can store the default sprite; Start also resets AppController's PlungeAnimDone, AnimsCount
 * and step counter. While held, the plunger shows changeSprite and follows the finger, and
 * touching collid's render bounds while PlungeAnimDone is false activates collid and hides the
 * plunger. Each frame, once AnimsCount reaches one, NextObject's collider is enabled and
 * NextObject pops once.
 */
using UnityEngine;

[System.Serializable]
public class plunge : MonoBehaviour {
    bool detected=false;
	Vector3 initialPosition;
	Vector2 offset;
	public GameObject collid;
	public GameObject NextObject;
	
	private Animator OwnAnim;

    public Sprite changeSprite;
    private SpriteRenderer spriteChange;
    private Sprite defaultSprite;
    public virtual void Awake()
    {
        spriteChange = GetComponent<SpriteRenderer>();

       
    }
    public virtual void Start()
    {
		AppController.PlungeAnimDone=false;
		AppController.AnimsCount=0;
		AppController.NextObject=0;
        initialPosition = transform.position;

        OwnAnim = GetComponent<Animator>();
        defaultSprite = spriteChange.sprite;
    }

    public virtual void Update() 
    {
        if (Input.touchCount == 1)
        {
            var pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0));
            var touchPosition = new Vector2(pos.x, pos.y);
            if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPosition))
            {
                OwnAnim.SetFloat("IdleToPop", 0.0f);
                OwnAnim.SetFloat("PopToIdle", 1.0f);
				if(AppController.isMusic)
                AppController.ClickSound();
                offset = new Vector2(transform.position.x - touchPosition.x, transform.position.y - touchPosition.y);
                detected = true;

                
            }
            if (detected)
            {
                // Set on every drag frame; the drop and release paths both put the default sprite
                // back.
                spriteChange.sprite = changeSprite;
                transform.position = new Vector3(touchPosition.x + offset.x, touchPosition.y + offset.y, transform.position.z);
                if (gameObject.GetComponent<Renderer>().bounds.Intersects(collid.GetComponent<Renderer>().bounds) && AppController.PlungeAnimDone==false)
                {
                    
                   
                    collid.SetActive(true);
                    
					// Clearing the latch makes a re-enabled plunger wait for a fresh touch;
					// deactivating does not end this call, so the reset lines below still run.
					detected = false;
                    gameObject.SetActive(false);
                  
                    spriteChange.sprite = defaultSprite;
                    transform.position = initialPosition;

			
                }

			
            }
            if (Input.GetTouch(0).phase == TouchPhase.Canceled || Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (detected)
                {
                    spriteChange.sprite = defaultSprite;
                    // The release pose follows progress: with AnimsCount at one or more the
                    // plunger sets pop-to-idle, otherwise idle-to-pop.
                    if (AppController.AnimsCount >= 1)
                    {
                        OwnAnim.SetFloat("IdleToPop", 0.0f);
                        OwnAnim.SetFloat("PopToIdle", 1.0f);
                    }
                    else
                    {
                        OwnAnim.SetFloat("IdleToPop", 1.0f);
                        OwnAnim.SetFloat("PopToIdle", 0.0f);
                    }
                    transform.position = initialPosition;
                    detected = false;
                }
            }
        }
		// This check sits outside the touch block, so it runs every frame; step 0 makes the pop,
		// the advance to 1 and the plunger's own pop-to-idle happen once.
		if(AppController.AnimsCount>=1)
		{
			NextObject.GetComponent<Collider2D>().enabled=true;
				if(AppController.NextObject==0)
		{
			NextObject.GetComponent<Animator>().SetFloat("IdleToPop",1.0f);
			AppController.NextObject++;
			OwnAnim.SetFloat("IdleToPop",0.0f);
                        OwnAnim.SetFloat("PopToIdle",1.0f);
		}
		}
	}

	public virtual void Main(){
	
	}
}
