/*
 * Drags a DragableItem on a canvas and watches, frame by frame, how it eases back to where it
 * started, what it reports through DragStateChanged, and whether the arrow is showing at each
 * report. Item builds the scene and subscribes to the log, and FramesHome counts frames until the
 * next report arrives. The tests then compare frame counts, positions and the logged states.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Z;

public class DragTests : SceneTest
{
	/// <summary>
	/// Each entry is a reported state, with " arrow" appended when the arrow object was active at
	/// the moment of the report.
	/// </summary>
	readonly List<string> log = new List<string> ();

	DragableItem Item (string name)
	{
		Make ("Click", null, typeof(AudioSource));
		var canvas = Make ("Canvas", null, typeof(Canvas)).transform;
		var arrow = Make ("arrow", canvas);
		// The arrow starts hidden, so an " arrow" suffix in the log shows the item itself switched
		// it on.
		arrow.SetActive (false);
		var item = Make (name, canvas, typeof(Image), typeof(DragableItem)).GetComponent<DragableItem> ();
		item.transform.localPosition = new Vector3 (-200, -500);
		item.arrow = arrow;
		item.toolsDestinationPoint = Make ("point", canvas).transform;
		item.toolsDestinationPoint.localPosition = new Vector3 (300, 400);
		item.DragStateChanged += state => log.Add (state + (arrow.activeSelf ? " arrow" : ""));
		// One frame lets the new components start before any drag.
		Engine.Frame ();
		return item;
	}

	int FramesHome ()
	{
		// Counts frames until the log grows past its size on entry and gives up after 300 so a
		// stuck item cannot hang the test; in that case the post-increment leaves frames at 301.
		int frames = 0, reports = log.Count;
		while (log.Count == reports && frames++ < 300)
			Engine.Frame ();
		return frames;
	}

	[Fact]
	public void ADraggedToolEasesBackAtTheSamePaceEachTime ()
	{
		var item = Item ("tool1");
		Drag (item.gameObject, new Vector3 (300, 300));
		int first = FramesHome ();
		Drag (item.gameObject, new Vector3 (300, 300));
		Assert.Equal (first, FramesHome ());
		// Equal counts for both drags show the return carries no state from one drag to the next,
		// and the 30 to 70 range pins its pace.
		Assert.InRange (first, 30, 70);
		Assert.Equal (new Vector3 (-200, -500), item.transform.localPosition);
		// The arrow ends at the destination point's position (300, 400).
		Assert.Equal (new Vector3 (300, 400), item.arrow.transform.localPosition);
		var round = new[] { "OnOrigin arrow", "MovingBack", "OnOrigin" };
		Assert.Equal (round.Concat (round), log);
	}

	[Fact]
	public void ALockedItemStaysAndOnceUnlockedReportsOnceAndEndsAtItsCustomStart ()
	{
		var item = Item ("Injection");
		var start = (RectTransform)Make ("start", item.transform.parent).transform;
		start.localPosition = new Vector3 (500, 100);
		// The component found through IEventSystemItemDrag gets a custom start, so the unlocked
		// return below ends at (500, 100) instead of (-200, -500).
		item.GetComponent<IEventSystemItemDrag> ()._CustomStartPosition = start;
		item.enabled = false;
		// With the item disabled the drag leaves it at its start and adds nothing to the log.
		Drag (item.gameObject, new Vector3 (300, 300));
		Assert.Equal (new Vector3 (-200, -500), item.transform.localPosition);
		item.enabled = true;
		Drag (item.gameObject, new Vector3 (300, 300));
		Engine.Run (2);
		Assert.Equal (new Vector3 (500, 100), item.transform.localPosition);
		// locked is deactivated before its DragableItem is added and disabled, so the component is
		// already disabled when the object is first activated, and it must still read as disabled
		// afterwards.
		var locked = Make ("locked", start.parent, typeof(Image));
		locked.SetActive (false);
		locked.AddComponent<DragableItem> ().enabled = false;
		locked.SetActive (true);
		Assert.False (locked.GetComponent<IEventSystemItemDrag> ().enabled);
		// The log holds exactly one round: the disabled drag and the locked object report nothing.
		Assert.Equal (new[] { "OnOrigin arrow", "MovingBack", "OnOrigin" }, log);
	}
}
