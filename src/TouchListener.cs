/*
 * Turns a pointer click into a point on a circle of radius SWORD_OFFSET around the origin, in the
 * click's direction from screen centre, and passes that point to TouchHandler.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchListener : EventTrigger {
    TouchHandler touchHandler;
    // Start is called before the first frame update
    void Start() {
        touchHandler = GetComponent<TouchHandler>();
    }


    public override void OnPointerClick(PointerEventData eventData) {
        Vector2 clickPosition = new Vector2(eventData.position.x - Camera.main.pixelWidth / 2, eventData.position.y - Camera.main.pixelHeight / 2);
        clickPosition = clickPosition.normalized;
        clickPosition *= Statics.SWORD_OFFSET;
        Vector3 worldPoint = new Vector3(clickPosition.x, clickPosition.y, 0.0f);

        touchHandler.handleClick(worldPoint);
    }
}
