/*
 * Plays a level-1 checkup end to end. Six tools sit in a row at y -900, each lined up with a
 * detector at y 300. The test drags them in order and runs timed stretches to see the next tool
 * unlock, the heart-beat reader slide in and back out, the thermometer count up, and the level
 * complete with a sound, an ad and saved progress. Tool and Detector read the canvas, arrow and
 * manager fields, so those must be set before either is called. AppConstants.toolsNum counts
 * accepted placements.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Level1Tests : SceneTest
{
	GameObject canvas, arrow;
	levelManager1 manager;

	GameObject Tool (string name, float x, bool draggable)
	{
		// The draggable flag turns both DragableItem and ScaleEffectScript on or off, so a locked
		// tool has both disabled.
		var tool = Body (name, canvas.transform, x, -900, 80, typeof(Image), typeof(Z.DragableItem), typeof(ScaleEffectScript));
		Make ("shine", tool.transform, typeof(ParticleSystem));
		tool.GetComponent<Z.DragableItem> ().arrow = arrow;
		tool.GetComponent<Z.DragableItem> ().enabled = draggable;
		tool.GetComponent<ScaleEffectScript> ().enabled = draggable;
		return tool;
	}

	CollisionScript Detector (string name, float x, GameObject tool)
	{
		var detector = Body (name, canvas.transform, x, 300);
		// Each detector becomes its tool's destination point, so the tool at the same x is the one
		// expected on it.
		tool.GetComponent<Z.DragableItem> ().toolsDestinationPoint = detector.transform;
		var script = detector.AddComponent<CollisionScript> ();
		script.levelManager = manager.gameObject;
		script.arrow = arrow;
		script.timer = Make ("timer");
		script.bloodPressurMachine = Make ("bloodPressureMachine");
		script.Lights = new[] { Make ("light0"), Make ("light1") };
		// Only the second light starts off; the final check expects it to be on after tool7 is
		// placed.
		script.Lights [1].SetActive (false);
		return script;
	}

	[Fact]
	public void CheckupRunsToOneLevelComplete ()
	{
		Application.LoadLevel (3);
		Make ("Click", null, typeof(AudioSource));
		canvas = Make ("Canvas", null, typeof(Canvas));
		arrow = Make ("arrow", canvas.transform);
		manager = Make ("levelManager1").AddComponent<levelManager1> ();
		var sounds = Make ("sounds").AddComponent<mySounds> ();
		sounds.heartBeat = Make ("heartBeat", null, typeof(AudioSource));
		sounds.celebration = Make ("celebration", null, typeof(AudioSource));
		manager.sounds = sounds.gameObject;
		manager.particles = Make ("particles", null, typeof(ParticleSystem));
		manager.heartBeatReader = Make ("reader", canvas.transform);
		manager.heartBeatReader.transform.localPosition = new Vector3 (2000, 0);
		manager.angioplasty = Make ("angioplasty", canvas.transform);
		manager.levelCompletedDialog = Make ("levelComplete", canvas.transform);
		manager.mouthExpression = new[] { Make ("sad"), Make ("happy") };
		// tool1, tool5 and tool7 start draggable, while tool2, tool6 and tool3 are unlocked one at
		// a time; tool3 has no detector and is only checked for being unlocked.
		GameObject tool1 = Tool ("tool1", -1200, true), tool2 = Tool ("tool2", -600, false), tool6 = Tool ("tool6", 0, false);
		GameObject tool3 = Tool ("tool3", 400, false), tool5 = Tool ("tool5", 600, true), tool7 = Tool ("tool7", 1200, true);
		var thermometer = Thermometer (tool6);
		// manager.Tools lists four tools, leaving out tool5 and tool7, which start draggable.
		manager.Tools = new[] { tool1, tool2, tool6, tool3 };
		manager.DummyTools = new[] { Make ("dummy1"), Make ("dummy2"), Make ("dummy6") };
		Detector ("tool1Dect", -1200, tool1);
		Detector ("tool2Dect", -600, tool2);
		Detector ("tool6Dect", 0, tool6);
		// tool5 is paired with the detector named tool4Dect.
		Detector ("tool4Dect", 600, tool5);
		var lights = Detector ("tool7Dect", 1200, tool7);
		Engine.Frame ();

		// tool2 is still locked, so the drop is refused: toolsNum stays 0 and tool2 is back at
		// (-600, -900).
		Drag (tool2, new Vector3 (-600, 300));
		Assert.Equal (0, AppConstants.toolsNum);
		Assert.Equal (new Vector3 (-600, -900), tool2.transform.localPosition);
		Drag (tool1, new Vector3 (-1200, 300));
		Assert.Equal (1, AppConstants.toolsNum);
		// 4.5 s after tool1 is accepted, tool1 is hidden, its dummy is shown and tool2 is
		// unlocked.
		Engine.Run (4.5f);
		Assert.False (tool1.activeSelf);
		Assert.True (manager.DummyTools [0].activeSelf);
		Assert.True (tool2.GetComponent<Z.DragableItem> ().enabled);

		Drag (tool2, new Vector3 (-600, 300));
		Assert.Equal (2, AppConstants.toolsNum);
		// 1.5 s after tool2 the reader sits at zero with the heartbeat playing; by 4.5 s it is
		// back at (2000, 0) with tool6 still locked; by 5.5 s tool6 unlocks.
		Engine.Run (1.5f);
		Assert.Equal (Vector3.zero, manager.heartBeatReader.transform.localPosition);
		Assert.True (sounds.heartBeat.GetComponent<AudioSource> ().isPlaying);
		Engine.Run (3f);
		Assert.Equal (new Vector3 (2000, 0), manager.heartBeatReader.transform.localPosition);
		Assert.False (tool6.GetComponent<Z.DragableItem> ().enabled);
		Engine.Run (1f);
		Assert.True (tool6.GetComponent<Z.DragableItem> ().enabled);

		Drag (tool6, new Vector3 (0, 300));
		Assert.Equal (3, AppConstants.toolsNum);
		Assert.True (thermometer.enabled);
		// After 13 s the thermometer shows a value from 90 to 99, tool3 is unlocked and tool6 is
		// hidden.
		Engine.Run (13f);
		Assert.InRange (int.Parse (thermometer.txt.text), 90, 99);
		Assert.True (tool3.GetComponent<Z.DragableItem> ().enabled);
		Assert.False (tool6.activeSelf);

		Drag (tool5, new Vector3 (600, 300));
		// The level flag turns on between 2 and 3 s after tool5 is placed.
		Engine.Run (2f);
		Assert.False (AppConstants.level_Complete);
		Engine.Run (1f);
		Assert.True (AppConstants.level_Complete);

		// The interstitial count is taken here so that the tool7 step must add exactly one.
		int interstitials = ConsoliAds.Instance.interstitialsShown;
		Drag (tool7, new Vector3 (1200, 300));
		Engine.Run (20f);
		Assert.True (lights.Lights [1].activeSelf);
		Assert.Equal (interstitials + 1, ConsoliAds.Instance.interstitialsShown);
		Assert.True (sounds.celebration.GetComponent<AudioSource> ().isPlaying);
		// Within 20 s of tool7 the dialog has moved to (437, 1236), and CURRENT_LEVEL1 is saved as
		// 2.
		Assert.Equal (new Vector3 (437, 1236), manager.levelCompletedDialog.transform.position);
		Assert.Equal (2, PlayerPrefs.GetInt ("CURRENT_LEVEL1"));
	}
}
