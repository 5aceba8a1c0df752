/*
 * Runs the shared four-tool checkup for levels 3, 4 and 5, each with its own manager and collision
 * script. It checks the timed unlocks, the heart-beat reader sliding to zero and back, and that
 * completion comes between 2.4 and 2.7 s after the last tool.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Level3To5Tests : SurgeryScene
{
	[Theory]
	[InlineData (3, typeof(levelManager3), typeof(CollisionScript3))]
	[InlineData (4, typeof(levelManager4), typeof(CollisionScript4))]
	[InlineData (5, typeof(levelManager5), typeof(CollisionScript5))]
	public void CheckupRunsToLevelComplete (int level, Type managerType, Type collision)
	{
		Scene (level, managerType);
		// The reader starts off to the side at (2000, 0), so both its slide to zero and its return
		// can be seen.
		manager.heartBeatReader.transform.localPosition = new Vector3 (2000, 0);
		GameObject tool1 = Tool ("tool1", -1200, true), tool2 = Tool ("tool2", -600), tool6 = Tool ("tool6", 0), tool5 = Tool ("tool5", 600);
		Thermometer (tool6);
		manager.Tools = new[] { tool1, tool2, tool6, tool5 };
		manager.ToolsPoint = Hidden (4);
		Detector ("tool1Dect", -1200, 300, collision);
		Detector ("tool2Dect", -600, 300, collision);
		Detector ("tool6Dect", 0, 300, collision);
		Detector ("tool4Dect", 600, 300, collision);
		Engine.Frame ();

		PlaceFirstTool (tool1, tool2);

		Put (tool2, -600);
		Engine.Run (1.5f);
		Assert.Equal (Vector3.zero, manager.heartBeatReader.transform.localPosition);
		Assert.False (Draggable (tool6));
		// The reader returns and tool6 unlocks between 1.5 and 5.1 s after tool2 is placed.
		Engine.Run (3.6f);
		Assert.Equal (new Vector3 (2000, 0), manager.heartBeatReader.transform.localPosition);
		Assert.True (Draggable (tool6));

		Put (tool6, 0);
		Engine.Run (8);
		Assert.False (Draggable (tool5));
		Engine.Run (5);
		// tool5 unlocks between 8 and 13 s after tool6 is placed, with its hidden point shown.
		Assert.True (Draggable (tool5) && manager.ToolsPoint [3].activeSelf);

		Put (tool5, 600);
		Engine.Run (2.4f);
		Assert.False (Completed);
		Engine.Run (0.3f);
		// By completion the angioplasty object has moved to y -300.
		Assert.Equal (-300, manager.angioplasty.transform.localPosition.y);
		Assert.True (Completed);
	}
}
