using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Finds the part of the model under the pointer. A press on a part makes the drag that follows
/// pan the camera, and a double click on a part hides it.
/// </summary>
public class SelectionManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{
    public bool hitted2Drag;

    public void OnPointerDown(PointerEventData eventData)
    {
        RaycastHit hit;
        hitted2Drag = Physics.Raycast(Camera.main.ScreenPointToRay(eventData.position), out hit);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        RaycastHit hit;
        if (eventData.clickCount >= 2 && Physics.Raycast(Camera.main.ScreenPointToRay(eventData.position), out hit))
        {
            FindObjectOfType<GameObjectController>().HideBoneOnDoubleClick(hit.transform.name);
        }
    }
}
