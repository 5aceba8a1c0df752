/*
 * Each frame, checks whether this object's collider bounds overlap those of toCollideWith. On the
 * first overlap it clears the game manager's isItemValueEntered flag and reparents the object
 * named PriceTag under the object named Racks. It then removes both this script and the drag
 * component, so the check and dragging stop together.
 */
using UnityEngine;

/// <summary>
/// IEventSystemItemDrag is required because Update removes it, together with this script, once the item is
/// packed.
/// </summary>
[RequireComponent(typeof(IEventSystemItemDrag))]
public class ItemPackedScript : MonoBehaviour
{
    public GameObject toCollideWith;
    bool isCollided;
    public GameObject text;

    void Start()
    {
        isCollided = false;
    }

    void Update()
    {
        // Collider.bounds are world-space axis-aligned boxes, so for rotated or non-box shapes the
        // overlap can be reported before the visible shapes actually touch.
        if (gameObject.GetComponent<Collider>().bounds.Intersects(toCollideWith.GetComponent<Collider>().bounds) && !isCollided)
        {
            GameManager.Instance.isItemValueEntered = false;
            isCollided = true;
            GameObject.Find("PriceTag").transform.parent = GameObject.Find("Racks").transform;
            Debug.Log("Hiding PriceTag");
            Destroy(gameObject.GetComponent<ItemPackedScript>());
            Destroy(gameObject.GetComponent<IEventSystemItemDrag>());
        }
    }

    private void itemAnimation()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", toCollideWith.transform.GetChild(1).position.x, "y", toCollideWith.transform.GetChild(1).position.y, "time", 0.5, "easeType", iTween.EaseType.linear, "oncomplete", "animationComplete"));
    }
    private void animationComplete()
    { }
}
