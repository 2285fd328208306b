/*
 * Makes this sprite a tap button for touch screens. When a lone touch begins and its world point
 * hits this object's 2D collider, btnType picks the action: 1 loads scene index 2, 2 and 3 open
 * store pages, and 4 and 5 flip AppController's sound and music flags while swapping between
 * changeSprite and the sprite stored in Start. Awake must fetch the renderer before Start reads
 * its sprite.
 */
using UnityEngine;

[System.Serializable]
public class ButtonClick : MonoBehaviour 
{
	
	public int btnType;
	public int lvlNumber;
	/// <summary>
	/// Latches when a touch begins so a held finger acts once; it is cleared when that touch ends
	/// or is canceled.
	/// </summary>
	bool detected=false;
	
	public Sprite changeSprite;
    private SpriteRenderer spriteChange;
    private Sprite defaultSprite;
	private bool soundOn;
	private bool musicOn;

    public virtual void Awake()
    {
        spriteChange = GetComponent<SpriteRenderer>();
		soundOn =true;
		musicOn =true;
    }

	public virtual void Start () 
	{
		defaultSprite = spriteChange.sprite;
	}
	

	public virtual void Update ()
	{
	if (Input.touchCount == 1){
			var pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0));
			var touchPosition = new Vector2(pos.x, pos.y);
			if (Input.GetTouch(0).phase==TouchPhase.Began && !detected)
			{
				// This one check guards the whole btnType chain, but detected is still set further
				// down on every touch that begins, whether or not it hits.
				if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPosition))
				if(btnType==1)
				{   if(AppController.isMusic)
						AppController.ClickSound();
					Application.LoadLevel(2);
					
				}
				else if(btnType==2)
				{
					 if(AppController.isMusic)	
						AppController.ClickSound();
						Application.OpenURL("market://details?id=com.example.studio");
				}
					else if(btnType==3)
				{
					  if(AppController.isMusic)	
						AppController.ClickSound();
					Application.OpenURL("market://details?id=com.example.studio.cleanupgame");
				}
				
				else if(btnType==4)
					{
						if(lvlNumber==0)
						{
							
							// soundOn belongs to this button and starts true in Awake whatever
							// AppController.isSound holds, so the first toggle turns sound off.
							if(soundOn)
							{
								spriteChange.sprite = changeSprite;
								soundOn =false;
								AppController.isSound =false;
								MainMenuSound.StopSound();
							}
							else
							{
								spriteChange.sprite = defaultSprite;
								soundOn=true;
								AppController.isSound =true;
								MainMenuSound.PlaySound();
								
								if(AppController.isMusic)
								  AppController.ClickSound();
							}
						}
					}
					else if(btnType==5)
					{
						if(lvlNumber==0)
						{
							// When turning music off, the click plays first while isMusic is still
							// true; when turning it back on, isMusic is still false at the check,
							// so no click plays.
							if(musicOn)
							{
								if(AppController.isMusic)
							  AppController.ClickSound();
								spriteChange.sprite = changeSprite;
								musicOn =false;							
								AppController.isMusic =false;
							}
							else
							{
								if(AppController.isMusic)
							  AppController.ClickSound();
								spriteChange.sprite = defaultSprite;
								musicOn=true;
								AppController.isMusic =true;
							}
						}
					}
					
				detected=true;	
			}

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
