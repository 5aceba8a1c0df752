using UnityEngine;

/// <summary>
/// The aorta level, on the aorta object. Each moveInTool brings the next tool of Tools in,
/// draggable; once none is left, the next call ends the level as the other levels do.
/// </summary>
public class aortascene : MonoBehaviour
{
	public static int aoraStichCounter;
	public GameObject[] Tools;
	public GameObject[] StichRings;
	public GameObject levelManager;
	int toolIndex;
	Vector3[] places;

	/// <summary>
	/// The stitch count starts from 0 each time the level starts; the tools wait below the screen.
	/// </summary>
	void Start ()
	{
		aoraStichCounter = 0;
		places = levelManager2.parkBelow (Tools, 0);
	}

	public void moveInTool ()
	{
		if (toolIndex < Tools.Length) {
			levelManager2.bringIn (Tools [toolIndex], places [toolIndex]);
			toolIndex++;
		} else {
			levelManager.GetComponent<LevelMangerScript> ().moveDownlevelComplate ();
		}
	}

	public void showStichAorta ()
	{
		foreach (GameObject ring in StichRings)
			ring.SetActive (true);
	}
}
