/*
 * SurgeryScene builds a bare level for any manager derived from levelManager2, and Level2Tests
 * drives level 2's operation through every stage. The stages are four checkup tools, a marker,
 * tissue wiped back and forth, a machine that opens the operation panel, two plates, a holder
 * passed through seven rings, a needle through five stitch rings, a bandage and a spinal patch.
 * Each stage unlocks the next tool, and the tests wait a little over a second between stages. The
 * full run is repeated so a second start of the scene must behave like the first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A level scene: canvas, arrow, the level's manager with its sounds, and helpers for its tools and detectors.</summary>
public abstract class SurgeryScene : SceneTest
{
	protected GameObject canvas, arrow;
	protected levelManager2 manager;
	protected mySounds sounds;

	protected void Scene (int level, Type managerType = null)
	{
		// Loads scene level + 2, so level 2 loads scene 4, and runs one frame before any object is
		// made.
		Application.LoadLevel (level + 2);
		Engine.Frame ();
		Make ("Click", null, typeof(AudioSource));
		canvas = Make ("Canvas", null, typeof(Canvas));
		arrow = Make ("arrow", canvas.transform);
		// Without a manager type, manager and sounds are left unset, so Detector and Completed,
		// which read them, cannot be used.
		if (managerType == null)
			return;
		// One object carries the manager, its ParticleSystem and its mySounds, which is why sounds
		// and particles both point to go.
		var go = Make ("levelManager" + level, null, typeof(ParticleSystem), typeof(mySounds));
		// The cast requires managerType to be levelManager2 or a type derived from it.
		manager = (levelManager2)go.AddComponent (managerType);
		sounds = go.GetComponent<mySounds> ();
		sounds.heartBeat = Make ("heartBeat", null, typeof(AudioSource));
		sounds.celebration = Make ("celebration", null, typeof(AudioSource));
		manager.sounds = manager.particles = go;
		manager.heartBeatReader = Make ("reader", canvas.transform);
		manager.angioplasty = Make ("angioplasty", canvas.transform);
		manager.levelCompletedDialog = Make ("levelComplete", canvas.transform);
	}

	protected GameObject Tool (string name, float x, bool draggable = false)
	{
		var tool = Body (name, canvas.transform, x, -900, 80, typeof(Image), typeof(Z.DragableItem), typeof(ScaleEffectScript));
		Make ("shine", tool.transform, typeof(ParticleSystem), typeof(Image));
		var drag = tool.GetComponent<Z.DragableItem> ();
		drag.arrow = arrow;
		// Every tool's destination here is the canvas itself rather than a detector.
		drag.toolsDestinationPoint = canvas.transform;
		// One chained assignment sets both components from draggable.
		drag.enabled = tool.GetComponent<ScaleEffectScript> ().enabled = draggable;
		return tool;
	}

	/// <summary>
	/// Returns dynamic so callers can set timer, operation, tag or the bone fields on whichever
	/// collision script type they pass.
	/// </summary>
	protected dynamic Detector (string name, float x, float y, Type type, Transform parent = null, float size = 100)
	{
		// Falls back to the canvas when no parent is given, as for every detector except the
		// stitch rings.
		dynamic script = Body (name, parent ?? canvas.transform, x, y, size).AddComponent (type);
		script.levelManager = manager.gameObject;
		script.arrow = arrow;
		return script;
	}

	protected static GameObject[] Hidden (int count)
	{
		var objects = new GameObject[count];
		for (int i = 0; i < count; i++)
			(objects [i] = Make ("point")).SetActive (false);
		return objects;
	}

	/// <summary>
	/// The default y of 300 is the row where most detectors sit; the extra argument 1 is passed
	/// through to Drag on every placement.
	/// </summary>
	protected static void Put (GameObject item, float x, float y = 300)
	{
		Drag (item, new Vector3 (x, y), 1);
	}

	/// <summary>tool1 placed on tool1Dect moves the tools on after 4 s: it goes back to its tray and the next tool can be dragged.</summary>
	protected void PlaceFirstTool (GameObject tool1, GameObject next)
	{
		// The checks at 3.5 s and 5.1 s bound the unlock time from both sides.
		Put (tool1, -1200);
		Engine.Run (3.5f);
		Assert.False (Draggable (next));
		Engine.Run (1.6f);
		// ToolsPoint[1] must become active too, so callers assign Hidden points to
		// manager.ToolsPoint first.
		Assert.True (Draggable (next) && manager.ToolsPoint [1].activeSelf);
		// The comparison goes through Vector2 so that only x and y count.
		Assert.Equal (new Vector2 (-1200, -900), (Vector2)tool1.transform.localPosition);
	}

	protected static bool Draggable (GameObject tool)
	{
		return tool.GetComponent<Z.DragableItem> ().enabled;
	}

	/// <summary>
	/// Completion is read from the celebration sound playing, so it needs Scene to have been called
	/// with a manager type.
	/// </summary>
	protected bool Completed { get { return sounds.celebration.GetComponent<AudioSource> ().isPlaying; } }
}

public class Level2Tests : SurgeryScene
{
	[Fact]
	public void OperationRunsToLevelCompleteOnEveryStart ()
	{
		// The scene is rebuilt and replayed twice, and the second pass must reach completion
		// exactly like the first.
		for (int run = 0; run < 2; run++) {
			Scene (2, typeof(levelManager2));
			var operation = Make ("operation", canvas.transform);
			for (int i = 0; i < 5; i++)
				Make ("part", operation.transform, typeof(Button)).GetComponent<Button> ().enabled = false;
			operation.SetActive (false);
			// Only tool1 starts draggable, and the x values line the tools up with their
			// detectors.
			GameObject tool1 = Tool ("tool1", -1200, true), tool2 = Tool ("tool2", 1800), tool4 = Tool ("tool4", 2100), tool6 = Tool ("tool6", 2400), marker = Tool ("operationTool1", -900), tissue = Tool ("tissue", -600), machineTool = Tool ("operationTool4", -300);
			GameObject heart = Tool ("plateHeart", 0), ribs = Tool ("plateRibs", 300), holder = Tool ("operationTool5", 600), needle = Tool ("needle", 900), bandage = Tool ("bandag", 1200), patch = Tool ("SpinalPatch", 1500);
			Thermometer (tool6);
			manager.Tools = new[] { tool1, tool2, tool4, tool6 };
			manager.ToolsPoint = Hidden (4);
			manager.OperationTools = new[] { marker, tissue, machineTool, heart, ribs, holder, needle, bandage, patch };
			// The tissue's first child starts fully transparent, as do the cut and stitch images
			// below.
			tissue.transform.GetChild (0).GetComponent<Image> ().color = new Color (1, 1, 1, 0);
			Image blood = Make ("cutwithBlood", canvas.transform, typeof(Image)).GetComponent<Image> (), cut = Make ("cut", canvas.transform, typeof(Image)).GetComponent<Image> ();
			cut.color = new Color (1, 1, 1, 0);
			Detector ("tool1Dect", -1200, 300, typeof(CollisionScript2)).timer = Make ("timer");
			Detector ("tool2Dect", 1800, 300, typeof(CollisionScript2));
			Detector ("tool6Dect", 2400, 300, typeof(CollisionScript2));
			Detector ("operationToolDect", -900, 300, typeof(CollisionScript2));
			// The tissue detector sits higher, at y 900, and is given size 800.
			Detector ("tissueDetect", -600, 900, typeof(CollisionScript2), null, 800);
			Detector ("machineDetect", -300, 300, typeof(CollisionScript2)).operation = operation;
			Detector ("SpinalPatchDtect", 1500, 300, typeof(CollisionScriptForNeck));
			var stitches = new Image[5];
			// Seven rings at y 0 run from x -1000 in steps of 150; the first five also get a
			// transparent stitch image, with a second ring at y -300 placed under that stitch.
			for (int i = 0; i < 7; i++) {
				var ring = Detector ("ring", 150 * i - 1000, 0, typeof(CollisionScript2));
				ring.operation = operation;
				ring.tag = "ring";
				if (i < 5) {
					stitches [i] = Make ("stitch", canvas.transform, typeof(Image)).GetComponent<Image> ();
					stitches [i].color = new Color (1, 1, 1, 0);
					Detector ("ring", 150 * i - 1000, -300, typeof(CollisionScript2), stitches [i].transform).tag = "ring";
				}
			}
			Engine.Frame ();
			// After one frame the tissue is already at y -2400, away from its tray, before its
			// stage begins.
			Assert.Equal (-2400, tissue.transform.localPosition.y);

			PlaceFirstTool (tool1, tool2);
			Put (tool2, 1800);
			Engine.Run (5.1f);
			// tool4 has no detector of its own and is dropped at tool1's spot, -1200.
			Put (tool4, -1200);
			Engine.Run (5.1f);
			Put (tool6, 2400);
			Engine.Run (12);
			// After the four checkup tools and 12 s on the thermometer, the marker is free but the
			// level is not yet done.
			Assert.True (Draggable (marker) && !Completed);

			Put (marker, -900);
			Engine.Run (2.2f);
			// The used marker moves off to y -2400, and the tissue takes the tray position (-600,
			// -900).
			Assert.Equal (-2400, marker.transform.localPosition.y);
			Assert.Equal (new Vector3 (-600, -900), tissue.transform.localPosition);
			Assert.True (Draggable (tissue));

			// Ten back-and-forth wipes between y 900 and 1500 fade the bloody image out and the
			// clean cut in, yet leave the machine locked; one more drop on the detector unlocks
			// it.
			for (int i = 0; i < 10; i++) {
				Put (tissue, -600, 900);
				Put (tissue, -600, 1500);
			}
			Assert.InRange (blood.color.a, -0.01f, 0.01f);
			Assert.InRange (cut.color.a, 1, 1.01f);
			Assert.False (Draggable (machineTool));
			Put (tissue, -600, 900);
			Assert.True (Draggable (machineTool));
			Engine.Run (1.1f);

			Put (machineTool, -300);
			// Placing the machine opens operation, destroys machineTool (Unity's == null is true
			// for destroyed objects) and unlocks heart.
			Assert.True (operation.activeSelf && machineTool == null && Draggable (heart));
			Engine.Run (1.1f);
			Put (heart, -300);
			// Each placed plate is reparented under operation.
			Assert.Equal (operation.transform, heart.transform.parent);
			Engine.Run (1.1f);
			Put (ribs, -300);
			Assert.Equal (operation.transform, ribs.transform.parent);
			Engine.Run (1.1f);

			// The holder is dropped on the first ring and then at -150, between the two ring rows,
			// before the seven rings in order; needle and the panel's fifth button stay off until
			// the last ring.
			Put (holder, -1000, 0);
			Put (holder, -1000, -150);
			for (int i = 0; i < 7; i++) {
				Assert.False (Draggable (needle) || operation.transform.GetChild (4).GetComponent<Button> ().enabled);
				Put (holder, 150 * i - 1000, 0);
			}
			Assert.True (Draggable (needle) && operation.transform.GetChild (4).GetComponent<Button> ().enabled);
			// After the last ring the holder has no drag component left at all.
			Assert.Null (holder.GetComponent<IEventSystemItemDrag> ());
			Engine.Run (1.1f);

			// The needle follows the same pattern on the five stitch rings, and each drop makes
			// its stitch image fully opaque.
			Put (needle, -1000, -300);
			Put (needle, -1000, -150);
			for (int i = 0; i < 5; i++) {
				Assert.False (Draggable (bandage));
				Put (needle, 150 * i - 1000, -300);
				Assert.Equal (1, stitches [i].color.a);
			}
			Assert.True (Draggable (bandage));
			Engine.Run (1.1f);
			Put (bandage, -300);
			// The bandage is destroyed when used, and the patch unlocks.
			Assert.True (bandage == null && Draggable (patch));
			Engine.Run (1.1f);
			Put (patch, 1500);
			// Completion falls between 1.5 and 1.8 s after the patch is placed.
			Engine.Run (1.5f);
			Assert.False (Completed);
			Engine.Run (0.3f);
			Assert.True (Completed);
		}
	}

	[Fact]
	public void PlacedPlatesStayOnTheBody ()
	{
		Scene (2, typeof(levelManager2));
		var operation = Make ("operation", canvas.transform);
		// Only heart starts draggable; holder is expected to unlock once both plates are placed.
		GameObject heart = Tool ("plateHeart", 0, true), ribs = Tool ("plateRibs", 300), holder = Tool ("operationTool5", 600);
		manager.OperationTools = new[] { heart, ribs, holder };
		Detector ("machineDetect", -300, 300, typeof(CollisionScript2)).operation = operation;
		Engine.Frame ();
		Put (heart, -300);
		Engine.Run (1.1f);
		Put (ribs, -300);
		Engine.Run (1.1f);
		Assert.True (Draggable (holder));
		// Both plates were dropped at x -300 yet end at x 0, z -100 and different heights, so
		// placement sets their position rather than leaving them where they were dropped.
		Assert.Equal (new Vector3 (0, 648, -100), heart.transform.position);
		Assert.Equal (new Vector3 (0, 591, -100), ribs.transform.position);
	}

	[Fact]
	public void EachPlateRevealsItsBoneOnce ()
	{
		Scene (2, typeof(levelManager2));
		var screw = Tool ("screw", 0, true);
		var bones = Hidden (4);
		var plates = new GameObject[4];
		// Four plate detectors sit 300 apart starting at x -450, and each holds all four hidden
		// bones.
		for (int i = 0; i < 4; i++) {
			dynamic plate = Detector ("plate" + (i + 1), 300 * i - 450, 300, typeof(CollisionScriptForBone));
			plate.bone1 = bones [0];
			plate.bone2 = bones [1];
			plate.bone3 = bones [2];
			plate.bone4 = bones [3];
			plates [i] = plate.gameObject;
		}
		Engine.Frame ();
		// Screwing plate i shows bones 0 to i and destroys plates 0 to i, so each plate reveals
		// exactly one more bone and earlier bones stay shown.
		for (int i = 0; i < 4; i++) {
			Put (screw, 300 * i - 450);
			for (int j = 0; j < 4; j++) {
				Assert.Equal (j <= i, bones [j].activeSelf);
				Assert.Equal (j <= i, plates [j] == null);
			}
		}
	}
}
