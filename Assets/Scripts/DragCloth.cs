/*
 * Lets one finger drag a cloth over dirt spots. Each spot's Animator runs only while the cloth's
 * renderer bounds overlap that spot, and the cloth's sound plays over spots that are still active.
 * Once the shared AppController.AnimsCount reaches 8, NextObject's collider is enabled; if
 * AppController.NextObject is 1, NextObject pops and the counter moves to 2. Release stops the
 * sound and the current spot, sets the cloth's pose by whether 8 was reached, and returns the
 * cloth to its start.
 */
using UnityEngine;

public class DragCloth : MonoBehaviour
{
    private bool detected;
    private Vector3 initialPosition;
    private Vector2 offset;
    public GameObject[] collid;
    public GameObject NextObject;
    private Animator OwnAnim;
    private Animator Anim;
    void Start()
    {
        initialPosition = transform.position;
        OwnAnim = GetComponent<Animator>();
        // Anim starts on the first spot, so the pause before each check and the pause on release
        // always have an Animator to act on.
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
                    OwnAnim.SetFloat("IdleToPop", 0);
                    OwnAnim.SetFloat("PopToIdle", 1);

                    // Play Click Sound
                    if (AppController.isMusic)
                    {
                        AppController.ClickSound();
                    }
                    // This is the offset from finger to cloth; it is added back each frame so the
                    // cloth does not jump to the finger.
                    offset = new Vector2(transform.position.x - touchPos.x, transform.position.y - touchPos.y);
                    detected = true;
                }
            }

            // If finger is dragging Dirt Object  
            if (detected)
            {
                transform.position = new Vector3(touchPos.x + offset.x, touchPos.y + offset.y, transform.position.z);
                // Only the first overlapping spot in array order animates; collid must hold at
                // least four entries or the later checks throw.
                // Pause the spot run last; the one under the tool runs again below.
                Anim.speed = 0;
                // Sound needs music on, nothing already playing and the spot still active. A spot
                // that has hidden itself stays silent, but its Animator still gets speed 1.
                if (this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[0].GetComponent<Renderer>().bounds))
                {
                    // sound
                    if (AppController.isMusic && !GetComponent<AudioSource>().isPlaying)
                        if (collid[0].activeInHierarchy)
                            GetComponent<AudioSource>().Play();

                    // intersect animation
                    Anim = collid[0].GetComponent<Animator>();
                    Anim.speed = 1;
                }
                else if (this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[1].GetComponent<Renderer>().bounds))
                {
                    // sound
                    if (AppController.isMusic && !GetComponent<AudioSource>().isPlaying)
                        if (collid[1].activeInHierarchy)
                            GetComponent<AudioSource>().Play();

                    // intersect animation
                    Anim = collid[1].GetComponent<Animator>();
                    Anim.speed = 1;
                }
                else if (this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[2].GetComponent<Renderer>().bounds))
                {
                    // sound
                    if (AppController.isMusic && !GetComponent<AudioSource>().isPlaying)
                        if (collid[2].activeInHierarchy)
                            GetComponent<AudioSource>().Play();

                    // intersect animation
                    Anim = collid[2].GetComponent<Animator>();
                    Anim.speed = 1;
                }
                else if (this.gameObject.GetComponent<Renderer>().bounds.Intersects(collid[3].GetComponent<Renderer>().bounds))
                {
                    // sound
                    if (AppController.isMusic && !GetComponent<AudioSource>().isPlaying)
                        if (collid[3].activeInHierarchy)
                            GetComponent<AudioSource>().Play();

                    // intersect animation
                    Anim = collid[3].GetComponent<Animator>();
                    Anim.speed = 1;
                }
                else
                {
                    // stop sound
                    if (GetComponent<AudioSource>().isPlaying)
                    {
                        // When the cloth is over no spot, the sound stops, so it runs only while
                        // the cloth is over a spot.
                        GetComponent<AudioSource>().Stop();
                    }

                    // stop intersect anim
                    Anim.speed = 0;
                }
            }

            // This runs on every one-touch frame, dragging or not. The collider is re-enabled each
            // time, but the equality test pops NextObject once, and only after DragDirtSpray has
            // raised the counter from 0 to 1.
            if (AppController.AnimsCount >= 8)
            {
                // Enable the Bottle Box colider
                NextObject.GetComponent<Collider2D>().enabled = true;
                if (AppController.NextObject == 1)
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
                    // At 8 or more the cloth takes the PopToIdle pose, otherwise IdleToPop, before
                    // it returns to its start.
                    if (AppController.AnimsCount >= 8)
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
