/*
 * Runs the fourth tool, a machine whose ObjForCollision part runs the Animator of the first of
 * four spots it overlaps, with a sound that loops for the whole drag. At an AnimsCount of 12 or
 * more, NextObject's collider is enabled. When AppController.NextObject is 3, as DragCap leaves
 * it, NextObject pops and the counter moves to 4. Release stops the sound and spot, takes
 * PopToIdle when the step is done or IdleToPop otherwise, and returns the machine home.
 */
using UnityEngine;

public class DragMachine : MonoBehaviour
{
    private bool detected;
    private Vector3 initialPosition;
    private Vector2 offset;
    public GameObject[] collid;
    public GameObject NextObject;
    private Animator OwnAnim;
    public GameObject ObjForCollision;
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
                // Only a touch that begins on this collider grabs the machine; sliding a finger
                // onto it later does not, because detected is set only in the Began phase.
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

                    offset = new Vector2(transform.position.x - touchPos.x, transform.position.y - touchPos.y);
                    detected = true;
                }
            }

            // If finger is dragging Dirt Object  
            if (detected)
            {
                if (AppController.isMusic && !GetComponent<AudioSource>().isPlaying)
                    GetComponent<AudioSource>().Play();
                transform.position = new Vector3(touchPos.x + offset.x, touchPos.y + offset.y, transform.position.z);
                // Checks run in array order and only the first overlap animates; collid needs four
                // entries.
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
            // The thresholds build on one another: 4 for DragDirtSpray, 8 for DragCloth, 12 here
            // and 15 for DragCrackSpray. The count is shared by these tools until BackToMain
            // resets it to 0.
            if (AppController.AnimsCount >= 12)
            {
                // Enable the Bottle Box colider
                NextObject.GetComponent<Collider2D>().enabled = true;
                if (AppController.NextObject == 3)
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
                    // When 12 has been reached the machine takes PopToIdle, otherwise IdleToPop,
                    // before it returns to its start.
                    if (AppController.AnimsCount >= 12)
                    {
                        OwnAnim.SetFloat("IdleToPop", 0);
                        OwnAnim.SetFloat("PopToIdle", 1);
                    }
                    else
                    {
                        OwnAnim.SetFloat("IdleToPop", 1);
                        OwnAnim.SetFloat("PopToIdle", 0);
                    }
                    transform.position = initialPosition;
                    detected = false;
                }
            }
        }
    }
}
