/*
 * Drives a strip of child items spaced distance apart that the user swipes sideways to pick one.
 * OnEnable lays out the children and jumps to the saved selectedChar. Update hides children
 * outside world x ±1.6, clamps the strip and derives selected from its position. While the mouse
 * is held, Update turns drags into the velocity greitis. After release, the velocity decays and
 * the strip eases onto the nearest child. greitis and selected are static and shared.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Scrolling : MonoBehaviour {
    public static Scrolling Instance { get; private set; }

    public float slowDown = 0.95f;
    public float speed = 5f, sensitivity = 0.1f;
    
    private Vector2 currentPosition, lastPosition, deltaPosition;

    public float distance;
    private bool triggered;
    public static float greitis;
    
    int total;
    public static int selected;
    int oldSelected;
    
    float adjuster;
    
    private void Awake()
    {
        // Drag deltas are scaled by 500 over the shorter screen side, so swipes covering the same
        // screen fraction give similar speed. On a 1000-pixel short side, adjuster is 0.5.
        adjuster = 500f / Mathf.Min(Screen.width, Screen.height);
        Instance = this;
        greitis = 0;
        // total is counted once here, so children added later don't widen the clamp range.
        total = transform.childCount;
    }

    void OnEnable()
    {
        selected = PlayerPrefs.GetInt("selectedChar");
        oldSelected = selected;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i).transform;
            // Child i sits at local x = i*distance. The strip is shifted by -selected*distance so
            // the selected child starts at the origin.
            child.localPosition = new Vector3(i * distance, child.localPosition.y, 0);
        }
        transform.localPosition = new Vector3(-selected * distance, transform.localPosition.y, 0);
    }

    void Update()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i).transform;
            // Only children within world x ±1.6 keep their SpriteRenderer enabled.
            if (child.position.x < -1.6f || child.position.x > 1.6f)
            {
                child.GetComponent<SpriteRenderer>().enabled = false;
            }
            else
            {
                child.GetComponent<SpriteRenderer>().enabled = true;
            }
        }

        // Clamps between the last child at -(total-1)*distance and the first at 0. With 5 children
        // and distance 2, the range is [-8, 0].
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -(total-1) * distance, 0), transform.position.y, transform.position.z);
        
        // Rounds to the nearest child: x = -3.2 with distance 2 gives -1.6, which rounds to -2, so
        // selected is 2.
        selected = -Mathf.RoundToInt(transform.position.x / distance);
        if (selected != oldSelected)
        {
            oldSelected = selected;            
        }

        if (greitis != 0)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i).transform;
                if (child.position.x - transform.parent.transform.localPosition.x > -(distance - 5) && child.position.x - transform.parent.transform.localPosition.x < (distance - 5))
                {
                    child.localPosition = new Vector3(child.localPosition.x, child.localPosition.y, 0);
                }
                else
                {
                    child.localPosition = new Vector3(child.localPosition.x, child.localPosition.y, 0);
                }
            }
        }

        // Dragging only counts while no UI object is selected in the EventSystem.
        if (Input.GetMouseButton(0) && EventSystem.current.currentSelectedGameObject == null)
        {
            currentPosition = Input.mousePosition;
            // On the first frame of a press, lastPosition is seeded so the first delta is zero.
            if (!triggered)
            {
                lastPosition = currentPosition;
                deltaPosition = currentPosition - lastPosition;
                greitis = speed;
                triggered = true;
            }
            // Velocity is speed × drag delta × adjuster × sensitivity and keeps the drag's sign.
            // Speed 5, delta 20, adjuster 0.5 and sensitivity 0.1 give 5.
            if (deltaPosition.x < 0)
            {
                greitis = speed;
                greitis = -Mathf.Abs(greitis * deltaPosition.x * adjuster * sensitivity);

            }
            else if (deltaPosition.x > 0)
            {
                greitis = speed;
                greitis = Mathf.Abs(greitis * deltaPosition.x * adjuster * sensitivity);
            }
            else
            {
                greitis = 0;
            }
            // The delta is computed after it is used, so this frame's velocity comes from the
            // previous frame's movement.
            deltaPosition = currentPosition - lastPosition;
            lastPosition = currentPosition;
        }
        else
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i).transform;
                
                if (child.position.x - transform.parent.transform.localPosition.x > -(distance - 5) && child.position.x - transform.parent.transform.localPosition.x < (distance - 5))
                {
                    child.localPosition = new Vector3(child.localPosition.x, child.localPosition.y, 0);
                }
                else
                {
                    child.localPosition = new Vector3(child.localPosition.x, child.localPosition.y, 0);
                }                
            }            
            // Clearing triggered makes the next press reseed lastPosition.
            triggered = false;
            // Velocity shrinks by slowDown once per frame, so the decay depends on frame rate.
            // Below 10 it stops, and the strip eases 10% per frame toward the selected child's
            // slot.
            greitis *= slowDown;
            if (Mathf.Abs(greitis) < 10f)
            {
                greitis = 0;
                transform.localPosition = new Vector3(Mathf.Lerp(transform.localPosition.x, -selected * distance, 0.1f),0,0);
            }
        }

        // Moves in world space by velocity times frame time; the clamp applies on the next frame.
        transform.position += new Vector3(greitis * Time.deltaTime, 0, 0);
    }
}
