using UnityEngine;

/// <summary>
/// On clip3, which the scene leaves disabled: once enabled, it moves its object down out of the way.
/// </summary>
public class movedown : MonoBehaviour
{
	void Start ()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("y", transform.localPosition.y + levelManager2.belowScreen, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
	}
}
