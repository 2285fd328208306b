/*
 * Runs the first spray tool of the sequence. Dragging it loops its sound and runs the Animator of
 * whichever of four dirt spots is first, in array order, to overlap ObjForCollision's bounds. When
 * AppController.AnimsCount reaches 4, NextObject's collider is enabled; while
 * AppController.NextObject is still 0, NextObject pops and the counter moves to 1, which DragCloth
 * waits for. Release stops the sound and spot, picks the pose by the same threshold, and returns
 * the spray home.
 */
using UnityEngine;

public class DragDirtSpray : MonoBehaviour
{
    private bool detected;
    private Vector3 initialPosition;
    private Vector2 offset;
    public GameObject[] collid;
    public GameObject ObjForCollision;
    public GameObject NextObject;
    private Animator OwnAnim;
    private Animator Anim;

    void Start()
    {
        initialPosition = transform.position;
        OwnAnim = GetComponent<Animator>();
        // Starting Anim on collid[0] gives the pause before each check a target on the first drag
        // frame.
        Anim = collid[0].GetComponent<Animator>();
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
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
                {
                    // Set Animators
                    OwnAnim.SetFloat("SprayToPop", 0);
                    OwnAnim.SetFloat("SprayToIdle", 0);
                    OwnAnim.SetFloat("IdleToSpray", 1);
                    OwnAnim.SetFloat("PopToSpray", 1);

                    // Play Click Sound
                    if (AppController.isMusic)
                    {
                        AppController.ClickSound();
                    }

                    // For example, a spray at (0, -3) touched at (0.2, -2.8) gives an offset of
                    // (-0.2, -0.2), so the spray keeps that gap as the finger moves.
                    offset = new Vector2(transform.position.x - touchPos.x, transform.position.y - touchPos.y);
                    detected = true;
                }
            }

            // If finger is dragging Dirt Object  
            if (detected)
            {
                // The sound runs through the whole drag, whether the spray is over dirt or not.
                if (AppController.isMusic && !GetComponent<AudioSource>().isPlaying)
                    GetComponent<AudioSource>().Play();
                transform.position = new Vector3(touchPos.x + offset.x, touchPos.y + offset.y, transform.position.z);
                // The first overlapping spot in array order animates; collid needs four entries.
                // Pause the spot run last; the one under the tool runs again below.
                Anim.speed = 0;
                if (ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[0].GetComponent<Renderer>().bounds))
                {
                    // intersect animation
                    Anim = collid[0].GetComponent<Animator>();
                    Anim.speed = 1;
                }
                else if (ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[1].GetComponent<Renderer>().bounds))
                {
                    // intersect animation
                    Anim = collid[1].GetComponent<Animator>();
                    Anim.speed = 1;
                }
                else if (ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[2].GetComponent<Renderer>().bounds))
                {
                    // intersect animation
                    Anim = collid[2].GetComponent<Animator>();
                    Anim.speed = 1;
                }
                else if (ObjForCollision.GetComponent<Renderer>().bounds.Intersects(collid[3].GetComponent<Renderer>().bounds))
                {
                    // intersect animation
                    Anim = collid[3].GetComponent<Animator>();
                    Anim.speed = 1;
                }
                else
                {
                    // stop intersect anim
                    Anim.speed = 0;
                }
            }

            // No drag is needed for this check, so a spot that finishes after release still
            // unlocks the next tool on the next frame with exactly one touch.
            if (AppController.AnimsCount >= 4)
            {
                // Enable the Bottle Box colider
                NextObject.GetComponent<Collider2D>().enabled = true;
                if (AppController.NextObject == 0)
                {
                    NextObject.GetComponent<Animator>().SetFloat("IdleToPop", 1);
                    AppController.NextObject += 1;
                }
            }


            // If finger is moded away or touch is canceled or ended
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {

                if (detected)
                {
                    // Set Animators
                    if (GetComponent<AudioSource>().isPlaying)
                        GetComponent<AudioSource>().Stop();
                    Anim.speed = 0;
                    // At 4 or more the spray returns to idle through SprayToIdle; below 4 it goes
                    // back to pop through SprayToPop.
                    if (AppController.AnimsCount >= 4)
                    {
                        OwnAnim.SetFloat("IdleToSpray", 0);
                        OwnAnim.SetFloat("SprayToIdle", 1);
                    }
                    else
                    {
                        OwnAnim.SetFloat("PopToSpray", 0);
                        OwnAnim.SetFloat("SprayToPop", 1);
                    }
                    transform.position = initialPosition;
                    detected = false;
                }
            }
        }
    }
}
