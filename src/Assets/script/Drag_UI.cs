/*
 * Moves this UI element's RectTransform by the pointer's movement since the previous drag event on
 * each OnDrag call, so the element follows the cursor. The empty begin and end handlers are there
 * only to complete the Event System drag interfaces.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;


public class Drag_UI : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    ////ドラッグでUIを移動する
    ////パネル名をDrag_UIにしておく。パネルのRectTransformをドラッグで移動
    private Vector3 screenPoint;
    private Vector3 offset;
    private RectTransform rectTransform;
    void Start()
    {
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
    }
    

    public void OnDrag(PointerEventData eventData)
    {
        RectTransform rectTranform = this.GetComponent<RectTransform>();
        rectTranform.position = rectTranform.position + new Vector3(eventData.delta.x, eventData.delta.y, 0f);
    }
    public void OnEndDrag(PointerEventData eventData) { }

}
