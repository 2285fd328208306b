/*
 * Runs the last spray tool. While the finger drags it, its sound loops, and the first of three
 * crack spots whose bounds overlap ObjForCollision (not the spray itself) runs its Animator. Once
 * AppController.AnimsCount reaches 15, BtnNext is shown; no other tool is unlocked here. On
 * release the sound and current spot stop, the pose depends on whether 15 was reached, and the
 * spray returns to its start.
 */
using UnityEngine;

public class DragCrackSpray : MonoBehaviour
{
    private bool detected;
    private Vector3 initialPosition;
    private Vector2 offset;
    public GameObject[] collid;
    public GameObject ObjForCollision;
    public GameObject BtnNext;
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
                // On grab all four transition floats are set, so the spray enters its spraying
                // pose from either idle or pop.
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

                    offset = new Vector2(transform.position.x - touchPos.x, transform.position.y - touchPos.y);
                    detected = true;
                }
            }

            // If finger is dragging Dirt Object  
            if (detected)
            {
                // The sound runs for the whole drag, whether the spray is over a crack or not,
                // unlike DragCloth, which plays only over a spot.
                if (AppController.isMusic && !GetComponent<AudioSource>().isPlaying)
                    GetComponent<AudioSource>().Play();
                transform.position = new Vector3(touchPos.x + offset.x, touchPos.y + offset.y, transform.position.z);
                // Only the first three collid entries are checked; the first overlap in array
                // order wins.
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
                else
                {
                    // stop intersect anim
                    Anim.speed = 0;
                }
            }
            // This is tested on each one-touch frame, dragging or not; activating BtnNext again
            // while it is already active changes nothing.
            if (AppController.AnimsCount >= 15)
                BtnNext.SetActive(true);

            // If finger is moded away or touch is canceled or ended
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                if (detected)
                {
                    // Set Animators
                    if (GetComponent<AudioSource>().isPlaying)
                        GetComponent<AudioSource>().Stop();
                    Anim.speed = 0;
                    // When the step is done, the pop and spray floats are cleared and SprayToIdle
                    // is set; otherwise SprayToPop is set.
                    if (AppController.AnimsCount >= 15)
                    {
                        OwnAnim.SetFloat("IdleToPop", 0);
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
