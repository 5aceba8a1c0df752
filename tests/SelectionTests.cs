/*
 * Drives the level selection scene: Scene builds five locked level buttons, the sliding page
 * holder and the next and previous arrows, and AssertOpen checks which levels the scene unlocked.
 * Progress is seeded through PlayerPrefs keys named CURRENT_LEVEL plus the patient number, and the
 * tests expect only that patient's value to decide how many levels open. Page slides are timed, so
 * the tests advance Engine time past each slide before reading positions or pressing again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : SceneTest
{
	SelectionScene Scene ()
	{
		Application.LoadLevel (1);
		Engine.Frame ();
		for (int i = 1; i <= 5; i++) {
			var level = Make ("Level" + i, null, typeof(Button));
			level.GetComponent<Button> ().enabled = false;
			Make ("lock", level.transform);
		}
		var scene = Make ("selection").AddComponent<SelectionScene> ();
		scene.selection = Make ("levels", Make ("Canvas").transform);
		scene.selection.transform.parent.position = new Vector3 (360, 640);
		scene.Next_btn = Make ("next", null, typeof(Image), typeof(Button));
		scene.Prev_btn = Make ("prev", null, typeof(Image), typeof(Button));
		// Runs a frame only after every reference above is assigned, so the scene first updates
		// with its full layout.
		Engine.Frame ();
		return scene;
	}

	static void AssertOpen (int levels)
	{
		for (int i = 1; i <= 5; i++) {
			var level = GameObject.Find ("Level" + i);
			// A level counts as open when its button is enabled and its lock, the only child, is
			// hidden; with levels=4, buttons 1 to 4 must be enabled and only Level5 keeps its
			// lock.
			Assert.Equal (i <= levels, level.GetComponent<Button> ().enabled);
			Assert.Equal (i > levels, level.transform.GetChild (0).gameObject.activeSelf);
		}
	}

	[Fact]
	public void PicksLevel5AndThenSeesItsLevelsUnlockedFromSavedProgress ()
	{
		PlayerPrefs.SetInt ("CURRENT_LEVEL1", 4);
		var scene = Scene ();
		AssertOpen (4);
		var next = scene.Next_btn.GetComponent<Button> ();
		scene.btnBack ();
		Assert.False (next.enabled);
		// The slide is expected to end within 1.1 s, and next stays disabled until then.
		Engine.Run (1.1f);
		Assert.True (next.enabled);
		// Each page is 720 wide, so one btnBack press moves the holder from x 0 to -720.
		Assert.Equal (-720, scene.selection.transform.localPosition.x);
		scene.levelSelected (4);
		// Level 4 loads scene 6 here and level 5 loads scene 7 below, so the scene index sits two
		// above the level.
		Assert.Equal (6, Application.loadedLevel);
		Assert.Equal (4, GameManager.Instance.currentlevel);
		var level = Make ("levelManager").AddComponent<LevelMangerScript> ();
		level.levelCompletedDialog = Make ("levelComplete");
		level.sounds = Make ("sounds");
		level.sounds.AddComponent<mySounds> ().celebration = Make ("celebration", null, typeof(AudioSource));
		// Completing level 4 raises the saved progress, so the rebuilt scene opens five levels.
		level.moveDownlevelComplate ();

		scene = Scene ();
		AssertOpen (5);
		scene.levelSelected (5);
		Assert.Equal (7, Application.loadedLevel);
		Assert.Equal (5, GameManager.Instance.currentlevel);
	}

	[Fact]
	public void EachPatientOpensItsOwnLevelsAndThreePagesSlide ()
	{
		PlayerPrefs.SetInt ("CURRENT_LEVEL1", 5);
		PlayerPrefs.SetInt ("CURRENT_LEVEL3", 2);
		GameManager.Instance.charectorSeletion = 3;
		var scene = Scene ();
		// Only CURRENT_LEVEL3 counts for patient 3, so 2 levels open although patient 1 has 5.
		AssertOpen (2);
		Image next = scene.Next_btn.GetComponent<Image> (), prev = scene.Prev_btn.GetComponent<Image> ();
		Assert.Equal (new[] { 1f, 0 }, new[] { next.color.a, prev.color.a });
		for (int i = 0; i < 3; i++) {
			scene.btnBack ();
			Engine.Run (1.1f);
		}
		// Three presses stop on the third page at x -1440, so the last press does not slide
		// further.
		Assert.Equal (-1440, scene.selection.transform.localPosition.x);
		Assert.Equal (new[] { 0f, 1 }, new[] { next.color.a, prev.color.a });
		var back = scene.Prev_btn.GetComponent<Button> ();
		scene.btnforword ();
		Assert.False (back.enabled);
		Assert.Equal (1, next.color.a);
		for (int i = 0; i < 3; i++) {
			Engine.Run (1.1f);
			Assert.True (back.enabled);
			scene.btnforword ();
		}
		Assert.Equal (0, scene.selection.transform.localPosition.x);
		Assert.Equal (0, prev.color.a);
		scene.storeBtnPressed ();
		Assert.Equal (2, Application.loadedLevel);
		scene.mainMenuBtnPressed ();
		Assert.Equal (0, Application.loadedLevel);
	}
}
