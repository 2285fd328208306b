/*
 * Lets one finger drag a cap onto its bottle. A touch that begins on the cap grabs it and keeps
 * the grip offset, and the cap then follows the finger. When its renderer bounds overlap
 * RespectiveObject's, it shows that object, enables NextObject's collider, pops NextObject at the
 * third tool step, and hides itself. If the cap is released before that, it snaps back to where it
 * started.
 */
using UnityEngine;

public class DragCap : MonoBehaviour
{
    private bool detected;
    private Vector3 initialPosition;
    private Vector2 offset;
    public GameObject RespectiveObject;
    public GameObject NextObject;
    private Animator OwnAnim;

    void Start()
    {
        initialPosition = transform.position;
        OwnAnim = GetComponent<Animator>();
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
                // OverlapPoint returns a single collider, so if another collider at that point is
                // returned instead, the cap is not grabbed.
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    // Set Animators
                    OwnAnim.SetFloat("IdleToPop", 0);
                    OwnAnim.SetFloat("PopToIdle", 1);

                    // Play Click Sound
                    if (AppController.isMusic)
                    {
                        AppController.ClickSound();
                    }

                    // Set offset
                    offset = new Vector2(transform.position.x - touchPos.x, transform.position.y - touchPos.y);
                    detected = true;
                }
            }

            // If finger is dragging Dirt Object  
            if (detected)
            {
                // Adding the grab offset keeps the grip point. For example, a cap at (2, 1)
                // touched at (1.5, 0.5) gives an offset of (0.5, 0.5), so a finger at (3, 3)
                // places the cap at (3.5, 3.5); z is kept.
                transform.position = new Vector3(touchPos.x + offset.x, touchPos.y + offset.y, transform.position.z);

                // if cap is dragged on respective object
                if (gameObject.GetComponent<Renderer>().bounds.Intersects(RespectiveObject.GetComponent<Renderer>().bounds))
                {
                    // Active the Bottle
                    RespectiveObject.SetActive(true);

                    // Enable the Bottle Box colider
                    NextObject.GetComponent<Collider2D>().enabled = true;

                    // AppController.NextObject orders the tools: DragDirtSpray moves it from 0 to
                    // 1, DragCloth from 1 to 2, this script from 2 to 3 and DragMachine from 3 to
                    // 4. The equality test pops NextObject only at this step, and only once.
                    if (AppController.NextObject == 2)
                    {
                        NextObject.GetComponent<Animator>().SetFloat("IdleToPop", 1);
                        AppController.NextObject += 1;
                    }

                    // Destroy Cap
                    gameObject.SetActive(false);
                }
            }

            // If finger is moded away or touch is canceled or ended
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                if (detected)
                {
                    // Set Animators
                    OwnAnim.SetFloat("IdleToPop", 1);
                    OwnAnim.SetFloat("PopToIdle", 0);
                    // A drop on the target hides the cap and stops its updates, so only a cap
                    // released short of the target returns here.
                    transform.position = initialPosition;
                    detected = false;
                }
            }
        }
    }
}
