using UnityEngine;

/// <summary>
/// Button with two modes: btnType 0 loads scene lvlNumber, btnType 1 swaps PreviousScene for
/// NextScene within the current scene and then hides itself.
/// </summary>
public class BtnNext : MonoBehaviour
{
    public int btnType;
    public int lvlNumber;
    private bool detected;
    public GameObject PreviousScene;
    public GameObject NextScene;
    void Start()
    {
    }
    void Update()
    {

        if (Input.touchCount == 1)
        {
            Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

            // Convert touch position to Vector2
            Vector2 touchPos = new Vector2(wp.x, wp.y);

            // Touch Begin
            if (Input.GetTouch(0).phase == TouchPhase.Began && !detected)
            {
                // The press counts only when the topmost collider at the touch point is this
                // button's own.
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    // if it's Level Button press
                    if (btnType == 0)
                    {
                        // sound 
                        if (AppController.isMusic)
                        {
                            AppController.ClickSound();
                        }

                        // load level
                        Application.LoadLevel(lvlNumber);
                    }
                    // if it's Continue Button press
                    else if (btnType == 1)
                    {
                        // sound 
                        if (AppController.isMusic)
                        {
                            AppController.ClickSound();
                        }

                        // Active new scene, Deactive old Scene and Discard current button
                        NextScene.SetActive(true);
                        // NextScene is activated before PreviousScene is hidden, and the button
                        // hides itself last, so no frame shows neither scene.
                        PreviousScene.SetActive(false);
                        this.gameObject.SetActive(false);
                    }
                }
                // Latches the touch even when it misses, so sliding the same finger onto the
                // button does not press it.
                detected = true;
            }

            // If finger is moded away or touch is canceled or ended
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                if (detected)
                    detected = false;
            }
        }
    }
}
