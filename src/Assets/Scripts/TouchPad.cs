/*
 * Turns a pointer drag into a smoothed unit direction. Pressing records the origin, dragging sets
 * the target to the normalized offset from it, and release resets the target to zero. GetDirection
 * moves the returned value toward that target by at most smoothing per call.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchPad : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float smoothing;
    private Vector2 smoothDirection;
    private Vector2 origin;
    private Vector2 direction;

    void Awake()
    {
        direction = Vector2.zero;
    }

    public void OnPointerDown(PointerEventData data)
    {
        origin = data.position;
    }

    public void OnDrag(PointerEventData data)
    {
        Vector2 currDirection = data.position;
        Vector2 directionRaw = currDirection - origin;
        direction = directionRaw.normalized;
    }

    public void OnPointerUp(PointerEventData data)
    {
        direction = Vector2.zero;
    }

    public Vector2 GetDirection()
    {
        smoothDirection = Vector2.MoveTowards(smoothDirection, direction, smoothing);
        return smoothDirection;
    }
}
