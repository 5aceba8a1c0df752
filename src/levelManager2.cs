using UnityEngine;
using System.Collections;

/// <summary>
/// Level 2's manager, also the neck level's, and the base of levels 3 to 5. The tools of Tools are
/// used one after another as in level 1, then the operation tools of OperationTools come in one at
/// a time; the level ends after the last operation tool, or after the last tool if there are none.
/// </summary>
public class levelManager2 : levelManager1
{
	public static int ringcounter;
	public static int stichcounter;
	public GameObject[] OperationTools;
	public GameObject SpinalTray;
	public GameObject Spine;
	int toolIndex;
	int operationIndex;
	Vector3[] toolPlaces;
	Vector3[] operationPlaces;
	Transform[] operationTrays;

	/// <summary>
	/// The counters start from 0 each time the level starts. Every operation tool but the first
	/// waits below the screen for its turn.
	/// </summary>
	void Start ()
	{
		ringcounter = 0;
		stichcounter = 0;
		toolPlaces = parkBelow (Tools, Tools.Length);
		operationPlaces = parkBelow (OperationTools, 1);
		operationTrays = System.Array.ConvertAll (OperationTools, tool => tool.transform.parent);
	}

	/// <summary>
	/// The tool in use goes back down to its tray spot and the next one becomes draggable, with its
	/// target point shown. After the last tool the operation starts, or the level ends if it has none.
	/// </summary>
	public void moveTools ()
	{
		iTween.MoveTo (Tools [toolIndex], iTween.Hash ("x", toolPlaces [toolIndex].x, "y", toolPlaces [toolIndex].y, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		toolIndex++;
		if (toolIndex < Tools.Length) {
			bringIn (Tools [toolIndex], toolPlaces [toolIndex]);
			ToolsPoint [toolIndex].SetActive (true);
		} else if (OperationTools.Length > 0) {
			bringIn (OperationTools [0], operationPlaces [0]);
		} else {
			moveDownlevelComplate ();
		}
	}

	/// <summary>
	/// The placed operation tool makes its mark, moving down onto the patient; then the operation
	/// goes on with the next operation tool.
	/// </summary>
	public new void moveMakerDown (GameObject obj)
	{
		iTween.MoveTo (obj, iTween.Hash ("y", obj.transform.localPosition.y - 100f, "islocal", true, "time", 1f,
			"easetype", iTween.EaseType.linear, "oncomplete", "moveOperationTools", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// The operation tool in use moves out below the screen, unless it was placed on the body (a
	/// plate moved into the operation), and the next one comes in, draggable.
	/// </summary>
	public void moveOperationTools ()
	{
		if (OperationTools [operationIndex].transform.parent == operationTrays [operationIndex])
			iTween.MoveTo (OperationTools [operationIndex], iTween.Hash ("y", operationPlaces [operationIndex].y + belowScreen, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		operationIndex++;
		if (operationIndex < OperationTools.Length) {
			bringIn (OperationTools [operationIndex], operationPlaces [operationIndex]);
		} else {
			moveDownlevelComplate ();
		}
	}

	public void movedownSpin ()
	{
		iTween.MoveTo (Spine, iTween.Hash ("y", Spine.transform.localPosition.y - 300f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// Started by the spinal patch as it moves into place for 1.7 s; the level ends once it is there.
	/// </summary>
	public IEnumerator levelComplete ()
	{
		yield return new WaitForSeconds (1.7f);
		moveDownlevelComplate ();
	}

	/// <summary>
	/// In levels 3 to 5 the angioplasty done moves the tools on.
	/// </summary>
	protected override void angioplastyDone ()
	{
		moveTools ();
	}

	public const float belowScreen = -1500f;

	/// <summary>
	/// Each tool's place in the scene; the tools from index first on wait below the screen.
	/// </summary>
	public static Vector3[] parkBelow (GameObject[] tools, int first)
	{
		Vector3[] places = new Vector3[tools.Length];
		for (int i = 0; i < tools.Length; i++) {
			places [i] = tools [i].transform.localPosition;
			if (i >= first)
				tools [i].transform.localPosition = places [i] + new Vector3 (0, belowScreen, 0);
		}
		return places;
	}

	/// <summary>
	/// The tool comes to its place and becomes draggable, as CollisionScript.moveTools makes the
	/// next tool draggable in level 1. Once there, that place is where it returns when released.
	/// </summary>
	public static void bringIn (GameObject tool, Vector3 place)
	{
		iTween.MoveTo (tool, iTween.Hash ("x", place.x, "y", place.y, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutElastic,
			"oncomplete", "SetItemCustomStartToCurrentPoint"));
		tool.GetComponent<Z.DragableItem> ().enabled = true;
		tool.GetComponent<ScaleEffectScript> ().enabled = true;
	}
}
