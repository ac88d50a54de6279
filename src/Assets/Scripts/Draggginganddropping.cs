/*
 * Drags a UI element with the pointer, moving it under its enclosing canvas while it moves and
 * back to its earlier parent when the drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Draggginganddropping : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    Transform parentBeforeDrag;
    Canvas canvas;
    RectTransform rectTransform;
    private void Awake()
    {
        canvas = GetComponentInParent<Canvas>();
        rectTransform = GetComponent<RectTransform>();
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        Debug.Log("Begin drag");
        parentBeforeDrag = transform.parent;

        transform.SetParent(canvas.transform);
    }

    public void OnDrag(PointerEventData eventData)
    {
        Debug.Log("Dragging");
        // The delta is in screen pixels, so it is divided by the canvas scale; for example, a
        // 20-pixel move at scale 2 shifts the anchored position by 10.
        rectTransform.anchoredPosition += eventData.delta / canvas.scaleFactor;

        transform.SetAsLastSibling();
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Debug.Log("End drag");
        transform.SetParent(parentBeforeDrag);
    }
}
