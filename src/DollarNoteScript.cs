/*
 * Each frame, until it first happens, checks whether this note's collider bounds overlap those of
 * the scene object named "Col_" plus this object's name, then sets isCollided and logs once.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(IEventSystemItemDrag))]
public class DollarNoteScript : MonoBehaviour {

	private bool isCollided;

	// Use this for initialization
	void Start () {

		isCollided = false;
	}

	void Update () {
		if (!isCollided) {
			if (this.gameObject.GetComponent<Collider>().bounds.Intersects(GameObject.Find("Col_"+gameObject.name).GetComponent<Collider>().bounds)) {
				isCollided = true;
				Debug.Log ("Game Object name " + gameObject.name);
				Debug.Log ("Money Collided");
			}
		}
	}
}
