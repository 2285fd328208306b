/*
 * A mouse-driven drag for platforms other than Android. Pressing on this object's collider grabs
 * it with its grip offset and shows changeSprite while the button is held. OnMouseUp restores the
 * starting sprite and lets go, leaving the object where it was dropped.
 */
using UnityEngine;

public class Draging : MonoBehaviour
{
    private bool detected;
    private Vector3 initialPosition;
    private Vector2 offset;
    public GameObject collid;
    public Sprite changeSprite;
    private SpriteRenderer spriteChange;
    private Sprite defaultSprite;
    void Awake()
    {
        spriteChange = GetComponent<SpriteRenderer>();
    }
    void Start()
    {
        // This is read in Start, after Awake has cached the renderer, so the original sprite can
        // be restored on release.
        defaultSprite = spriteChange.sprite;
        initialPosition = transform.position;
    }
    void Update()
    {
        // On Android all mouse input is ignored here.
        if (Input.GetMouseButton(0) && Application.platform != RuntimePlatform.Android)
        {
            Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // Convert touch position to Vector2
            Vector2 touchPos = new Vector2(wp.x, wp.y);

            // Touch Begin
            if (Input.GetMouseButtonDown(0) && GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
            {
                // set offset
                offset = new Vector2(transform.position.x - touchPos.x, transform.position.y - touchPos.y);
                detected = true;
            }


            if (detected == true)
            {
                spriteChange.sprite = changeSprite;
                transform.position = new Vector3(touchPos.x + offset.x, touchPos.y + offset.y, transform.position.z);
            }

        }

    }

    /// <summary>
    /// Unity calls this when the button is released after a press that began on this collider.
    /// </summary>
    void OnMouseUp()
    {
        spriteChange.sprite = defaultSprite;
        detected = false;
    }
}
