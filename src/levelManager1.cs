using UnityEngine;

/// <summary>
/// Level 1's manager, on the object "levelManager1". It shows the particles and ends the level as
/// LevelMangerScript does; the heart beat reader and the angioplasty are its own steps.
/// </summary>
public class levelManager1 : LevelMangerScript
{
	public GameObject[] mouthExpression;
	public GameObject heartBeatReader;
	public GameObject angioplasty;
	Vector3 readerPosition;

	/// <summary>
	/// Slides the heart beat reader onto the screen with the heartbeat.
	/// </summary>
	public void moveInHeartBeatReader ()
	{
		readerPosition = heartBeatReader.transform.localPosition;
		sounds.GetComponent<mySounds> ().heartBeatSound (true);
		iTween.MoveTo (heartBeatReader, iTween.Hash ("x", 0f, "y", 0f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
	}

	/// <summary>
	/// Called in the same frame as moveInHeartBeatReader: after two seconds of reading, the reader
	/// slides back where it waited, done 4 s after it came, before the tools move on.
	/// </summary>
	public void moveOutHeartBeatReader ()
	{
		iTween.MoveTo (heartBeatReader, iTween.Hash ("x", readerPosition.x, "y", readerPosition.y, "islocal", true, "delay", 3f, "time", 1f,
			"easetype", iTween.EaseType.easeInBack, "oncomplete", "stopHeartBeat", "oncompletetarget", gameObject));
	}

	void stopHeartBeat ()
	{
		sounds.GetComponent<mySounds> ().heartBeatSound (false);
	}

	/// <summary>
	/// Moves the angioplasty down onto the patient; angioplastyDone follows once it is there.
	/// </summary>
	public void moveAngioplasty ()
	{
		iTween.MoveTo (angioplasty, iTween.Hash ("y", angioplasty.transform.localPosition.y - 300f, "islocal", true, "time", 1f,
			"easetype", iTween.EaseType.linear, "oncomplete", "angioplastyDone", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// In level 1 this alone sets level_Complete, so that tool7's lights can end the level.
	/// </summary>
	protected virtual void angioplastyDone ()
	{
		AppConstants.level_Complete = true;
	}
}
