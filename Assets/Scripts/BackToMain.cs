using UnityEngine;

/// <summary>
/// Back button: on a single touch that begins over this object's own collider, stops the gameplay
/// sound, resets the shared progress counters in AppController and loads scene index 1.
/// </summary>
public class BackToMain : MonoBehaviour
{
    public int btnType;
    private bool detected;

    void Start()
    {
    }
    void Update()
    {

        // Only single-finger input is handled; with two or more touches nothing here runs, so the
        // detected flag is not cleared until a later single touch ends.
        if (Input.touchCount == 1)
        {
            Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

            // Convert touch position to Vector2
            Vector2 touchPos = new Vector2(wp.x, wp.y);

            // Touch Begin
            if (Input.GetTouch(0).phase == TouchPhase.Began && !detected)
            {
                // OverlapPoint returns only one collider, so if another collider overlaps this one
                // at the touch point the comparison can fail and the press is ignored.
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    // if it's Back Button press
                    if (btnType == 1)
                    {
                        // sound
                        if (AppController.isMusic)
                        {
                            AppController.ClickSound();
                        }

                        // find Sound Object in scene
                        GameObject soundObject = GameObject.Find("SoundObject");
                        // The sound object may already be gone, so it is only destroyed when
                        // found; AudioBegin is cleared first so the playing state does not stay
                        // true after the object is removed.
                        if (soundObject)
                        {
                            // set playing sound to false
                            GamePlaySound.AudioBegin = false;

                            // destroy it
                            Destroy(soundObject);
                        }

                        // set the values
                        AppController.NextObject = 0;
                        // These counters are static and outlive the scene, so they must be zeroed
                        // here or the cleaning thresholds in the drag scripts would already count
                        // as met on the next play.
                        AppController.AnimsCount = 0;
                        AppController.ItemsDone = 0;
                        AppController.PlungeAnimDone = false;

                        // load level
                        Application.LoadLevel(1);
                    }
                }

                // Set whether or not the button was hit, so one touch can trigger at most one
                // press until it ends or is canceled.
                detected = true;
            }

            // If finger is moded away or touch is canceled or ended
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                if (detected == true)
                    detected = false;

            }
        }
    }
}
