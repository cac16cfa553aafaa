using UnityEngine;

/// <summary>
/// Drag handler shared by the pieces of the later scenes: the piece follows the pointer and, on
/// release, goes back to where it was picked up. Placing it is CollisionScript's, which removes
/// this component before the release.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class PieceDrag : MonoBehaviour
{
    Vector3 offset;
    Vector3 pos;
    int sort_ord;
    bool wasTrigger;

    void OnMouseDown()
    {
        pos = gameObject.transform.position;
        sort_ord = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
        wasTrigger = gameObject.GetComponent<BoxCollider>().isTrigger;
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        iTween.Pause(gameObject);
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
        gameObject.GetComponent<BoxCollider>().isTrigger = true;
    }

    void OnMouseDrag()
    {
        Vector3 objPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
        gameObject.transform.position = new Vector3(objPosition.x, objPosition.y, 0);
    }

    void OnMouseUp()
    {
        gameObject.transform.position = pos;
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
        gameObject.GetComponent<BoxCollider>().isTrigger = wasTrigger;
        iTween.Resume(gameObject);
    }
}
