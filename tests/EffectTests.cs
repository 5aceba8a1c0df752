/*
 * Runs a set of looping visual effects side by side for 300 frames and checks each one's rotation,
 * scale, position or colour at fixed frame counts, and that two random movers stay inside their
 * boxes and keep moving. Signed maps Euler angles into the range -180 to 180, so a swing to -30 is
 * seen as -30 rather than 330. Near compares the x and y of a vector within a tolerance. A second
 * test checks that both sprite loaders find a known sprite and return null for a missing one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests : SceneTest
{
	/// <summary>
	/// Example: 330 becomes -30, while 180 itself stays 180.
	/// </summary>
	static float Signed (float angle) { return angle > 180 ? angle - 360 : angle; }

	static void Near (float x, float y, Vector3 actual, float tolerance = 0.02f)
	{
		Assert.Equal (x, actual.x, tolerance);
		Assert.Equal (y, actual.y, tolerance);
	}

	[Fact]
	public void EffectsLoopAsWritten ()
	{
		GameObject ring = Make ("ring", null, typeof(ringrotation)), wheel = Make ("wheel", null, typeof(RotateWheel));
		GameObject tool = Make ("tool2", null, typeof(ScaleEffectScript)), rake = Make ("rake", null, typeof(ScaleEffectForMoveRakeBtn));
		GameObject coin = Make ("coin", null, typeof(CoinsMovingeffect)), bug = Make ("bug", null, typeof(randmovement));
		// gameplay_level_fail drives no effect here; only its AudioSource is checked at the end,
		// where it must be playing.
		GameObject germ = Make ("germ", null, typeof(randmovementGerms)), fail = Make ("gameplay_level_fail", null, typeof(AudioSource));
		var swing = Make ("swing", null, typeof(RotationEffectScript)).GetComponent<RotationEffectScript> ();
		swing.rotationAxis = "z";
		swing.rotationValue = 30;
		var punch = Make ("punch", null, typeof(Image), typeof(punchScaleEffect)).GetComponent<punchScaleEffect> ();
		punch.isSpecial = true;
		var hand = Make ("hand", null, typeof(MoveHand)).GetComponent<MoveHand> ();
		hand.StartFrom = Make ("from");
		hand.StartFrom.transform.position = new Vector3 (100, 50);
		hand.EndAt = Make ("to", Make ("panel").transform);
		hand.EndAt.transform.parent.position = new Vector3 (100, 60);
		hand.EndAt.transform.localPosition = new Vector3 (200, -100);
		hand.moveForward ();
		// The running extremes start at 0, so swingMin and coinMin can only fall and swingMax and
		// toolMax can only rise.
		float swingMin = 0, swingMax = 0, coinMin = 0, toolMax = 0;
		Vector3 bugAt = default, germAt = default;
		// Positions are sampled before each frame, so after the last run bugAt and germAt hold the
		// positions from one frame earlier.
		Action<int> run = frames => {
			for (int i = 0; i < frames; i++) {
				bugAt = bug.transform.position;
				germAt = germ.transform.position;
				Engine.Frame ();
				swingMin = Math.Min (Signed (swing.transform.eulerAngles.z), swingMin);
				swingMax = Math.Max (Signed (swing.transform.eulerAngles.z), swingMax);
				coinMin = Math.Min (Signed (coin.transform.eulerAngles.z), coinMin);
				toolMax = Math.Max (tool.transform.localScale.x, toolMax);
				Assert.InRange (bug.transform.position.x, -156, 156);
				Assert.InRange (bug.transform.position.y, -100, 100);
				Assert.InRange (germ.transform.position.x, -220, 226);
				Assert.InRange (germ.transform.position.y, -220, 220);
			}
		};
		// Checkpoints fall at cumulative frames 15, 42, 60, 75, 120, 226 and 300.
		run (15);
		Assert.Equal (260, wheel.transform.eulerAngles.z, 1f);
		run (27);
		Near (1.25f, 1.25f, coin.transform.localScale);
		run (18);
		Assert.Equal (100, ring.transform.eulerAngles.z, 0.1f);
		Assert.Equal (260, wheel.transform.eulerAngles.z, 7f);
		Near (0.8f, 0.75f, tool.transform.localScale);
		Near (75, 75, rake.transform.localScale, 0.5f);
		run (15);
		// By frame 75 the hand has moved from (100, 50) to about (200, 5), within 3 units.
		Near (200, 5, hand.transform.position, 3);
		Assert.Equal (Color.white, punch.GetComponent<Image> ().color);
		run (45);
		// Runs of 45 and 106 frames bring the total to frame 226, where the hand must still be at
		// the same spot it reached by frame 75.
		run (106);
		Near (200, 5, hand.transform.position, 3);
		Near (0.2f, 0.2f, punch.transform.localScale, 0.001f);
		// By frame 226 the punch effect has also shrunk to 0.2 and greyed its image.
		Assert.Equal (new Color (0.3019608f, 0.3019608f, 0.3019608f), punch.GetComponent<Image> ().color);
		Assert.True (fail.GetComponent<AudioSource> ().isPlaying);
		run (74);
		// At the end the swing sits between 0 and 30 degrees, while the extremes show it reached
		// both -30 and 30 along the way.
		Assert.InRange (Signed (swing.transform.eulerAngles.z), 0, 30);
		Assert.Equal (-30, swingMin, 0.1f);
		Assert.Equal (30, swingMax, 0.1f);
		Assert.Equal (-3, coinMin, 0.1f);
		Assert.Equal (1, toolMax, 0.001f);
		// The comparison is against positions one frame back, so each random mover must have moved
		// during the very last frame.
		Assert.NotEqual (bugAt, bug.transform.position);
		Assert.NotEqual (germAt, germ.transform.position);
	}

	[Fact]
	public void SpritesComeFromTheResourcesFolder ()
	{
		var handler = new SpriteHandler ();
		var script = new SpriteHandlerScript ();
		handler.setTexturePath ("Items");
		script.setTexturePath ("Items");
		// Both loaders, given the path Items, must return a sprite named apple, and null for pear.
		Assert.Equal ("apple", handler.getSprite ("apple").name);
		Assert.Equal ("apple", script.getSprite ("apple").name);
		Assert.Null (handler.getSprite ("pear"));
		Assert.Null (script.getSprite ("pear"));
	}
}
