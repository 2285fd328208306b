/*
 * Freezes this object's Animator at start; drag tools set its speed to 1 while over it.
 */
using UnityEngine;

public class DirtAnimStop : MonoBehaviour
{
    private Animator Anim;

    void Start()
    {
        Anim = GetComponent<Animator>();
        Anim.speed = 0;
    }
    void Update()
    {
    }
}
