/*
 * Drives the aorta surgery scene through one full playthrough, twice over. Tools are dropped in
 * order onto the aorta detector and the stitch rings. After each drop the test checks the clips'
 * colours, the rings' opacity, where the tools stand and which tool may be dragged next. The
 * objects are built by hand with the helpers of SurgeryScene, and Engine.Run advances game time
 * between drops so the scripts' timed moves can finish.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AortaTests : SurgeryScene
{
	[Fact]
	public void ClipsAndStitchesBringTheToolsOnEveryStart ()
	{
		// Every assertion must hold on both passes. Nothing kept between starts of the scene may
		// change what the second pass sees.
		for (int run = 0; run < 2; run++) {
			Scene (2);
			var aorta = Make ("aorta").AddComponent<aortascene> ();
			GameObject tool1 = Tool ("tool1", -600, true), tool2 = Tool ("tool2", -300, true), tool3 = Tool ("tool3", 0), tool4 = Tool ("tool4", 300), tool5 = Tool ("tool5", 600), tool6 = Tool ("tool6", 900);
			aorta.Tools = new[] { tool3, tool4, tool5, tool6 };
			var clips = new Image[3];
			for (int i = 0; i < 3; i++)
				(clips [i] = Make ("clip", canvas.transform, typeof(Image)).GetComponent<Image> ()).color = new Color (1, 1, 1, 0);
			clips [2].gameObject.AddComponent<movedown> ().enabled = false;
			var detector = Body ("aortaDetect", canvas.transform, 0, 300, 100, typeof(CollisionForAorta)).GetComponent<CollisionForAorta> ();
			detector.clip1 = clips [0].gameObject;
			detector.clip2 = clips [1].gameObject;
			detector.clip3 = clips [2].gameObject;
			detector.aorta = aorta.gameObject;
			aorta.StichRings = new GameObject[4];
			for (int i = 0; i < 4; i++) {
				var stitch = aorta.StichRings [i] = Make ("stitch", canvas.transform, typeof(Image));
				stitch.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
				// The rings sit at x = 300 * i - 450, that is -450, -150, 150 and 450, all at y
				// -300: the points the tool5 drops below aim at.
				var ring = Body ("ring", stitch.transform, 300 * i - 450, -300, 100, typeof(CollisionForAorta));
				ring.tag = "aortaring";
				ring.GetComponent<CollisionForAorta> ().aorta = aorta.gameObject;
				stitch.SetActive (false);
			}
			Engine.Frame ();
			Assert.Equal (-2400, tool3.transform.localPosition.y);

			Put (tool1, 0);
			Assert.Equal (Color.white, clips [0].color);
			Assert.True (tool1 == null);
			Engine.Run (1.1f);
			Assert.Equal (new Vector3 (0, -900), tool3.transform.localPosition);
			Assert.True (Draggable (tool3) && !Draggable (tool4));
			Put (tool3, 0, 0);
			Engine.Run (1.1f);
			Assert.Equal (new Vector3 (0, -900), tool3.transform.localPosition);

			Put (tool2, 0);
			Assert.Equal (Color.white, clips [1].color);
			Engine.Run (1.1f);
			Put (tool3, 0);
			Assert.False (clips [0].gameObject.activeSelf || clips [1].gameObject.activeSelf);
			Assert.Equal (Color.white, clips [2].color);
			Engine.Run (1.1f);
			Assert.Equal (-1500, clips [2].transform.localPosition.y);
			Assert.False (Draggable (tool5));

			Put (tool4, 0);
			Assert.True (aorta.StichRings [3].activeSelf && Draggable (tool5));
			Engine.Run (1.1f);
			Put (tool5, -450, -300);
			// A drop at y 0 misses every ring, and the repeated drop on the first ring must not
			// count twice. Afterwards only the first three rings are opaque.
			Put (tool5, -450, 0);
			Put (tool5, -450, -300);
			Put (tool5, -150, -300);
			Put (tool5, 150, -300);
			Engine.Run (2.5f);
			Assert.False (Draggable (tool6));
			for (int i = 0; i < 4; i++)
				Assert.Equal (i < 3 ? 1 : 0, aorta.StichRings [i].GetComponent<Image> ().color.a);
			Put (tool5, 450, -300);
			// tool6 becomes draggable between 1.9 and 2.1 seconds after the last ring is stitched.
			Engine.Run (1.9f);
			Assert.False (Draggable (tool6));
			Engine.Run (0.2f);
			Assert.True (Draggable (tool6));
		}
	}
}
