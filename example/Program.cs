// The start: does the engine's part that Unity plays in the game, with the engine stand-in. It
// makes the objects that each scene's scripts look up, adds the scripts, runs frames and presses
// what a player presses, then prints the state that resulted. The scripts log as they run.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Makes an object and puts it under parent with its local position kept at zero, so it sits
	/// exactly where the parent is. It then adds the listed component types in order. A script
	/// among them wakes inside AddComponent, before the caller can set its fields.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, params Type[] components)
	{
		var go = new GameObject (name);
		go.transform.SetParent (parent, false);
		foreach (var type in components)
			go.AddComponent (type);
		return go;
	}

	static void Main ()
	{
		Engine.SetScenes ("MainMenu", "LevelSelection", "Store", "GamePlay1", "GamePlay2", "GamePlay3", "GamePlay4", "GamePlay5");

		Console.WriteLine ("== Scene 0: main menu");
		Make ("Logo");
		Make ("POP UP - 01", null, typeof(AudioSource));
		foreach (var button in new[] { "removeAdsBtn", "restartGameBtn", "storeBtn" })
			Make (button, null, typeof(Button));
		Make ("AdsManager", null, typeof(AdsManager));
		// RateUSDialog is set only after AddComponent has already run the script's Awake and
		// OnEnable, so only later callbacks can see it.
		var menu = Make ("MainMenu").AddComponent<MainMenuScript> ();
		menu.RateUSDialog = Make ("RateUSDialog");
		Engine.Run (0.5f);
		Console.WriteLine ("Times played: " + PlayerPrefs.GetInt ("NO_OF_TIMES_PLAYED"));
		Console.WriteLine ("Banners showing: " + GoogleMobileAds.Api.BannerView.Showing.Count + ", interstitials shown: " + ConsoliAds.Instance.interstitialsShown);
		menu.playBtnPressed ();
		// One frame is run after the press before the next heading reads Application.loadedLevel.
		// The heading therefore shows the level loaded after that frame.
		Engine.Frame ();

		Console.WriteLine ("== Scene " + Application.loadedLevel + ": level selection");
		for (int i = 1; i <= 5; i++)
			Make ("lock", Make ("Level" + i, null, typeof(Button)).transform);
		var selection = Make ("Selection").AddComponent<SelectionScene> ();
		selection.selection = Make ("Levels");
		selection.Next_btn = Make ("Next", null, typeof(Image), typeof(Button));
		selection.Prev_btn = Make ("Prev", null, typeof(Image), typeof(Button));
		Engine.Run (0.5f);
		selection.levelSelected (1);
		Engine.Frame ();

		Console.WriteLine ("== Scene " + Application.loadedLevel + ": " + Application.loadedLevelName);
		Make ("Click", null, typeof(AudioSource));
		var canvas = Make ("Canvas", null, typeof(Canvas));
		var arrow = Make ("arrow", canvas.transform);
		var tool1 = Make ("tool1", canvas.transform, typeof(Image));
		// The canvas sits at the origin, so tool1 and the detector have world positions equal to
		// these local ones: tool1 at (-400, -900), the detector at (36, 291).
		tool1.transform.localPosition = new Vector3 (-400, -900);
		tool1.AddComponent<BoxCollider> ().size = new Vector3 (80, 80, 1);
		Make ("shine", tool1.transform, typeof(ParticleSystem));
		var drag1 = tool1.AddComponent<Z.DragableItem> ();
		drag1.arrow = arrow;
		tool1.AddComponent<ScaleEffectScript> ();
		var tool2 = Make ("tool2", canvas.transform, typeof(Image), typeof(Z.DragableItem), typeof(ScaleEffectScript));
		// tool2 starts with dragging and its scale effect switched off. The final listing reports
		// it as not draggable unless something enables it again.
		tool2.GetComponent<Z.DragableItem> ().enabled = false;
		tool2.GetComponent<ScaleEffectScript> ().enabled = false;
		var detector = Make ("tool1Dect", canvas.transform);
		detector.transform.localPosition = new Vector3 (36, 291);
		// With unit scale the boxes are 80 and 100 wide, so they overlap once their centres are
		// within 90 of each other on both x and y.
		detector.AddComponent<BoxCollider> ().size = new Vector3 (100, 100, 1);
		drag1.toolsDestinationPoint = detector.transform;
		var manager = Make ("levelManager1").AddComponent<levelManager1> ();
		manager.Tools = new[] { tool1, tool2 };
		manager.DummyTools = new[] { Make ("dummyTool1", canvas.transform) };
		manager.DummyTools [0].SetActive (false);
		manager.mouthExpression = new[] { Make ("mouthSad"), Make ("mouthHappy") };
		manager.particles = Make ("particles", null, typeof(ParticleSystem));
		var collision = detector.AddComponent<CollisionScript> ();
		collision.levelManager = manager.gameObject;
		collision.arrow = arrow;
		Engine.Run (0.5f);

		Console.WriteLine ("-- Dragging tool1 onto tool1Dect");
		var pointer = new PointerEventData { pointerId = 1, position = tool1.transform.position };
		ExecuteEvents.Execute (tool1, pointer, ExecuteEvents.pointerDownHandler);
		for (int step = 1; step <= 10; step++) {
			// The start is read afresh each step, so if the drag moves tool1, the remaining path
			// shrinks. Step 10 gives t = 1 and lands exactly on the detector either way. With
			// tool1 still at its start, step 1 is (-400, -900) + 0.1 × (436, 1191) = (-356.4,
			// -780.9).
			pointer.position = Vector2.Lerp (tool1.transform.position, detector.transform.position, step / 10f);
			ExecuteEvents.Execute (tool1, pointer, ExecuteEvents.dragHandler);
			Engine.Frame ();
		}
		ExecuteEvents.Execute (tool1, pointer, ExecuteEvents.pointerUpHandler);
		// Five seconds of frames after the release give whatever the drop set in motion time to
		// finish before the state is printed.
		Engine.Run (5f);

		Console.WriteLine ("== State");
		Console.WriteLine ("Loaded level: " + Application.loadedLevel + " (" + Application.loadedLevelName + ")");
		Console.WriteLine ("AppConstants.toolsNum: " + AppConstants.toolsNum);
		Console.WriteLine ("tool1 stands at " + tool1.transform.localPosition + ", active: " + tool1.activeSelf);
		Console.WriteLine ("dummy tool1 stands at " + manager.DummyTools [0].transform.localPosition + ", active: " + manager.DummyTools [0].activeSelf);
		foreach (var tool in manager.Tools)
			Console.WriteLine (tool.name + " draggable: " + (tool.GetComponent<IEventSystemItemDrag> () != null && tool.GetComponent<Z.DragableItem> ().enabled));
	}
}
