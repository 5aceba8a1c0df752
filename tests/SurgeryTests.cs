/*
 * Plays the brain surgery, hair shaving and sound steps through LevelMangerScript,
 * HairDetecterScript and mySounds on scenes assembled in code. Brain builds the operating scene
 * with tool and hint arrays indexed 1 to 4 by step, leaving slot 0 null, and the tests advance
 * Engine time so each timed step finishes before the next tool is used. Shaver lays out a row of
 * hairs around a head and a draggable trimmer carrying the detector. Progress is read back from
 * PlayerPrefs, where each patient's CURRENT_LEVEL key is expected to change only for that patient.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SurgeryTests : SceneTest
{
	/// <summary>
	/// Set by Brain before it calls Tool, because every tool is handed this manager.
	/// </summary>
	LevelMangerScript manager;

	static GameObject Off (GameObject go)
	{
		go.SetActive (false);
		return go;
	}

	static void Down (GameObject item)
	{
		// Sends a pointer-down to the object's IPointerDownHandler components, as a touch would.
		ExecuteEvents.Execute (item, new PointerEventData (), ExecuteEvents.pointerDownHandler);
	}

	GameObject Tool (string name, Transform canvas, bool draggable)
	{
		var tool = Make (name, canvas, typeof(Image), typeof(Animator), typeof(Z.DragableItem), typeof(ScaleEffectScript));
		tool.GetComponent<Animator> ().enabled = false;
		var item = tool.GetComponent<Z.DragableItem> ();
		item.levelManagerScript = manager;
		item.arrow = Make ("arrow", canvas);
		// A non-draggable tool has both its drag and its scale effect off until the surgery
		// enables it.
		item.enabled = tool.GetComponent<ScaleEffectScript> ().enabled = draggable;
		return tool;
	}

	void Brain ()
	{
		Make ("Click", null, typeof(AudioSource));
		var canvas = Make ("Canvas", null, typeof(Canvas)).transform;
		manager = Make ("levelManager").AddComponent<LevelMangerScript> ();
		manager.DotedImage = Make ("dots", null, typeof(Image)).GetComponent<Image> ();
		manager.CutedImage = Make ("cut", null, typeof(Image)).GetComponent<Image> ();
		manager.DotedImage.fillAmount = manager.CutedImage.fillAmount = 0;
		manager.DamageBrainImage = Off (Make ("brain"));
		manager.peeledSkin = Off (Make ("peeledSkin"));
		manager.Tray = Make ("Tray", canvas);
		manager.TrayPeeledSkin = Make ("TrayPeeledSkin", manager.Tray.transform);
		manager.Lazer = Off (Make ("beam"));
		manager.levelCompletedDialog = Make ("dialog", canvas);
		var sounds = Make ("sounds").AddComponent<mySounds> ();
		sounds.Trimmer = Make ("Trimmer", null, typeof(AudioSource));
		sounds.celebration = Make ("celebration", null, typeof(AudioSource));
		manager.sounds = sounds.gameObject;
		// Slots 2 and 3 start hidden and 4 visible; the surgery is expected to show each hint as
		// its step opens.
		manager.ToolsPoint = new[] { null, null, Off (Make ("point2")), Off (Make ("point3")), Make ("point4") };
		manager.Tools = new[] { null, Tool ("Marker", canvas, true), Tool ("Cutter", canvas, false), Tool ("Piece", canvas, false), Tool ("Lazer", canvas, true) };
		Engine.Frame ();
	}

	[Fact]
	public void BrainSurgeryRunsFromMarkerToStitches ()
	{
		Brain ();
		GameObject marker = manager.Tools [1], cutter = manager.Tools [2], piece = manager.Tools [3], lazer = manager.Tools [4];
		manager.moveMakerDown (marker);
		Assert.True (marker.GetComponent<Animator> ().enabled);
		Engine.Run (3f);
		Assert.False (cutter.GetComponent<Z.DragableItem> ().enabled);
		Engine.Run (0.6f);
		// The cutter opens between 3 and 3.6 s after the marker starts, together with its hint
		// point2.
		Assert.True (cutter.GetComponent<Z.DragableItem> ().enabled && manager.ToolsPoint [2].activeSelf);
		manager.moveMakerDown (cutter);
		Engine.Run (3.6f);
		Assert.Equal (new Vector2 (-245, -991), (Vector2)marker.transform.position);
		Assert.True (manager.DamageBrainImage.activeSelf && manager.peeledSkin.activeSelf && manager.ToolsPoint [3].activeSelf);
		Assert.True (piece.GetComponent<Z.DragableItem> ().enabled);
		Assert.False (cutter.GetComponent<Z.DragableItem> ().enabled);

		// Dragging the piece onto its own position in one step counts as removing it.
		Drag (piece, piece.transform.position, 1);
		Assert.True (AppConstants.cutPiece);
		Assert.False (manager.TrayPeeledSkin.activeSelf || manager.ToolsPoint [4].activeSelf);
		// Showing the tray skin again by hand checks that a later pointer-down on the piece leaves
		// it shown.
		manager.TrayPeeledSkin.SetActive (true);
		Down (piece);
		Assert.True (manager.TrayPeeledSkin.activeSelf);
		// After 5.1 s the tray and the cutter are expected at these fixed positions.
		Engine.Run (5.1f);
		Assert.Equal (new Vector3 (700, -316), manager.Tray.transform.localPosition);
		Assert.Equal (new Vector2 (313.4948f, -796.9064f), (Vector2)cutter.transform.position);

		var sounds = manager.sounds.GetComponent<mySounds> ();
		var trimmer = sounds.Trimmer.GetComponent<AudioSource> ();
		Down (lazer);
		Assert.True (manager.Lazer.activeSelf && AppConstants.LazerOn && trimmer.isPlaying);
		ExecuteEvents.Execute (lazer, new PointerEventData (), ExecuteEvents.pointerUpHandler);
		// Releasing the laser undoes everything that pressing it started.
		Assert.False (manager.Lazer.activeSelf || AppConstants.LazerOn || trimmer.isPlaying);

		int shown = ConsoliAds.Instance.interstitialsShown;
		manager.StartCoroutine (manager.Stichesoff ());
		Engine.Run (2f);
		// Exactly one interstitial is shown within the 2 s of Stichesoff.
		Assert.Equal (shown + 1, ConsoliAds.Instance.interstitialsShown);
		Assert.Equal (new Vector3 (437, 1236), manager.levelCompletedDialog.transform.position);
		Assert.True (sounds.celebration.GetComponent<AudioSource> ().isPlaying);
		// With the patient left unset, CURRENT_LEVEL1 becomes 2 and only level2 gets 100.
		Assert.Equal (new[] { 100, 0, 2 }, new[] { "level2", "level3", "CURRENT_LEVEL1" }.Select (key => PlayerPrefs.GetInt (key)));
	}

	[Fact]
	public void LevelCompleteRaisesOnlyThePatientsOwnProgress ()
	{
		Brain ();
		GameManager.Instance.charectorSeletion = 2;
		GameManager.Instance.currentlevel = 5;
		manager.moveDownlevelComplate ();
		GameManager.Instance.currentlevel = 1;
		manager.moveDownlevelComplate ();
		// Completing level 5 and then level 1 leaves CURRENT_LEVEL2 at 5, so the lower level does
		// not lower progress, and patient 1's key stays 0.
		Assert.Equal (new[] { 0, 100, 5, 0 }, new[] { "level2", "level3", "CURRENT_LEVEL2", "CURRENT_LEVEL1" }.Select (key => PlayerPrefs.GetInt (key)));
	}

	HairManagerScript Hair (int patient)
	{
		GameManager.Instance.charectorSeletion = patient;
		var hair = Make ("hairManager").AddComponent<HairManagerScript> ();
		// BoyHair sits under its own Canvas, which Shaver also uses as the parent for the head and
		// the trimmer.
		hair.BoyHair = Off (Make ("BoyHair", Make ("Canvas", null, typeof(Canvas)).transform));
		hair.GirlHair = Off (Make ("GirlHair"));
		return hair;
	}

	HairDetecterScript Shaver (int count)
	{
		Application.LoadLevel (3);
		var hairs = Hair (1).BoyHair;
		for (int i = 0; i < count; i++)
			Body ("hair", hairs.transform, i * 100, 0, 50).tag = "hair";
		var canvas = hairs.transform.parent;
		// The head at x 700 lies inside the hair row.
		Body ("head", canvas, 700, 0, 400).tag = "Character";
		var trimmer = Make ("Trimmer", canvas, typeof(IEventSystemItemDrag));
		trimmer.transform.localPosition = new Vector3 (-300, 0);
		var detector = Body ("detector", trimmer.transform, 0, 0, 50, typeof(HairDetecterScript)).GetComponent<HairDetecterScript> ();
		detector.hair = hairs;
		detector.Particles = Off (Make ("particles", canvas));
		Engine.Frame ();
		return detector;
	}

	[Fact]
	public void ShavingFifteenHairsOpensTheNextSceneEvenTwoAtOnce ()
	{
		var detector = Shaver (15);
		// A second hair at x 1400 means the last drag removes two hairs at once.
		Body ("hair", detector.hair.transform, 1400, 0, 50).tag = "hair";
		var trimmer = detector.transform.parent.gameObject;
		Drag (trimmer, new Vector3 (700, 0), 50);
		// Passing over the head turns on the particles and the hand pointer.
		Assert.True (detector.Particles.activeSelf && AppConstants.handPointer);
		Drag (trimmer, new Vector3 (1300, 0), 30);
		Assert.False (detector.Particles.activeSelf);
		// By x 1300 fourteen hairs are gone, leaving the two at 1400 while scene 3 stays loaded.
		Assert.Equal (2, detector.hair.transform.childCount);
		Assert.Equal (3, Application.loadedLevel);
		Drag (trimmer, new Vector3 (1500, 0));
		// The last drag takes the count from 14 to 16 without stopping at 15, yet the next scene
		// still loads and the hair object is destroyed.
		Assert.Equal (4, Application.loadedLevel);
		Assert.True (detector.hair == null);
	}

	[Fact]
	public void TheGirlGetsHerHairAndTheOthersTheBoys ()
	{
		foreach (int patient in new[] { 1, 2, 3 }) {
			var hair = Hair (patient);
			Engine.Frame ();
			// Only patient 2 shows GirlHair; patients 1 and 3 show BoyHair.
			Assert.Equal (patient != 2, hair.BoyHair.activeSelf);
			Assert.Equal (patient == 2, hair.GirlHair.activeSelf);
		}
	}

	[Fact]
	public void SoundsPlayAndStopAndTheTrimmerIsSwitchedOff ()
	{
		var sounds = Make ("sounds").AddComponent<mySounds> ();
		var sources = typeof(mySounds).GetFields ().Select (field => {
			field.SetValue (sounds, Make (field.Name, null, typeof(AudioSource)));
			return ((GameObject)field.GetValue (sounds)).GetComponent<AudioSource> ();
		}).ToList ();
		// Each one-argument method ending in Sound must start exactly one source and stop it
		// again.
		foreach (var method in typeof(mySounds).GetMethods ().Where (m => m.Name.EndsWith ("Sound") && m.GetParameters ().Length == 1)) {
			method.Invoke (sounds, new object[] { true });
			Assert.Single (sources, source => source.isPlaying);
			method.Invoke (sounds, new object[] { false });
			Assert.DoesNotContain (sources, source => source.isPlaying);
		}
		var trimmer = sounds.Trimmer.GetComponent<AudioSource> ();
		// The trimmer source is expected disabled after the loop, and TrimmerSound(true) must
		// enable it again before it plays.
		Assert.False (trimmer.enabled);
		sounds.TrimmerSound (true);
		Assert.True (trimmer.enabled && trimmer.isPlaying);
	}
}
